// Stand-in for the Spire.Doc library: a paragraph of a .docx, its runs and pictures in order.
using System.Text;
using NPOI.OpenXmlFormats.Wordprocessing;
using NPOI.XWPF.UserModel;
using Spire.Doc.Collections;
using Spire.Doc.Documents;
using Spire.Doc.Fields;

namespace Spire.Doc
{
    /// <summary>
    /// 段落
    /// </summary>
    public class Paragraph : DocumentObject
    {
        private readonly DocumentObjectCollection _childObjects = new DocumentObjectCollection();

        internal Paragraph(Document document, XWPFParagraph paragraph)
        {
            foreach (XWPFRun run in paragraph.Runs)
            {
                TextRange range = new TextRange(document);
                range.Text = RunText(run);
                // Only the run's vertical alignment is copied, and its other formatting is
                // dropped, which Spire.Doc would keep in the range's CharacterFormat.
                switch (run.Subscript)
                {
                    case VerticalAlign.SUPERSCRIPT:
                        range.CharacterFormat.SubSuperScript = SubSuperScript.SuperScript;
                        break;
                    case VerticalAlign.SUBSCRIPT:
                        range.CharacterFormat.SubSuperScript = SubSuperScript.SubScript;
                        break;
                }
                if (range.Text.Length > 0)
                {
                    _childObjects.Add(range);
                }
                // A run's pictures are placed after all of that run's text, whereas Spire.Doc
                // keeps each object in document order.
                foreach (XWPFPicture picture in run.GetEmbeddedPictures())
                {
                    _childObjects.Add(new DocPicture(picture.GetPictureData().Data));
                }
            }
        }

        public override DocumentObjectType DocumentObjectType { get { return DocumentObjectType.Paragraph; } }

        public DocumentObjectCollection ChildObjects { get { return _childObjects; } }

        public DocumentObjectCollection Items { get { return _childObjects; } }

        /// <summary>
        /// 段落文字，段内换行为 '\v'
        /// </summary>
        public string Text
        {
            get
            {
                StringBuilder text = new StringBuilder();
                foreach (DocumentObject child in _childObjects)
                {
                    TextRange range = child as TextRange;
                    if (range != null)
                    {
                        text.Append(range.Text);
                    }
                }
                return text.ToString();
            }
        }

        /// <summary>
        /// 一段文字中的文本、制表符与换行
        /// </summary>
        private static string RunText(XWPFRun run)
        {
            StringBuilder text = new StringBuilder();
            CT_R r = run.GetCTR();
            for (int i = 0; i < r.Items.Count; i++)
            {
                switch (r.ItemsElementName[i])
                {
                    case RunItemsChoiceType.t:
                        text.Append(((CT_Text)r.Items[i]).Value);
                        break;
                    case RunItemsChoiceType.tab:
                        text.Append('\t');
                        break;
                    case RunItemsChoiceType.br:
                    case RunItemsChoiceType.cr:
                        text.Append('\v');
                        break;
                }
            }
            return text.ToString();
        }
    }
}
