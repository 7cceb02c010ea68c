// Stand-in for the Spire.Doc library (not served by any registry here): only the members that
// QuaveDex.Utilities.WordUtils calls. A .docx is read through NPOI's XWPF; a .doc has no reader.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.XWPF.UserModel;
using Spire.Doc.Collections;

namespace Spire.Doc
{
    /// <summary>
    /// 文档格式
    /// </summary>
    public enum FileFormat
    {
        Doc,
        Docx
    }

    /// <summary>
    /// 一个Word文档：只读的节与段落
    /// </summary>
    public class Document : IDisposable
    {
        private readonly List<Section> _sections = new List<Section>();

        public IEnumerable<Section> Sections { get { return _sections; } }

        public void LoadFromFileInReadMode(string fileName, FileFormat fileFormat)
        {
            if (fileFormat == FileFormat.Doc)
            {
                throw new NotSupportedException("不支持读取 .doc 格式的文档，请另存为 .docx 后再上传。");
            }
            XWPFDocument docx;
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                docx = new XWPFDocument(fs);
            }
            Section section = new Section();
            foreach (XWPFParagraph p in docx.Paragraphs)
            {
                section.Paragraphs.Add(new Paragraph(this, p));
            }
            _sections.Add(section);
        }

        public void Dispose()
        {
            _sections.Clear();
        }
    }

    /// <summary>
    /// 节：正文段落
    /// </summary>
    public class Section
    {
        private readonly List<Paragraph> _paragraphs = new List<Paragraph>();

        public IList<Paragraph> Paragraphs { get { return _paragraphs; } }
    }

    /// <summary>
    /// 文档对象
    /// </summary>
    public abstract class DocumentObject
    {
        public abstract Documents.DocumentObjectType DocumentObjectType { get; }
    }
}
