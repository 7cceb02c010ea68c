/*
 * Loads a Word document, tags superscript and subscript text runs in place, and saves each picture
 * directly inside a paragraph as a PNG beside the source file. Each picture is replaced by a
 * bracketed run naming its file, and the method returns the paragraphs' combined text. The saved
 * paths collect in the static ImageList, which is replaced at the start of each
 * ExtractTextAndImage call, so it holds only the latest call's paths. GetPictures selects the
 * pictures in each paragraph, and CreateImgName supplies their file names.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Spire.Doc;

using System.IO;
using System.Drawing.Imaging;
using Spire.Doc.Documents;
using Spire.Doc.Fields;

namespace QuaveDex.Utilities
{
    public class WordUtils
    {
        /// <summary>
        /// A static list shared by all callers and reassigned on every extraction.
        /// </summary>
        public static List<string> ImageList { set; get; }


        /// <summary>
        /// Spire版本 提取word中文字及公式 返回文本
        /// </summary>
        /// <param name="docPath"></param>
        /// <returns></returns>
        public static string ExtractTextAndImage(string docPath)
        {
            using (Document document = new Document())
            {
                ImageList = new List<string>();
                string outputPath = Path.GetDirectoryName(docPath);
                StringBuilder wordText = new StringBuilder();
                // The returned text starts with a blank line.
                wordText.AppendLine();
                // A path ending in ".doc", in any case, loads as Doc. Every other path loads as Docx.
                document.LoadFromFileInReadMode(docPath, docPath.EndsWith(".doc", StringComparison.OrdinalIgnoreCase) ? FileFormat.Doc : FileFormat.Docx);

                foreach (Section sec in document.Sections)
                {
                    foreach (Paragraph paragraph in sec.Paragraphs)
                    {
                        Action<DocumentObject> action = null;
                        // These tags change the document's text before paragraph.Text is read
                        // below, so a superscript "2" after "x" comes out as "x【sup|2】".
                        foreach (var child in paragraph.Items)
                        {
                            if (child is TextRange)
                            {
                               TextRange textrange= (child as TextRange);
                               if (textrange.CharacterFormat.SubSuperScript == SubSuperScript.SuperScript)
                               {
                                   textrange.Text = string.Format("【sup|{0}】", textrange.Text);
                               }
                               else if (textrange.CharacterFormat.SubSuperScript == SubSuperScript.SubScript)
                               {
                                   textrange.Text = string.Format("【sub|{0}】", textrange.Text);
                               }
                              
                            }
                        }


                        // Pictures are gathered into a separate list first, because the action
                        // inserts into and removes from ChildObjects.
                        List<DocumentObject> imgs = GetPictures(paragraph.ChildObjects);
                        // action is always null at this point, so a new lambda capturing the
                        // current paragraph is built for each paragraph.
                        if (action == null)
                        {
                            action = (pic) =>
                            {
                                string name = CreateImgName();
                                string imgpath = Path.Combine(outputPath, name);
                                ImageList.Add(imgpath);
                                DocPicture img = (pic as DocPicture);
                                img.Image.Save(imgpath, ImageFormat.Png);

                                // The name run goes in at the picture's index and the picture is
                                // then removed, so the tag takes the picture's place in
                                // paragraph.Text.
                                int index = paragraph.ChildObjects.IndexOf(pic);
                                TextRange imgname = new TextRange(document);
                                imgname.Text = string.Format("【{0}】", name);
                                paragraph.ChildObjects.Insert(index, imgname);
                                paragraph.ChildObjects.Remove(pic);
                            };
                        }
                        imgs.ForEach(action);

                        wordText.AppendLine(paragraph.Text);
                    }
                }
                // Each vertical-tab character in the collected text becomes CRLF.
                return wordText.Replace("\v", "\r\n").ToString();
            }
        }


        private static List<DocumentObject> GetPictures(Spire.Doc.Collections.DocumentObjectCollection collection)
        {
            List<DocumentObject> Pictures = new List<DocumentObject>();
            // Only objects directly in the given collection are checked. Nothing is searched
            // recursively.
            foreach (DocumentObject obj in collection)  //遍历文档中的文档对象
            {
                if (obj.DocumentObjectType == DocumentObjectType.Picture)  //如果文档对象为图片，则添加到列表
                {
                    Pictures.Add(obj);
                }
            }
            return Pictures;
        }

        private static string CreateImgName()
        {
            // The name is the first 7 hex digits of a new GUID, one random digit and ".png", for
            // example 12 characters in total.
            Random r = new Random();
          int num=  r.Next(10);
            return Guid.NewGuid().ToString("N").Substring(0,7) + num+ ".png";
        }
    }
}
