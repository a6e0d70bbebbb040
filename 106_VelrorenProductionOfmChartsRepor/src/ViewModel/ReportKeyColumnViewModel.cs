/*
 * Shows a key column in the report grid. It takes its name from the model column and has no
 * variable name. Its Key adds the "RKVM" prefix to the name, so "Well" gives "RKVMWell".
 */
using Velroren.Production.Ofm.Charts.Report.Model;
using Infragistics.Windows.DataPresenter;
using Velroren.Production.Ofm.Charts.Common.Models;

namespace Velroren.Production.Ofm.Charts.Report.ViewModel
{
    public class ReportKeyColumnViewModel : GridColumnBaseViewModel
    {
        public ReportKeyColumnViewModel(OfmGridColumnBase keyColumn) : base(keyColumn)
        {
            Name = keyColumn.Name;
            VariableName = null;
        }

        public override string Name { get; }
        public override string VariableName { get; }

        public override string Key
        {
            get { return "RKVM" + Name; }
        }
    }
}
