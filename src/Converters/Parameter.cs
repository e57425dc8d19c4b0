/*
 * Provides one shared named marker object, matched by reference, for use as a parameter value.
 */
using valmebex.Core;
using JetBrains.Annotations;

namespace valmebex.Converters
{
    [PublicAPI]
    public static class Parameter
    {
        public static readonly object Invert = new NamedObject("Invert", typeof(Parameter));
    }
}
