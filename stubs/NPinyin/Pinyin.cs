// Stand-in for the NPinyin library (not served by any registry here): only GetInitials, which
// QuaveDex uses for the exam search. It reads the GB2312 code order, in which the first-level
// characters (0xB0A1-0xD7F9) are sorted by their pinyin.
using System.Text;

namespace NPinyin
{
    public static class Pinyin
    {
        /// <summary>
        /// The first GB2312 code (high byte * 256 + low byte) of each initial, in order.
        /// </summary>
        private static readonly int[] Starts =
        {
            0xB0A1, 0xB0C5, 0xB2C1, 0xB4EE, 0xB6EA, 0xB7A2, 0xB8C1, 0xB9FE, 0xBBF7,
            0xBFA6, 0xC0AC, 0xC2E8, 0xC4C3, 0xC5B6, 0xC5BE, 0xC6DA, 0xC8BB, 0xC8F6,
            0xCBFA, 0xCDDA, 0xCEF4, 0xD1B9, 0xD4D1
        };

        private const string Initials = "ABCDEFGHJKLMNOPQRSTWXYZ";

        /// <summary>
        /// 最后一个一级汉字 0xD7F9
        /// </summary>
        private const int Last = 0xD7F9;

        /// <summary>
        /// 取汉字的拼音首字母（大写），其他字符保持不变
        /// </summary>
        public static string GetInitials(string text)
        {
            Encoding gb2312 = Encoding.GetEncoding("gb2312");
            StringBuilder result = new StringBuilder();
            foreach (char ch in text)
            {
                byte[] bytes = gb2312.GetBytes(ch.ToString());
                int code = bytes.Length == 2 ? bytes[0] * 256 + bytes[1] : 0;
                if (code < Starts[0] || code > Last)
                {
                    result.Append(ch);
                    continue;
                }
                int i = Starts.Length - 1;
                while (Starts[i] > code)
                {
                    i--;
                }
                result.Append(Initials[i]);
            }
            return result.ToString();
        }
    }
}
