/*
 * Shows the well calibration summary output as plain text: whenever the base view model reports
 * new result files, each file's data is decoded to text and the pieces are joined into OutputText.
 */
using System.Text;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Results.Controls;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Results.ModelCalibration.WellCalibration
{
    public class WellCalibrationResultsSummaryFileViewModel : ResultsSummaryFileViewModel
    {
        public WellCalibrationResultsSummaryFileViewModel(IFileResultSource resultSource) : base(resultSource)
        {
        }

        /// <summary>
        /// Each call replaces OutputText with only the files in this event, one line break after
        /// each file, so text from earlier events is not kept.
        /// </summary>
        protected override void ResultStream_FilesAdded(object sender, FilesAddedEventArgs e)
        {
            var builder = new StringBuilder();
            foreach (var resultFile in e.Files)
            {
                var line = Utilities.DeserializeTextStream(resultFile.Data);
                builder.AppendLine(line);
            }

            OutputText = builder.ToString();
        }
    }
}
