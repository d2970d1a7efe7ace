// Stand-in for Boo's Boo.Lang.Runtime.RuntimeServices: the equality, coercion and addition that converted scripts call.
using System;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>
        /// Boo's ==: null equals null (and whatever says it equals null), numbers compare by value.
        /// </summary>
        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (ReferenceEquals(lhs, rhs))
                return true;
            if (lhs == null)
                return rhs.Equals(null);
            if (rhs == null)
                return lhs.Equals(null);
            if (IsNumber(lhs) && IsNumber(rhs))
                return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
            return lhs.Equals(rhs);
        }

        public static object Coerce(object value, Type toType)
        {
            if (value == null || toType.IsInstanceOfType(value))
                return value;
            return Convert.ChangeType(value, toType);
        }

        public static string op_Addition(string lhs, object rhs)
        {
            return lhs + rhs;
        }

        static bool IsNumber(object value)
        {
            return value is int || value is long || value is float || value is double || value is decimal || value is short || value is byte;
        }
    }
}
