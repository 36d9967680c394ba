// Stand-ins for the Boo runtime (Boo.Lang.Runtime.RuntimeServices) and the UnityScript runtime
// (UnityScript.Lang) that the converted scripts call: late-bound calls, fields read and set by
// name, and operators on boxed numbers, done by reflection. Not the real runtimes.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        internal static object Call(object target, string name, object[] args)
        {
            var type = target as Type ?? target.GetType();
            var flags = (target is Type ? BindingFlags.Static : BindingFlags.Instance) | BindingFlags.Public | BindingFlags.FlattenHierarchy;
            // The first overload that fits, in reflection order, is called; Boo's runtime picks
            // the best-matching overload instead.
            foreach (var m in type.GetMethods(flags).Where(m => m.Name == name))
            {
                var ps = m.GetParameters();
                if (ps.Length != args.Length || ps.Where((p, i) => !Fits(args[i], p.ParameterType)).Any()) continue;
                var values = args.Select((a, i) => Host.Convert(a, ps[i].ParameterType)).ToArray();
                return m.Invoke(target is Type ? null : target, BindingFlags.DoNotWrapExceptions, null, values, null);
            }
            throw new MissingMethodException(type.Name, name);
        }

        static bool Fits(object a, Type t) =>
            a == null ? !t.IsValueType : t.IsInstanceOfType(a) || a is IConvertible && !(a is string) && t.IsPrimitive;

        /// <summary>A public field or property, as the runtime sees it.</summary>
        internal static object Member(object target, string name, bool set, object value = null)
        {
            var t = target.GetType();
            if (t.GetField(name, BindingFlags.Instance | BindingFlags.Public) is FieldInfo f)
            {
                if (!set) return f.GetValue(target);
                f.SetValue(target, Host.Convert(value, f.FieldType));
                return null;
            }
            if (t.GetProperty(name, BindingFlags.Instance | BindingFlags.Public) is PropertyInfo p)
            {
                if (!set) return p.GetValue(target);
                p.SetValue(target, Host.Convert(value, p.PropertyType));
                return null;
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }

        public static object Invoke(object target, string name, object[] args) => Call(target, name, args);
        public static void SetProperty(object target, string name, object value) => Member(target, name, true, value);

        public static bool ToBool(object value) => value switch
        {
            null => false,
            bool b => b,
            UnityEngine.Object o => o,
            string s => s.Length > 0,
            IConvertible c => c.ToDouble(CultureInfo.InvariantCulture) != 0,
            _ => true,
        };

        internal static string Text(object v) => v is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : v?.ToString() ?? "";

        /// <summary>Operators on boxed numbers (int with int stays int), and + with a string concatenates.</summary>
        public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
        {
            if (operatorName == "op_Addition" && (lhs is string || rhs is string)) return Text(lhs) + Text(rhs);
            double a = Convert.ToDouble(lhs, CultureInfo.InvariantCulture), b = Convert.ToDouble(rhs, CultureInfo.InvariantCulture);
            bool ints = lhs is int && rhs is int;
            double r;
            switch (operatorName)
            {
                case "op_LessThan": return a < b;
                case "op_GreaterThan": return a > b;
                case "op_Addition": r = a + b; break;
                case "op_Subtraction": r = a - b; break;
                case "op_Multiply": r = a * b; break;
                case "op_Division": r = ints ? (int)a / (int)b : a / b; break;
                // Only these six operators work here and any other name throws, while the Boo
                // runtime also handles further operators on boxed values, such as op_Modulus.
                default: throw new NotSupportedException(operatorName);
            }
            return ints ? (object)(int)r : (float)r;
        }

        public static float UnboxSingle(object value) => Convert.ToSingle(value, CultureInfo.InvariantCulture);
        public static int UnboxInt32(object value) => Convert.ToInt32(value, CultureInfo.InvariantCulture);
        public static object Coerce(object value, Type toType) => Host.Convert(value, toType);

        public static string op_Addition(string lhs, string rhs) => lhs + rhs;
        public static string op_Addition(string lhs, int rhs) => lhs + Text(rhs);
        public static string op_Addition(string lhs, float rhs) => lhs + Text(rhs);
        public static string op_Addition(float lhs, string rhs) => Text(lhs) + rhs;

        public static bool EqualityOperator(object lhs, object rhs) =>
            lhs == null || rhs == null ? lhs == rhs
            : lhs is IConvertible && rhs is IConvertible && !(lhs is string) && !(rhs is string)
                ? Convert.ToDouble(lhs, CultureInfo.InvariantCulture) == Convert.ToDouble(rhs, CultureInfo.InvariantCulture)
                : lhs.Equals(rhs);
    }
}

namespace UnityScript.Lang
{
    using Boo.Lang.Runtime;

    public static class UnityRuntimeServices
    {
        /// <summary>An instance method, or a static one when the target is a Type (e.g. GUI.Box).</summary>
        public static object Invoke(object target, string name, object[] args, Type scriptBaseType) => RuntimeServices.Call(target, name, args);
        public static object GetProperty(object target, string name) => RuntimeServices.Member(target, name, false);
        /// <summary>A Transform yields its children.</summary>
        public static IEnumerator GetEnumerator(object obj) => ((IEnumerable)obj).Cast<object>().ToList().GetEnumerator();
        public static void Update(IEnumerator e, object newValue) { }
    }

    public static class Extensions
    {
        public static int get_length(System.Array a) => a.Length;
    }

    public static class UnityBuiltins
    {
        public static float parseFloat(string value) =>
            float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : float.NaN;
    }

    public class Array : ArrayList
    {
        public int length => Count;
        public object Shift()
        {
            var first = this[0];
            RemoveAt(0);
            return first;
        }
    }
}

namespace Boo { }
namespace Boo.Lang { }
