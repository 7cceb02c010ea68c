namespace QuaveDex.Entity
{
    /// <summary>
    /// 私有试卷的科目（自录入）
    /// </summary>
    public class PrivateSubject
    {
        /// <summary>
        /// 考试名称
        /// </summary>
        public string ExamName { get; set; }

        /// <summary>
        /// 科目名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Two entries with the same exam and subject name are the same subject.
        /// </summary>
        public override bool Equals(object obj)
        {
            PrivateSubject other = obj as PrivateSubject;
            return other != null && other.ExamName == ExamName && other.Name == Name;
        }

        public override int GetHashCode()
        {
            return (ExamName + "\n" + Name).GetHashCode();
        }
    }
}
