/*
 * Holds one spot report row: a label, a unit and a value that is either a number or regime text.
 */
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.Results.AuxiliaryResults.SpotReport
{
    public class SpotReportVariableViewModel : ViewModel
    {
        public string Measurement
        {
            get; set;
        }

        public object Value
        {
            get; set;
        }

        public string Label
        {
            get; set;
        }

        public override string Title
        {
            get;
        }
    }
}
