/*
 * Declares void-returning delegate types with zero to four contravariant parameters. They are
 * named like the framework's Action family but live in QuaveDex.Business.
 */
namespace QuaveDex.Business
{
    public delegate void Action();

    /// <summary>
    /// 封装一个方法，该方法只有一个参数，并且不返回值。
    /// </summary>
    public delegate void Action<in T1>(T1 arg1);

    /// <summary>
    /// 封装一个具有两个参数并且不返回值的方法。
    /// </summary>
    public delegate void Action<in T1, in T2>(T1 arg1, T2 arg2);

    public delegate void Action<in T1, in T2, in T3>(T1 arg1, T2 arg2, T3 arg3);

    public delegate void Action<in T1, in T2, in T3, in T4>(T1 arg1, T2 arg2, T3 arg3, T4 arg4);
}
