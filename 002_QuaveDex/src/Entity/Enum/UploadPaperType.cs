/*
 * Two upload kinds, Word and Excel, implicitly valued 0 and 1.
 */
using System;

namespace QuaveDex.Entity.Enum
{
    public enum UploadPaperType
    {
        Word,
        Excel
    }
}
