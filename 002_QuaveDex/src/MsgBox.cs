/*
 * A message box built in code. The constructor places an icon, the message and three hidden
 * buttons; SetButtons then shows up to three of them with captions, results and a default. Each
 * button's Tag holds its index, which button_Click uses to pick the matching DialogResult before
 * closing. InitDialog holds the dialog style shared with FrmAbout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuaveDex
{
    /// <summary>
    /// 消息框：图标、信息、标题和至多三个按钮，返回所点按钮对应的结果
    /// </summary>
    public class MsgBox : Form
    {
        private readonly PictureBox picIcon = new PictureBox();
        private readonly Label lblMsg = new Label();
        private readonly Button[] buttons = new Button[3];
        /// <summary>
        /// Empty until SetButtons supplies one result per shown button.
        /// </summary>
        private DialogResult[] dialogResults = new DialogResult[0];

        public MsgBox(string msg, string title, MessageBoxIcon messageBoxIcon)
        {
            InitDialog(this, title, new Size(380, 150));
            // Must come after InitDialog, which sets CenterParent, so that the message box is
            // centred on the screen instead.
            this.StartPosition = FormStartPosition.CenterScreen;

            picIcon.Location = new Point(20, 20);
            picIcon.Size = new Size(32, 32);
            picIcon.Image = GetIcon(messageBoxIcon);
            lblMsg.Location = new Point(65, 20);
            lblMsg.Size = new Size(295, 80);
            lblMsg.Text = msg;
            this.Controls.Add(picIcon);
            this.Controls.Add(lblMsg);

            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i] = new Button();
                buttons[i].Size = new Size(80, 28);
                // Tag holds the index as a DialogBoxResult, and button_Click casts it back to int
                // to index dialogResults.
                buttons[i].Tag = (DialogBoxResult)i;
                buttons[i].Visible = false;
                buttons[i].Click += new EventHandler(this.button_Click);
                this.Controls.Add(buttons[i]);
            }
        }

        /// <summary>
        /// 设置按钮的文字和结果，defaultButtonNo 从1开始
        /// </summary>
        public void SetButtons(string[] buttonsName, DialogResult[] dialogResults, int defaultButtonNo)
        {
            this.dialogResults = dialogResults;
            // Right-aligns the buttons at a 90-pixel pitch. With width 380 and two buttons, left
            // is 380 - 10 - 180 = 190, so the buttons sit at 190 and 280 and end at 360, with y at
            // 150 - 40 = 110.
            int left = this.ClientSize.Width - 10 - buttonsName.Length * 90;
            for (int i = 0; i < buttons.Length; i++)
            {
                // Names beyond the three buttons are ignored, and unused buttons stay hidden.
                buttons[i].Visible = i < buttonsName.Length;
                if (i < buttonsName.Length)
                {
                    buttons[i].Text = buttonsName[i];
                    buttons[i].Location = new Point(left + i * 90, this.ClientSize.Height - 40);
                }
            }
            // defaultButtonNo must be 1 to 3; any other value makes the array index throw.
            Button defaultButton = buttons[defaultButtonNo - 1];
            this.AcceptButton = defaultButton;
            this.ActiveControl = defaultButton;
        }

        private void button_Click(object sender, EventArgs e)
        {
            DialogBoxResult clicked = (DialogBoxResult)((Button)sender).Tag;
            this.DialogResult = dialogResults[(int)clicked];
            this.Close();
        }

        /// <summary>
        /// 对话框的共同样式：固定边框、无最大化最小化、置顶
        /// </summary>
        internal static void InitDialog(Form form, string title, Size clientSize)
        {
            form.Text = title;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowInTaskbar = false;
            form.TopMost = true;
            form.ClientSize = clientSize;
            form.Font = new Font("宋体", 9F);
        }

        private static Image GetIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error:
                    return SystemIcons.Error.ToBitmap();
                case MessageBoxIcon.Warning:
                    return SystemIcons.Warning.ToBitmap();
                case MessageBoxIcon.Question:
                    return SystemIcons.Question.ToBitmap();
                case MessageBoxIcon.Asterisk:
                    // In MessageBoxIcon, Information shares Asterisk's value, Hand shares Error's
                    // and Exclamation shares Warning's, so those map too. None and any other value
                    // yield no image.
                    return SystemIcons.Information.ToBitmap();
            }
            return null;
        }
    }
}
