// Stand-in for the Spire.Doc library: the objects inside a paragraph.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Spire.Doc.Documents;

namespace Spire.Doc.Documents
{
    public enum DocumentObjectType
    {
        Paragraph,
        TextRange,
        Picture
    }

    public enum SubSuperScript
    {
        None,
        SuperScript,
        SubScript
    }
}

namespace Spire.Doc.Formatting
{
    /// <summary>
    /// 字符格式
    /// </summary>
    public class CharacterFormat
    {
        /// <summary>
        /// Only the sub/superscript setting is kept, while Spire.Doc's CharacterFormat also carries
        /// font, size, bold, colour and the rest.
        /// </summary>
        public SubSuperScript SubSuperScript { get; set; }
    }
}

namespace Spire.Doc.Fields
{
    /// <summary>
    /// 一段文字
    /// </summary>
    public class TextRange : DocumentObject
    {
        private readonly Formatting.CharacterFormat _format = new Formatting.CharacterFormat();

        /// <summary>
        /// The document argument is ignored here, whereas Spire.Doc ties the new range to that
        /// document.
        /// </summary>
        public TextRange(Document document)
        {
            Text = string.Empty;
        }

        public string Text { get; set; }

        public Formatting.CharacterFormat CharacterFormat { get { return _format; } }

        public override DocumentObjectType DocumentObjectType { get { return DocumentObjectType.TextRange; } }
    }

    /// <summary>
    /// 图片
    /// </summary>
    public class DocPicture : DocumentObject
    {
        private readonly byte[] _data;

        internal DocPicture(byte[] data)
        {
            _data = data;
        }

        public Image Image { get { return Image.FromStream(new MemoryStream(_data)); } }

        public override DocumentObjectType DocumentObjectType { get { return DocumentObjectType.Picture; } }
    }
}

namespace Spire.Doc.Collections
{
    /// <summary>
    /// 段落中的对象集合
    /// </summary>
    public class DocumentObjectCollection : IEnumerable<DocumentObject>
    {
        private readonly List<DocumentObject> _items = new List<DocumentObject>();

        internal void Add(DocumentObject item)
        {
            _items.Add(item);
        }

        public int IndexOf(DocumentObject item)
        {
            return _items.IndexOf(item);
        }

        public void Insert(int index, DocumentObject item)
        {
            _items.Insert(index, item);
        }

        public void Remove(DocumentObject item)
        {
            _items.Remove(item);
        }

        public IEnumerator<DocumentObject> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }
}
