/*
 * Keeps one process-wide list of sensitive words, changed through ClearSensWord and AddSensWord.
 * SensWords hands out that same list rather than a copy, and duplicates are not removed.
 */
using System.Collections.Generic;

namespace QuaveDex
{
    /// <summary>
    /// 全局数据：上传前从服务器取得的敏感词
    /// </summary>
    public static class GlobalData
    {
        private static readonly List<string> _sensWords = new List<string>();

        /// <summary>
        /// 敏感词
        /// </summary>
        public static IList<string> SensWords
        {
            get { return _sensWords; }
        }

        public static void ClearSensWord()
        {
            _sensWords.Clear();
        }

        public static void AddSensWord(string word)
        {
            _sensWords.Add(word);
        }
    }
}
