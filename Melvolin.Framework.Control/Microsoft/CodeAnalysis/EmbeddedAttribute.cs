/*
 * Declares a marker attribute, usable once per type and not inherited by derived types.
 */
using System;

namespace Microsoft.CodeAnalysis {

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Delegate | AttributeTargets.Enum | AttributeTargets.Interface, AllowMultiple = false, Inherited = false)]
    internal sealed class EmbeddedAttribute : Attribute {
    }
}
