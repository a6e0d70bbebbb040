/*
 * Pairs a Version with its IVersionAction steps, with an Execute method taking an ISqlEngine.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Impl
{
    internal interface IVersionUpdateAction
    {
        IEnumerable<IVersionAction> Actions { get; }

        Version Version { get; }

        void Execute(ISqlEngine sqlEngine);
    }
}
