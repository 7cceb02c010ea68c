/*
 * Carries a list of ChapterMerge records as a single object.
 */
using System.Collections.Generic;

namespace QuaveDex.Entity
{
    /// <summary>
    /// 合并结果Model
    /// </summary>
    public class MergeInfo
    {
        public List<ChapterMerge> Chapters { get; set; }
    }
}
