/*
 * Keeps the last selected exam and subject IDs, separately for normal and CP selection.
 */
namespace QuaveDex.Entity
{
    /// <summary>
    /// 左侧ListBoxModel
    /// </summary>
    public class ListBoxHistory
    {
        public string NormalSelectExamID { get; set; }
        public string NormalSelectSubjectID { get; set; }
        public string CPSelectExamID { get; set; }
        public string CPSelectSubjectID { get; set; }
    }
}
