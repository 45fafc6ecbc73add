using System;
using System.Reflection;

// Windows Forms under Mono is not thread-safe: the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Reaches a demo form's private fields and handlers, as its designer code wires them.
/// </summary>
static class Demo
{
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    public static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, Any).GetValue(owner);
    }

    public static object Call(object owner, string name, params object[] args)
    {
        foreach (MethodInfo method in owner.GetType().GetMethods(Any))
        {
            ParameterInfo[] ps = method.GetParameters();
            if (method.Name != name || ps.Length != args.Length)
                continue;
            bool fits = true;
            for (int i = 0; i < ps.Length; i++)
                fits &= args[i] == null || ps[i].ParameterType.IsInstanceOfType(args[i]);
            if (fits)
                return method.Invoke(owner, args);
        }
        throw new MissingMethodException(name);
    }
}
