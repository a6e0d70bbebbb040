/*
 * Defines a repeatable, non-inherited attribute for any target that records one settable Type.
 */
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals
{
    [System.AttributeUsage(System.AttributeTargets.All, Inherited = false, AllowMultiple = true)]
    sealed class HmiResourceAssemblyBuildTimeAttribute : Attribute
    {
        public Type DataType { get; set; }
    }
}
