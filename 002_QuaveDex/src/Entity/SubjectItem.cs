/*
 * Subject and item record for seed downloads, with a static helper that builds the default
 * paper-type choices.
 */
using System.Collections.Generic;

namespace QuaveDex.Entity
{
    /// <summary>
    /// 种子下载表科目专业
    /// </summary>
    public class SubjectItem
    {
        /// <summary>
        /// 种子ＩＤ
        /// </summary>
        public string SeedID { get; set; }

        /// <summary>
        /// 科目ID
        /// </summary>
        public string SubjectID { get; set; }

        /// <summary>
        /// 科目名称
        /// </summary>
        public string Body { get; set; }

        /// <summary>
        /// 专业ID
        /// </summary>
        public string ItemID { get; set; }

        /// <summary>
        /// 专业
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public string ItemType { get; set; }

        /// <summary>
        /// 默认的试卷类型，第一项为“请选择”
        /// </summary>
        public static List<SubjectItem> GetDefaultItem()
        {
            // Builds a new list on each call, so callers can change it freely. The first entry is
            // a placeholder with ID "0", and each entry uses the same code for ItemID and
            // ItemType.
            return new List<SubjectItem>()
            {
                new SubjectItem { ItemID = "0", ItemType = "0", ItemName = "--请选择--" },
                new SubjectItem { ItemID = "lnzt", ItemType = "lnzt", ItemName = "历年真题" },
                new SubjectItem { ItemID = "mnst", ItemType = "mnst", ItemName = "模拟试题" },
                new SubjectItem { ItemID = "zjlx", ItemType = "zjlx", ItemName = "章节练习" }
            };
        }
    }
}
