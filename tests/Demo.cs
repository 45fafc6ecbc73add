using System.Reflection;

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
        return owner.GetType().GetMethod(name, Any).Invoke(owner, args);
    }
}
