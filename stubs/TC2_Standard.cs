// Stand-in for what the translated code takes from outside: the IEC 61131-3 to C# translator's
// runtime types (__Types) and the TwinCAT 2 Standard library's R_TRIG.
using System.Reflection;

namespace IEC.TC2_Standard.Types;

public static class __Types {
    public enum FieldType { Variable, Instance, Constant }

    [AttributeUsage(AttributeTargets.Field)]
    public class __FieldAttribute : Attribute {
        public readonly FieldType Type;
        public readonly object Value;
        public __FieldAttribute(FieldType type, object value, int arg3, int arg4, bool arg5) {
            Type = type;
            Value = value;
        }
    }

    // Loads translated code as the PLC runtime does: every Constant static field of T's assembly gets
    // its attribute's value, and the new T has each Instance field filled by a new, loaded instance.
    public static T __Load<T>() {
        foreach (Type type in typeof(T).Assembly.GetTypes())
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
                if (field.GetCustomAttribute<__FieldAttribute>() is { Type: FieldType.Constant } attribute)
                    field.SetValue(null, Convert.ChangeType(attribute.Value, field.FieldType));
        return (T)__New(typeof(T));
    }

    static object __New(Type type) {
        object instance = Activator.CreateInstance(type);
        foreach (FieldInfo field in type.GetFields())
            if (field.GetCustomAttribute<__FieldAttribute>()?.Type == FieldType.Instance)
                field.SetValue(instance, __New(field.FieldType));
        return instance;
    }
}

public class R_TRIG {
    public bool CLK;
    public bool Q;
    public bool M;
    public void __coldstart() {
        CLK = false;
        Q = false;
        M = false;
    }
    public void __R_TRIG() {
        Q = CLK & !M;
        M = CLK;
    }
}
