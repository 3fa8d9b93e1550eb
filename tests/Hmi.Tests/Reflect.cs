using System;
using System.Reflection;

namespace Hmi.Tests
{
    // the forms' own private handlers and fields, as the user's clicks reach them
    static class Reflect
    {
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        public static object Field(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Declared);
                if (f != null) return f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        public static object Call(object o, string name, params object[] args)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(Declared))
                    if (m.Name == name && m.GetParameters().Length == args.Length) return m.Invoke(o, args);
            throw new MissingMethodException(name);
        }
    }
}
