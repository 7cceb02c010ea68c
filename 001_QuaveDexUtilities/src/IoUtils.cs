/*
 * Small file helpers. One detects the encoding from the byte order mark and returns a web name
 * that ReadFile accepts through Encoding.GetEncoding. The others read or write a whole file,
 * create a folder, and empty a folder while keeping the folder itself.
 */
using System.IO;
using System.Text;

namespace QuaveDex.Utilities
{
    public class IoUtils
    {
        /// <summary>
        /// 由文件开头的字节顺序标记判断编码，返回编码名称；没有标记或文件不存在时为 utf-8
        /// </summary>
        public static string GetEncoding(string path)
        {
            if (!File.Exists(path))
            {
                return Encoding.UTF8.WebName;
            }
            byte[] head = new byte[3];
            int count;
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                // Read may return fewer than 3 bytes, and count guards the checks, so a file of 0
                // or 1 bytes falls through to utf-8.
                count = fs.Read(head, 0, 3);
            }
            // FF FE marks UTF-16 little endian (web name utf-16) and FE FF marks big endian
            // (unicodeFFFE). A file with a UTF-8 BOM or with no BOM ends as utf-8.
            if (count >= 2 && head[0] == 0xFF && head[1] == 0xFE)
            {
                return Encoding.Unicode.WebName;
            }
            if (count >= 2 && head[0] == 0xFE && head[1] == 0xFF)
            {
                return Encoding.BigEndianUnicode.WebName;
            }
            return Encoding.UTF8.WebName;
        }

        /// <summary>
        /// 读取文件的全部文字；文件不存在时为空
        /// </summary>
        public static string ReadFile(string path, string encoding)
        {
            if (!File.Exists(path))
            {
                return string.Empty;
            }
            // An unknown encoding name makes Encoding.GetEncoding throw ArgumentException.
            return File.ReadAllText(path, Encoding.GetEncoding(encoding));
        }

        /// <summary>
        /// 写入文字，append 为 true 时追加到文件末尾
        /// </summary>
        public static void WriteConent(string path, bool append, string text, Encoding encoding)
        {
            // With append false, the file is created or truncated before writing.
            using (StreamWriter sw = new StreamWriter(path, append, encoding))
            {
                sw.Write(text);
            }
        }

        /// <summary>
        /// 文件夹不存在时创建
        /// </summary>
        public static void CreateDirctory(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// 删除文件夹中的所有文件和子文件夹，文件夹本身保留
        /// </summary>
        public static void DeleteFileInDirctory(string dir)
        {
            DirectoryInfo di = new DirectoryInfo(dir);
            if (!di.Exists)
            {
                return;
            }
            // Files are deleted first, then each subfolder together with everything inside it. A
            // folder that does not exist is left alone.
            foreach (FileInfo file in di.GetFiles())
            {
                file.Delete();
            }
            foreach (DirectoryInfo sub in di.GetDirectories())
            {
                sub.Delete(true);
            }
        }
    }
}
