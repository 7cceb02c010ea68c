/*
 * Chooses the paper resolver from the upload type. For Word sources it counts the answer-section
 * marker, which may use ASCII or full-width brackets on either side. No marker selects
 * WordTemplate1Resolve, one marker selects WordTemplate2Resolve, and more than one throws. Excel
 * uses ExcelTemplateResolve, and any other upload type returns null.
 */
using System;
using QuaveDex.Entity.Enum;
using QuaveDex.Entity;
using System.Text.RegularExpressions;
using QuaveDex;

namespace QuaveDex.Core
{
    /// <summary>
    /// 试卷解析工厂
    /// </summary>
    public class TemplateResolveFactory
    {
        /// <summary>
        /// 创建试卷解析类
        /// </summary>
        /// <param name="context">解析上下文</param>
        /// <returns>试卷解析类</returns>
        public static TemplateResolveBase CreateTemplateResolve(TemplateResolveContext context)
        {
            TemplateResolveBase resolve=null;
            switch (context.Parameter.UploadPaperType)
            { 
                case UploadPaperType.Word:
                    //判断文件模版是否以 [] 是否有答案部分标签
                    Regex regex = new Regex(@"[\[【]答案部分[】\]]", RegexOptions.Compiled);
                    MatchCollection mc = regex.Matches(context.Source);
                    if (mc.Count == 0)
                    {
                        resolve= new WordTemplate1Resolve(context);
                    }
                    else if(mc.Count==1)
                    {
                        resolve=new WordTemplate2Resolve(context);
                    }
                    else
                    {
                        // Two or more markers cannot be mapped to either Word template.
                        throw new Exception("试卷解析失败。");
                    }
                    break;
                case UploadPaperType.Excel:
                    resolve = new ExcelTemplateResolve(context);
                    break;
            }
            return resolve;
        }
    }
}
