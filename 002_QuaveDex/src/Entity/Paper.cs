/*
 * Holds one paper's metadata: exam, subject, verification, price, grade, scores, duration,
 * authorship, upload and merge settings, and question count. It has no behaviour. The same type
 * travels in PaperParsePara.Paper and PaperParseAllFinshEventArgs.Paper.
 */
using System;
using QuaveDex.Entity.Enum;

namespace QuaveDex.Entity
{
    /// <summary>
    /// 试卷Model
    /// </summary>
    public class Paper
    {
        /// <summary>
        /// 考试（名称）
        /// </summary>
        public string ExamID { get; set; }
        /// <summary>
        /// 科目（名称）
        /// </summary>
        public string SubjectID { get; set; }
        /// <summary>
        /// These are separate from ExamID and SubjectID, and nothing in this class sets one from
        /// the other.
        /// </summary>
        public string TrueExamID { get; set; }
        public string TrueSubjectID { get; set; }
        public decimal PaperPrice { get; set; }
        public int IsVerify { get; set; }
        public string VerifyUser { get; set; }
        /// <summary>
        /// Non-nullable, so an unset time reads as DateTime.MinValue; PublishTime, AddDate and
        /// UpdateDate behave the same way.
        /// </summary>
        public DateTime VerifyTime { get; set; }
        public string VerifyResult { get; set; }
        public int PaperGrade { get; set; }
        /// <summary>
        /// paper_mnst、paper_zjlx
        /// </summary>
        public string TypeID { get; set; }
        public int PaperYear { get; set; }
        public int PaperSize { get; set; }
        /// <summary>
        /// Scores are double while PaperPrice is decimal, and this class does not relate PassScore
        /// to TotalScore.
        /// </summary>
        public double PassScore { get; set; }
        public double TotalScore { get; set; }
        /// <summary>
        /// 考试时长（分钟）
        /// </summary>
        public int ExamTime { get; set; }
        public string PaperDesc { get; set; }
        public string Recommended { get; set; }
        public DateTime PublishTime { get; set; }
        public string AddBy { get; set; }
        public DateTime AddDate { get; set; }
        public string UpdateBy { get; set; }
        public DateTime UpdateDate { get; set; }
        /// <summary>
        /// An enum from QuaveDex.Entity.Enum; if it is never set, it holds that enum's zero value.
        /// </summary>
        public UploadType UploadType { get; set; }
        /// <summary>
        /// 试卷类型名称
        /// </summary>
        public string Category { get; set; }
        public string ItemID { get; set; }
        public string ItemName { get; set; }
        /// <summary>
        /// 1：合并上传
        /// </summary>
        public int IsMerge { get; set; }
        public string MergeID { get; set; }
        public string PaperName { get; set; }
        public string LevelName { get; set; }
        public string LevelSort { get; set; }
        public string SortNo { get; set; }
        /// <summary>
        /// 题目数量
        /// </summary>
        public int QuestionsCount { get; set; }
    }
}
