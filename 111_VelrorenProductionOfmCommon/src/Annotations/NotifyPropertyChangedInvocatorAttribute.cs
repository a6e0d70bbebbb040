// Written for this build: the first commit uses this attribute of the Ofm common assembly but no
// part holds it. It marks the method that raises PropertyChanged, for code analysis; it does
// nothing at run time.
using System;

namespace Velroren.Production.Ofm.Common.Annotations
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
    }
}
