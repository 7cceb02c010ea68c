using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("QuaveDex")]
[assembly: AssemblyDescription("试卷上传助手")]
[assembly: AssemblyProduct("QuaveDex")]
[assembly: AssemblyCopyright("Copyright © QuaveDex")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("QuaveDex.Tests")]
