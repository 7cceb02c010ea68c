/*
 * Builds a small About dialog in code that shows the program name, the executing assembly's
 * version and a website link. Clicking the link opens the site in the browser through HttpUtils.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using QuaveDex.Utilities;

namespace QuaveDex
{
    /// <summary>
    /// 关于：程序名称、版本和官网
    /// </summary>
    public class FrmAbout : Form
    {
        private readonly Label lblName = new Label();
        private readonly Label lblVersion = new Label();
        private readonly LinkLabel lnkWebsite = new LinkLabel();
        private readonly Button btnOk = new Button();

        public FrmAbout()
        {
            // Applies the dialog style shared with MsgBox: a fixed 320×150 client area, centred on
            // the owner, topmost and with no taskbar entry.
            MsgBox.InitDialog(this, "关于", new Size(320, 150));

            lblName.Location = new Point(20, 20);
            lblName.AutoSize = true;
            lblName.Text = "云题通上传助手";
            lblVersion.Location = new Point(20, 50);
            lblVersion.AutoSize = true;
            lblVersion.Text = "版本：" + Assembly.GetExecutingAssembly().GetName().Version;
            lnkWebsite.Location = new Point(20, 80);
            lnkWebsite.AutoSize = true;
            lnkWebsite.Text = AppConfig.OfficialWebsite;
            lnkWebsite.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkWebsite_LinkClicked);
            btnOk.Text = "确定";
            btnOk.Location = new Point(220, 110);
            btnOk.Size = new Size(80, 28);
            // With DialogResult set and AcceptButton pointing here, either a click or Enter closes
            // the dialog when it is shown modally.
            btnOk.DialogResult = DialogResult.OK;
            this.AcceptButton = btnOk;
            this.Controls.AddRange(new Control[] { lblName, lblVersion, lnkWebsite, btnOk });
        }

        private void lnkWebsite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            HttpUtils.OpenUrlByBrower(AppConfig.OfficialWebsite);
        }
    }
}
