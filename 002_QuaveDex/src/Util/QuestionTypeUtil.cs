/*
 * Converts a numeric question-type code, given as a string, into the name of the matching
 * QuestionType member as text.
 */
namespace QuaveDex.Util
{
    public static class QuestionTypeUtil
    {
        public static string TranType(string strType)
        {
            // Unlisted codes, including null or empty input, match no case and return this
            // default.
            string result = "Null";
            // Matching is exact and ordinal, so "12" gives "Multi" but " 12" gives "Null". The
            // codes differ from the enum's own numbers: "11" gives Single, whose value is 2. No
            // code yields Material, Calculate or FreeChioce.
            switch (strType)
            {
                case "0":
                    result = "Null";
                    break;
                case "-1":
                    result = "Title";
                    break;
                case "11":
                    result = "Single";
                    break;
                case "12":
                    result = "Multi";
                    break;
                case "14":
                    result = "Judge";
                    break;
                case "40":
                    result = "MaterialTitle";
                    break;
                case "31":
                    result = "Subjective";
                    break;
                case "21":
                    result = "Blank";
                    break;
                case "13":
                    result = "IndefiniteTerm";
                    break;
                case "45":
                    result = "Matching";
                    break;
            }
            return result;
        }
    }
}
