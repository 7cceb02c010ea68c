using System;

namespace QuaveDex.Entity.ThreadEventArgs
{
    /// <summary>
    /// 下载用户专业和科目参数后触发的事件
    /// </summary>
    public class UserSelectedItemsEventArgs:EventArgs
    {
        /// <summary>
        /// 用户选择的科目专业
        /// </summary>
        public UserSelectedItems SelectedInfo { get; set; }
    }
}
