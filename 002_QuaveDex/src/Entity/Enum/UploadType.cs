/*
 * Members take implicit values 0 to 3 in declaration order, with Unknown as 0.
 */
using System;

namespace QuaveDex.Entity.Enum
{
    /// <summary>
    /// 要上传的试卷的类型。
    /// 未知，普通考试，联考，个人组卷
    /// </summary>
    public enum UploadType
    { 
        Unknown,
        Normal,
        Partner,
        Private
    }
}
