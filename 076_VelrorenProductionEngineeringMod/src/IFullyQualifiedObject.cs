/*
 * An enumerable chain of objects with a Root, a Final item and their Types. Append returns an
 * IFullyQualifiedObject rather than void.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IFullyQualifiedObject : IEnumerable<object>
    {
        System.Type[] Types { get; }

        object Root { get; }

        object Final { get; }

        IFullyQualifiedObject Append(object obj);
    }
}
