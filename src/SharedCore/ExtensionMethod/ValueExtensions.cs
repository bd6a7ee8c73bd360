/*
 * Negated Contains over a params list: 3.IsNotOneOf(1, 2) is true, and an empty list always gives
 * true.
 */
using System.Linq;

namespace PartnerIntegration.SharedCore.ExtensionMethod
{
    public static class ValueExtensions
    {
        public static bool IsNotOneOf<T>(this T value, params T[] values)
        {
            return !values.Contains(value);
        }
    }
}
