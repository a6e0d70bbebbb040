// Written for this build: the first commit marks the chart models' properties with this attribute
// of the Ofm common assembly but no part holds it. It records the property's default value and
// whether it raises PropertyChanged; nothing in the repo reads it.
using System;

namespace Velroren.Production.Ofm.Common.Testing.Attributes
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class DefaultSetupAttribute : Attribute
    {
        public object Default { get; set; }

        public bool HasPropertyChanged { get; set; }
    }
}
