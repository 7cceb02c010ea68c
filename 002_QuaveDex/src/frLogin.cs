/*
 * A small login dialog built in code. It posts the user name, the password and a serial number to
 * the login address. On success it stores the returned user as the shared current user, hands the
 * cooperative exam info to the main window and closes. On any failure it shows a message box and
 * stays open so the user can retry. Two links open the registration and password-recovery pages in
 * the browser.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;
using QuaveDex.Core;
using QuaveDex.Entity;
using QuaveDex.Entity.ThreadEventArgs;
using QuaveDex.Services;
using QuaveDex.Utilities;

namespace QuaveDex
{
    /// <summary>
    /// 登录窗口
    /// </summary>
    public class frLogin : Form
    {
        /// <summary>
        /// The main window that receives the cooperative exam info after a successful login.
        /// </summary>
        private readonly FrMain frMain;
        private readonly TextBox txtUserName = new TextBox();
        private readonly TextBox txtPassword = new TextBox();
        private readonly Button btnLogin = new Button();
        private readonly LinkLabel lnkRegister = new LinkLabel();
        private readonly LinkLabel lnkFindPwd = new LinkLabel();

        public frLogin(FrMain frMain)
        {
            this.frMain = frMain;
            MsgBox.InitDialog(this, "登录", new Size(320, 170));

            Label lblUserName = new Label() { Text = "用户名：", Location = new Point(30, 28), AutoSize = true };
            Label lblPassword = new Label() { Text = "密　码：", Location = new Point(30, 63), AutoSize = true };
            txtUserName.Location = new Point(100, 25);
            txtUserName.Size = new Size(180, 21);
            txtPassword.Location = new Point(100, 60);
            txtPassword.Size = new Size(180, 21);
            // Masks the typed password on screen; the real text is still sent as typed.
            txtPassword.PasswordChar = '*';
            btnLogin.Text = "登录";
            btnLogin.Location = new Point(100, 95);
            btnLogin.Size = new Size(180, 28);
            btnLogin.Click += new EventHandler(this.btnLogin_Click);
            lnkRegister.Text = "注册";
            lnkRegister.Location = new Point(100, 135);
            lnkRegister.AutoSize = true;
            lnkRegister.LinkClicked += (s, e) => HttpUtils.OpenUrlByBrower(AppConfig.RegisterUrl);
            lnkFindPwd.Text = "忘记密码";
            lnkFindPwd.Location = new Point(220, 135);
            lnkFindPwd.AutoSize = true;
            lnkFindPwd.LinkClicked += (s, e) => HttpUtils.OpenUrlByBrower(AppConfig.FindPwd);
            // With AcceptButton set, pressing Enter in either text box runs btnLogin_Click.
            this.AcceptButton = btnLogin;
            this.Controls.AddRange(new Control[] { lblUserName, lblPassword, txtUserName, txtPassword, btnLogin, lnkRegister, lnkFindPwd });
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // The user name is trimmed but the password is not, so spaces around a password are
            // sent as typed. The dialog closes only when Login returns true.
            if (Login(txtUserName.Text.Trim(), txtPassword.Text))
            {
                this.Close();
            }
        }

        /// <summary>
        /// 登录：成功时保存用户并交给主窗口合作考试，失败时显示原因
        /// </summary>
        public bool Login(string userName, string password)
        {
            // Runs after trimming, so a user name of only spaces counts as empty and nothing is
            // sent.
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(password))
            {
                MsgBoxHelper.ShowOkBox("请输入用户名和密码！", "提示", MessageBoxIcon.Error);
                return false;
            }
            UserLoginInfo info;
            try
            {
                // Both fields are escaped so their own '&' or '=' cannot split the form. For
                // example, the password a&b=c is sent as a%26b%3Dc. The serial number is inserted
                // unescaped.
                string postData = string.Format("userName={0}&password={1}&sn={2}", Uri.EscapeDataString(userName), Uri.EscapeDataString(password), SerialNumber.Current);
                ServiceResult res = JsonConvert.DeserializeObject<ServiceResult>(HttpUtils.GetHttpResponse(PaperUploadService.GetLoginUrl(), postData));
                // A non-200 status or a missing Data leaves info null, and the generic failure
                // message below is shown.
                info = res.StatusCode == 200 && res.Data != null ? res.Data.ToObject<UserLoginInfo>() : null;
            }
            catch (Exception ex)
            {
                // Any exception from the request, the parse or the conversion is logged and
                // treated the same as an unusable reply.
                Logger.Error("登录失败。", ex);
                info = null;
            }
            // Without a UserInfo there is no server message to show, so a generic network message
            // is used.
            if (info == null || info.UserInfo == null)
            {
                MsgBoxHelper.ShowOkBox("登录失败，请检查网络后重试！", "提示", MessageBoxIcon.Error);
                return false;
            }
            // The server answered but refused the login; its own Msg text is shown.
            if (!info.UserInfo.IsSucess)
            {
                MsgBoxHelper.ShowOkBox(info.UserInfo.Msg, "提示", MessageBoxIcon.Error);
                return false;
            }
            // Only a successful login reaches this line. The user is stored before the main window
            // is given CPExamInfo, which is passed on without a null check.
            UserInfoInstance.Instance = info.UserInfo;
            frMain.InitCPExam(this, new CPExamEventArgs() { CPExamInfo = info.CPExamInfo });
            return true;
        }
    }
}
