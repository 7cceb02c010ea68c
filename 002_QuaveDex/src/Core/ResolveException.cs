/*
 * Exception that carries only a message, for failures while resolving a paper.
 */
using System;

namespace QuaveDex.Core
{
    /// <summary>
    /// 解析试卷时发生的异常
    /// </summary>
    public class ResolveException:Exception
    {
        public ResolveException(string message) : base(message) { }
    }
}
