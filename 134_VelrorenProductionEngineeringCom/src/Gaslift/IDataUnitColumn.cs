using System.Collections.Generic;

namespace Velroren.Production.Engineering.CommonInterfaces
{
    /// <summary>One column of a gas-lift design export table: its header, unit and values.</summary>
    public interface IDataUnitColumn
    {
        string Name { get; }

        string Header { get; }

        string Unit { get; }

        IEnumerable<object> Data { get; }
    }
}
