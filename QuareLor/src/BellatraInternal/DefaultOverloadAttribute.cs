using System;

namespace QuareLor.BellatraInternal
{
    /// <summary>
    /// Marks the overload that is taken when several overloads have the same number of parameters.
    /// Metadata only.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
    internal sealed class DefaultOverloadAttribute : Attribute
    {
    }
}
