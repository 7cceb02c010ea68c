/*
 * Wraps the MsgBox dialog in static helpers; each one builds a MsgBox from the message, title and
 * icon, sets its button captions and matching results, shows it modally and returns the result of
 * the button the user chose.
 */
using System.Windows.Forms;

namespace QuaveDex
{
    public static class MsgBoxHelper
    {
        /// <summary>
        /// 显示一个带有【确定】按钮的消息框
        /// </summary>
        public static DialogResult ShowOkBox(string msg, string title, MessageBoxIcon messageBoxIcon)
        {
            // The using block disposes the form after ShowDialog returns, because WinForms does
            // not dispose a form shown modally when it closes.
            using (var msgBox = new MsgBox(msg, title, messageBoxIcon))
            {
                msgBox.SetButtons(new string[] { "确定" }, new DialogResult[] { DialogResult.OK }, 1);
                return msgBox.ShowDialog();
            }
        }

        /// <summary>
        /// 显示一个带有【是】【否】按钮的消息框
        /// </summary>
        public static DialogResult ShowYesNoBox(string msg, string title, MessageBoxIcon messageBoxIcon)
        {
            using (var msgBox = new MsgBox(msg, title, messageBoxIcon))
            {
                msgBox.SetButtons(new string[] { "是", "否" }, new DialogResult[] { DialogResult.Yes, DialogResult.No }, 1);
                return msgBox.ShowDialog();
            }
        }

        /// <summary>
        /// 显示消息框
        /// </summary>
        public static DialogResult Show(string msg, string title, MessageBoxIcon messageBoxIcon, string[] buttonsName, DialogResult[] dialogResults, int defaultButtonNo)
        {
            using (var msgBox = new MsgBox(msg, title, messageBoxIcon))
            {
                // The helpers above pair each caption with the result at the same index, so
                // callers pass arrays in matching order.
                msgBox.SetButtons(buttonsName, dialogResults, defaultButtonNo);
                return msgBox.ShowDialog();
            }
        }
    }
}
