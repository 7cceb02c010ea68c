/*
 * Converts ASCII text between half-width and full-width forms, finds the longest common substring
 * of two strings, judges whether two question texts repeat or match each other, and compares
 * dotted version strings. HasRepeat and IsIdentical both strip spaces and punctuation with
 * TrimSpaceAndPunctuation before comparing. HasRepeat then runs a quick Contains pre-check before
 * the more costly MaxCommonString scan. All methods are static and share no state.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace QuaveDex.Utilities
{
    public class StringUtils
    {
        /// <summary>
        /// 转全角的函数(SBC case)
        /// </summary>
        /// <param name="input">任意字符串</param>
        /// <returns>全角字符串</returns>
        ///<remarks>
        ///全角空格为12288，半角空格为32
        ///其他字符半角(33-126)与全角(65281-65374)的对应关系是：均相差65248
        ///</remarks>
        public static string ToSBC(string input)
        {
            //半角转全角：
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                // The space needs its own case because 32 + 65248 gives 65280, which is not the
                // ideographic space 12288. A null input throws on ToCharArray.
                if (c[i] == 32)
                {
                    c[i] = (char)12288;
                    continue;
                }
                // Printable ASCII (33-126) shifts by 65248, so 'A' (65) becomes 65313. Tabs, line
                // breaks and other control characters stay unchanged.
                if (c[i] > 32 && c[i] < 127)
                    c[i] = (char)(c[i] + 65248);
            }
            return new string(c);
        }

        /// <summary>
        /// 转半角的函数(DBC case)
        /// </summary>
        /// <param name="input">任意字符串</param>
        /// <returns>半角字符串</returns>
        ///<remarks>
        ///全角空格为12288，半角空格为32
        ///其他字符半角(33-126)与全角(65281-65374)的对应关系是：均相差65248
        ///</remarks>
        public static string ToDBC(string input)
        {
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                if (c[i] == 12288)
                {
                    c[i] = (char)32;
                    continue;
                }
                // This undoes ToSBC's shift for 65281-65374, so 'Ａ' (65313) becomes 'A' (65).
                // Every other character is left as it is.
                if (c[i] > 65280 && c[i] < 65375)
                    c[i] = (char)(c[i] - 65248);
            }
            return new string(c);
        }

        /// <summary>
        /// Returns the length of the longest common substring, found with a single-row dynamic
        /// table. end is the index in the shorter string (ltext when lengths are equal) where that
        /// substring ends. When the strings are equal, the early return leaves end at 0.
        /// </summary>
        public static int MaxCommonString(string ltext, string rtext, out int end)
        {
            end = 0;
            if (string.IsNullOrEmpty(ltext) || string.IsNullOrEmpty(rtext))
            {
                return 0;
            }
            if (ltext == rtext)
            {
                return ltext.Length;
            }
            if (ltext.Length > rtext.Length)
            {
                string item = ltext;
                ltext = rtext;
                rtext = item;
            }
            // second[i] is the length of the common run that ends at ltext[i] and at the current
            // rtext character.
            int[] second = new int[ltext.Length];
            int length = 0;
            for (int num2 = 0; num2 < rtext.Length; num2++)
            {
                // The loop runs backward so that second[i - 1] still holds the previous row's
                // value when second[i] is computed. A forward loop would read the current row
                // instead.
                for (int i = ltext.Length - 1; i >= 0; i--)
                {
                    if (rtext[num2] == ltext[i])
                    {
                        if ((num2 == 0) || (i == 0))
                        {
                            second[i] = 1;
                        }
                        else
                        {
                            second[i] = second[i - 1] + 1;
                        }
                    }
                    else
                    {
                        second[i] = 0;
                    }
                    // The strict comparison keeps the first maximum found. For "abc" against
                    // "xbcy" the run reaches 2 at i = 2, giving length 2 and end 2.
                    if (length < second[i])
                    {
                        length = second[i];
                        end = i;
                    }
                }
            }
            return length;
        }

        /// <summary>
        /// 題干重複
        /// </summary>
        /// <param name="ltext"></param>
        /// <param name="rtext"></param>
        /// <returns></returns>
        public static bool HasRepeat(string ltext, string rtext)
        {
            // An empty or null text counts as a repeat.
            if (string.IsNullOrEmpty(ltext) || string.IsNullOrEmpty(rtext))
            {
                return true;
            }
            ltext = TrimSpaceAndPunctuation(ltext);
            rtext = TrimSpaceAndPunctuation(rtext);
            // After the swap below, length is the length of the shorter trimmed text.
            int length = ltext.Length;
            if (length > rtext.Length)
            {
                length = rtext.Length;
                string item = ltext;
                ltext = rtext;
                rtext = item;
            }
            // The middle 60% of the shorter text, starting at 20%, must appear in the longer one.
            // For length 10 that is Substring(2, 6). If a text is empty after trimming, length is
            // 0, so this check and the 80% test both pass and the method returns true.
            if (!rtext.Contains(ltext.Substring((int)(length * 0.2), (int)(length * 0.6))))
            {
                return false;
            }
            int end = 0;
            int num4 = MaxCommonString(ltext, rtext, out end);
            // This is the integer form of num4 >= 0.8 * length, so for a length of 10 at least 8
            // characters must be in common.
            if ((5 * num4) >= (4 * length))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// CompareTo uses a culture-sensitive comparison under the current culture, not ordinal
        /// equality.
        /// </summary>
        public static bool IsIdentical(string ltext, string rtext)
        {
            if (ltext == null || rtext == null)
                return false;
            ltext = TrimSpaceAndPunctuation(ltext);
            rtext = TrimSpaceAndPunctuation(rtext);
            return (ltext.CompareTo(rtext) == 0);
        }

        /// <summary>
        /// 去除空格和標點符號
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string TrimSpaceAndPunctuation(string value)
        {
            // The pattern removes only the ASCII space, not tabs or the full-width space 12288,
            // along with the listed ASCII and full-width punctuation. The Regex is rebuilt on
            // every call.
            Regex regex = new Regex(@"( )|\,|\.|\!|\?|\:|\;|\(|\)|\'|\""|、|，|。|！|？|：|；|（|）|‘|’|“|”");
            return regex.Replace(value, string.Empty);
        } // End of Method : TrimSpaceAndPunctuation

        /// <summary>
        /// 比较版本,如果本地客户端版本低于近期发布版则提示升级,注意边界情况
        /// </summary>
        /// <returns></returns>
        public static bool CompareEdition(string localVersion,string serverEdition)
        {
            // Returns true only when the server version is newer. A null or empty server version
            // returns false, and a null local version throws on Split.
            if (!string.IsNullOrEmpty(serverEdition))
            {

                string[] local = localVersion.Split('.');
                string[] server = serverEdition.Split('.');
                for (int i = 0; i < server.Length; i++)
                {
                    if (i >= local.Length)
                        break;

                    int s =0;
                    int c = 0;
                    // A part that fails to parse counts as 0, so "2b" compares as 0.
                    int.TryParse(server[i], out s);
                    int.TryParse(local[i], out c);

                    if (s > c)
                        return true;
                    else if (c > s)
                    {
                        return false;
                    }
                }


                // All shared parts are equal here. Local "1.2" against server "1.2.1" returns
                // true, while "1.2.1" against "1.2" returns false.
                if (server.Length > local.Length)
                    return true;
                else
                    return false;
            }
         
            return false;
        }
    }
}
