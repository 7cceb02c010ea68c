// Stand-in for the question-bank upload server that QuaveDex talks to (not available here).
// It answers the addresses of QuaveDex.Services.PaperUploadService with ServiceResult JSON
// computed from data.json and from what it is sent; uploads are kept under store/ beside it.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XWPF.UserModel;
using QuaveDex.Utilities;

namespace QuaveDexServer
{
    public class StandInServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _dataFile;
        private readonly string _storePath;
        private readonly string _wwwPath;
        private readonly object _lock = new object();

        /// <summary>
        /// 题型名称对应的题型代码（与客户端 QuestionTypeUtil 一致）
        /// </summary>
        private static readonly Dictionary<string, string> TypeCodes = new Dictionary<string, string>()
        {
            { "单选题", "11" }, { "多选题", "12" }, { "不定项选择题", "13" }, { "判断题", "14" },
            { "填空题", "21" }, { "问答题", "31" }, { "计算题", "31" }, { "材料题", "40" }, { "B1型题", "45" }
        };

        public StandInServer(int port, string dataFile)
        {
            _dataFile = Path.GetFullPath(dataFile);
            string folder = Path.GetDirectoryName(_dataFile);
            _storePath = Path.Combine(folder, "store");
            _wwwPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "www");
            Url = string.Format("http://127.0.0.1:{0}", port);
            _listener.Prefixes.Add(Url + "/");
        }

        /// <summary>
        /// 服务器地址
        /// </summary>
        public string Url { get; private set; }

        public void Start()
        {
            _listener.Start();
            Thread thread = new Thread(() =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = _listener.GetContext();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    ThreadPool.QueueUserWorkItem(o => Handle(context));
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath;
            NameValueCollection query = request.QueryString;
            object result;
            try
            {
                JObject data;
                lock (_lock)
                {
                    data = JObject.Parse(File.ReadAllText(_dataFile, Encoding.UTF8));
                }
                switch (path.ToLowerInvariant())
                {
                    case "/api/exam/getexams":
                        result = ((JArray)data["Exams"]).Count == 0 ? Result(200, null)
                            : Result(200, new JObject { { "Edition", data["Edition"] }, { "Exams", data["Exams"] }, { "Subjects", data["Subjects"] }, { "Items", data["Items"] } });
                        break;
                    case "/api/exam/getitems":
                        result = Result(200, data["Items"]);
                        break;
                    case "/api/exam/getcpexams":
                        JObject vip = FindUser(data, query["userId"]);
                        result = vip != null && (bool)vip["isVIP"] ? Result(200, data["CPExams"]) : Result(403, null);
                        break;
                    case "/api/exam/getsubjectitems":
                        result = Result(200, new JArray(AllItems(data).Where(i => (string)i["SubjectID"] == query["subjectId"])
                            .Select(i => new JObject { { "m", i["ItemID"] }, { "t", i["ItemType"] }, { "n", i["ItemName"] }, { "p", i["SubjectID"] } })));
                        break;
                    case "/api/paper/getchaptermerge":
                        result = GetChapterMerge(data, query);
                        break;
                    case "/api/version":
                        result = Result(200, new JObject { { "Version", data["Version"] }, { "UpdateUrl", Url + (string)data["UpdateFile"] } });
                        break;
                    case "/api/user/login":
                        result = Login(data, ReadForm(request));
                        break;
                    case "/api/paper/senswords":
                        result = Result(200, string.Join("|", data["SensitiveWords"].Select(w => (string)w)));
                        break;
                    case "/api/paper/checkchapter":
                        bool isRepeat = Papers().Any(p => (string)p["Base64Name"] == query["userId"] && (string)p["SubjectID"] == query["subjectId"]
                            && (string)p["ItemID"] == query["itemId"] && (string)p["PaperName"] == query["paperName"]);
                        result = Result(200, new JObject { { "IsRepeat", isRepeat } });
                        break;
                    case "/api/paper/upload":
                        result = Upload(request);
                        break;
                    case "/api/paper/getmergequestions":
                        result = GetMergeQuestions(query["mergeId"]);
                        break;
                    default:
                        ServeFile(context, path);
                        return;
                }
            }
            catch (Exception ex)
            {
                result = Result(500, ex.Message);
            }
            Write(context.Response, "application/json", Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(result)));
        }

        private static JObject Result(int statusCode, object data)
        {
            return new JObject { { "StatusCode", statusCode }, { "Data", data == null ? null : JToken.FromObject(data) } };
        }

        private static IEnumerable<JToken> AllItems(JObject data)
        {
            return data["Items"].Concat(data["CPExams"]["Items"]);
        }

        private static JObject FindUser(JObject data, string userId)
        {
            return data["Users"].OfType<JObject>().FirstOrDefault(u => (string)u["UserID"] == userId);
        }

        /// <summary>
        /// 登录：用户名、密码与数据中的用户比对；用户名按客户端 DEncrypt 的方式加密
        /// </summary>
        private JObject Login(JObject data, NameValueCollection form)
        {
            JObject user = data["Users"].OfType<JObject>().FirstOrDefault(u => (string)u["UserName"] == form["userName"]);
            if (user == null || (string)user["Password"] != form["password"])
            {
                return Result(200, new JObject { { "UserInfo", new JObject { { "IsSucess", false }, { "Msg", "用户名或密码错误！" } } } });
            }
            bool isVip = (bool)user["isVIP"];
            JObject userInfo = new JObject
            {
                { "IsSucess", true }, { "Msg", "" }, { "UserID", user["UserID"] }, { "isVIP", isVip },
                { "UserName", EncryptUtils.Encrypt((string)user["UserName"]) }, { "Base64Name", user["Base64Name"] }, { "BranchID", user["BranchID"] }
            };
            return Result(200, new JObject { { "UserInfo", userInfo }, { "CPExamInfo", isVip ? data["CPExams"] : null } });
        }

        /// <summary>
        /// 章节与该用户在此考试、科目、类型下上传的试卷（叶子节点）
        /// </summary>
        private JObject GetChapterMerge(JObject data, NameValueCollection query)
        {
            if (FindUser(data, query["userId"]) == null)
            {
                return Result(401, null);
            }
            Func<JToken, bool> match = c => (string)c["ExamID"] == query["examId"] && (string)c["SubjectID"] == query["subjectId"] && (string)c["ItemID"] == query["itemId"];
            JArray list = new JArray(data["Chapters"].Where(match));
            foreach (JObject p in Papers().Where(p => (string)p["Base64Name"] == query["userId"]))
            {
                JObject leaf = new JObject
                {
                    { "ExamID", p["TrueExamID"] }, { "SubjectID", p["TrueSubjectID"] }, { "ItemID", p["ItemID"] },
                    { "ID", p["PaperID"] }, { "Name", p["PaperName"] }, { "ParentID", "" }, { "SortNo", 100 }, { "IsLevel", 2 }
                };
                if (match(leaf))
                {
                    list.Add(leaf);
                }
            }
            return Result(200, list);
        }

        /// <summary>
        /// 已上传的试卷：store/编号/args.json（合并上传的不单独列出）
        /// </summary>
        private IEnumerable<JObject> Papers()
        {
            if (!Directory.Exists(_storePath))
            {
                return new JObject[0];
            }
            return Directory.GetDirectories(_storePath).Select(dir => Path.Combine(dir, "args.json")).Where(File.Exists)
                .Select(f => { JObject a = JObject.Parse(File.ReadAllText(f, Encoding.UTF8)); a["PaperID"] = Path.GetFileName(Path.GetDirectoryName(f)); return a; });
        }

        /// <summary>
        /// 接收 multipart/form-data 的 args 与 file；合并上传时加入 MergeID 所指的试卷
        /// </summary>
        private JObject Upload(HttpListenerRequest request)
        {
            byte[] body;
            using (MemoryStream ms = new MemoryStream())
            {
                request.InputStream.CopyTo(ms);
                body = ms.ToArray();
            }
            if (request.ContentLength64 != body.Length)
            {
                return Result(400, "文件不完整。");
            }
            string boundary = "--" + request.ContentType.Split(new[] { "boundary=" }, StringSplitOptions.None)[1];
            string args = null;
            string fileName = null;
            byte[] file = null;
            foreach (byte[] part in Split(body, Encoding.UTF8.GetBytes("\r\n" + boundary)))
            {
                int headEnd = IndexOf(part, Encoding.ASCII.GetBytes("\r\n\r\n"), 0);
                if (headEnd < 0)
                {
                    continue;
                }
                string head = Encoding.UTF8.GetString(part, 0, headEnd);
                byte[] content = part.Skip(headEnd + 4).ToArray();
                if (head.Contains("name=\"args\""))
                {
                    args = Encoding.UTF8.GetString(content);
                }
                else if (head.Contains("name=\"file\""))
                {
                    fileName = head.Split(new[] { "filename=\"" }, StringSplitOptions.None)[1].Split('"')[0];
                    file = content;
                }
            }
            if (args == null || file == null)
            {
                return Result(400, "缺少试卷文件或试卷信息。");
            }
            // The paper is known by the name of its file (the document's name, as FrMain offers it).
            JObject paper = JObject.Parse(args);
            paper["PaperName"] = Path.GetFileNameWithoutExtension(fileName);
            args = paper.ToString();
            lock (_lock)
            {
                Directory.CreateDirectory(_storePath);
                string dir;
                if ((int)paper["IsMerge"] == 1)
                {
                    dir = Path.Combine(_storePath, (string)paper["MergeID"]);
                    if (!File.Exists(Path.Combine(dir, "args.json")))
                    {
                        return Result(404, "要合并的试卷不存在。");
                    }
                    int n = Directory.GetFiles(dir, "merge*.json").Length + 1;
                    File.WriteAllText(Path.Combine(dir, "merge" + n + ".json"), args, Encoding.UTF8);
                    fileName = "merge" + n + Path.GetExtension(fileName);
                }
                else
                {
                    dir = Path.Combine(_storePath, "p" + (Directory.GetDirectories(_storePath).Length + 1));
                    Directory.CreateDirectory(dir);
                    File.WriteAllText(Path.Combine(dir, "args.json"), args, Encoding.UTF8);
                }
                File.WriteAllBytes(Path.Combine(dir, fileName), file);
            }
            return Result(200, null);
        }

        /// <summary>
        /// 试卷的题目：从保存的 .xls（有图片的试卷在 .zip 中）读出
        /// </summary>
        private JObject GetMergeQuestions(string paperId)
        {
            string dir = Path.Combine(_storePath, paperId ?? "");
            if (paperId == null || !Directory.Exists(dir))
            {
                return Result(404, null);
            }
            JArray questions = new JArray();
            foreach (string zip in Directory.GetFiles(dir, "*.zip"))
            {
                using (ZipArchive archive = ZipFile.OpenRead(zip))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries.Where(e => e.Name.EndsWith(".xls")))
                    {
                        string xls = Path.Combine(dir, Path.GetFileNameWithoutExtension(zip) + ".unzipped.xls");
                        entry.ExtractToFile(xls, true);
                    }
                }
            }
            foreach (string xls in Directory.GetFiles(dir, "*.xls"))
            {
                int parentId = 0;
                foreach (DataRow row in ExcelUtils.Read(xls, 0).Rows)
                {
                    int sortNo;
                    int.TryParse(row["序号"].ToString(), out sortNo);
                    string typeName = row["题型"].ToString();
                    if (sortNo < 0)
                    {
                        parentId = sortNo;
                        continue;
                    }
                    string code;
                    TypeCodes.TryGetValue(typeName, out code);
                    JArray options = new JArray();
                    for (int i = 6; i < row.Table.Columns.Count && row[i].ToString() != ""; i++)
                    {
                        options.Add(new JObject { { "OptionName", row[i].ToString() } });
                    }
                    double score;
                    double.TryParse(row["分值"].ToString(), out score);
                    questions.Add(new JObject
                    {
                        { "ID", paperId + "-" + (questions.Count + 1) }, { "PaperID", paperId }, { "QuestionName", row["标题"].ToString() },
                        { "SortNo", sortNo }, { "IsMaterinal", typeName == "材料题" ? 1 : 0 }, { "QuestionScore", score }, { "ParentID", parentId },
                        { "TypeID", code ?? "0" }, { "QuestionDesc", row["解析"].ToString() }, { "Answer", row["参考答案"].ToString() }, { "AddBy", "" },
                        { "QuestionNo", sortNo }, { "QuestionLevel", 0 }, { "QuestionType", int.Parse(code ?? "0") }, { "HeadingID", parentId.ToString() },
                        { "Options", options }
                    });
                }
            }
            return Result(200, questions);
        }

        /// <summary>
        /// www/ 下的页面与文件（不区分大小写）；模板 .docx、.xls 由同名的 .txt 生成
        /// </summary>
        private void ServeFile(HttpListenerContext context, string path)
        {
            string relative = Uri.UnescapeDataString(path).TrimStart('/').ToLowerInvariant();
            if (relative == "")
            {
                relative = "index"; // 根地址（官网）
            }
            string source = Path.ChangeExtension(relative, ".txt");
            string[] files = Directory.Exists(_wwwPath) ? Directory.GetFiles(_wwwPath, "*", SearchOption.AllDirectories) : new string[0];
            foreach (string file in files)
            {
                string name = file.Substring(_wwwPath.Length + 1).Replace('\\', '/').ToLowerInvariant();
                if (name == relative || name == relative + ".html")
                {
                    byte[] body = File.ReadAllBytes(file);
                    if (file.EndsWith(".html"))
                    {
                        body = Encoding.UTF8.GetBytes(Encoding.UTF8.GetString(body).Replace("{ServerUrl}", Url));
                    }
                    Write(context.Response, file.EndsWith(".html") ? "text/html; charset=utf-8" : "application/octet-stream", body);
                    return;
                }
                if (name == source && (relative.EndsWith(".docx") || relative.EndsWith(".xls")))
                {
                    string[] lines = File.ReadAllLines(file, Encoding.UTF8);
                    Write(context.Response, "application/octet-stream", relative.EndsWith(".docx") ? Docx(lines) : Xls(lines));
                    return;
                }
            }
            context.Response.StatusCode = 404;
            context.Response.Close();
        }

        /// <summary>
        /// 每行一段的 .docx
        /// </summary>
        private static byte[] Docx(string[] lines)
        {
            XWPFDocument doc = new XWPFDocument();
            foreach (string line in lines)
            {
                doc.CreateParagraph().CreateRun().SetText(line);
            }
            using (MemoryStream ms = new MemoryStream())
            {
                doc.Write(ms);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// 每行一行、以制表符分列的 .xls
        /// </summary>
        private static byte[] Xls(string[] lines)
        {
            IWorkbook workbook = new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet("试卷");
            for (int r = 0; r < lines.Length; r++)
            {
                string[] cells = lines[r].Split('\t');
                IRow row = sheet.CreateRow(r);
                for (int c = 0; c < cells.Length; c++)
                {
                    row.CreateCell(c).SetCellValue(cells[c]);
                }
            }
            using (MemoryStream ms = new MemoryStream())
            {
                workbook.Write(ms);
                return ms.ToArray();
            }
        }

        private static NameValueCollection ReadForm(HttpListenerRequest request)
        {
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                return HttpUtility.ParseQueryString(reader.ReadToEnd());
            }
        }

        private static void Write(HttpListenerResponse response, string contentType, byte[] body)
        {
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }

        private static IEnumerable<byte[]> Split(byte[] data, byte[] separator)
        {
            int start = 0;
            int index;
            while ((index = IndexOf(data, separator, start)) >= 0)
            {
                yield return data.Skip(start).Take(index - start).ToArray();
                start = index + separator.Length;
            }
            yield return data.Skip(start).ToArray();
        }

        private static int IndexOf(byte[] data, byte[] value, int start)
        {
            for (int i = start; i <= data.Length - value.Length; i++)
            {
                int j = 0;
                while (j < value.Length && data[i + j] == value[j])
                {
                    j++;
                }
                if (j == value.Length)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
