// Stand-in for Boo.Lang.Runtime.RuntimeServices, the dynamic helpers that UnityScript's compiler
// calls, from a runtime that NuGet does not serve. It holds only the three that CreateFirstBorder calls.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>Equal when both are null or the left one's Equals says so.</summary>
        public static bool EqualityOperator(object lhs, object rhs) => Equals(lhs, rhs);

        /// <summary>Converts a value to the type; null and values already of that type pass as they are.</summary>
        public static object Coerce(object value, Type toType) =>
            value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);

        /// <summary>null, false and the empty string test false; any other value tests true.</summary>
        public static bool ToBool(object value) => value switch
        {
            null => false,
            bool b => b,
            string s => s.Length > 0,
            _ => true
        };
    }
}
