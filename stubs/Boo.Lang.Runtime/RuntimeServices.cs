// Stand-in for Boo's Boo.Lang.Runtime.RuntimeServices: the equality that converted scripts call.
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

        static bool IsNumber(object value)
        {
            return value is int || value is long || value is float || value is double || value is decimal || value is short || value is byte;
        }
    }
}
