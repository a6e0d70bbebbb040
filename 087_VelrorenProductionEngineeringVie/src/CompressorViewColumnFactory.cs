/*
 * Builds data grid columns for the compressor view by looking up the item's string form in a fixed
 * map of four column builders. Each builder returns a new unit-aware column with its header,
 * binding path and unit measurement name set together. An item whose text matches no key gets null
 * instead of a column.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Grid;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Views
{
  public class CompressorViewColumnFactory : DataGridColumnFactory
  {
    /// <summary>
    /// Keys are matched against item.ToString() in Generate, and each key is also the binding path
    /// of its column, e.g. "Power". A fresh column is built on every call.
    /// </summary>
    private static readonly Dictionary<string, Func<DataGridColumn>> ColumnFactoryMap =
      new Dictionary<string, Func<DataGridColumn>>
      {
        { "Flowrate", FlowrateColumnFactory },
        { "SuctionPressure", SuctionPressureFactory },
        { "Efficiency", EfficiencyFactory },
        { "Power", PowerFactory }
      };

    private static DataGridColumn FlowrateColumnFactory()
    {
      return new CustomDataGridUnitColumn
      {
        Header = CoreStrings.Flowrate,
        Binding = new System.Windows.Data.Binding("Flowrate"),
        UnitMeasurement = "Gas_Flowrate",
      };
    }

    private static DataGridColumn SuctionPressureFactory()
    {
      return new CustomDataGridUnitColumn
      {
        Header = CoreStrings.SuctionPressure,
        Binding = new System.Windows.Data.Binding("SuctionPressure"),
        UnitMeasurement = "Pressure",
      };
    }

    private static DataGridColumn EfficiencyFactory()
    {
      return new CustomDataGridUnitColumn
      {
        Header = CoreStrings.Efficiency,
        Binding = new System.Windows.Data.Binding("Efficiency"),
        UnitMeasurement = "Efficiency",
      };
    }

    private static DataGridColumn PowerFactory()
    {
      return new CustomDataGridUnitColumn
      {
        Header = CoreStrings.Power,
        Binding = new System.Windows.Data.Binding("Power"),
        UnitMeasurement = "Power",
      };
    }

    public override DataGridColumn Generate(object item, DependencyObject container)
    {
      Func<DataGridColumn> func;
      // item.ToString() throws NullReferenceException if item is null.
      if (!ColumnFactoryMap.TryGetValue(item.ToString(), out func))
      {
        return null;
      }

      return func.Invoke();
    }
  }
}
