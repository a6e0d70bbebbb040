/*
 * Contract for a versioned step run on an ISqlEngine, exposing its Action delegates.
 */
using System.Collections.Generic;
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain.Impl
{
    internal interface IVersionAction
    {
        void Execute(ISqlEngine sqlEngine, Version version);

        IEnumerable<Action> Actions { get; }
    }
}
