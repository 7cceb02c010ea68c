namespace QuaveDex.Entity
{
    /// <summary>
    ///试卷类型
    ///全局公共，个人定制考试（联考）
    /// </summary>
    public enum PaperType
    {
        /// <summary>
        /// Public is 0, so an unset PaperType reads as Public.
        /// </summary>
        Public,
        Private
    }
}
