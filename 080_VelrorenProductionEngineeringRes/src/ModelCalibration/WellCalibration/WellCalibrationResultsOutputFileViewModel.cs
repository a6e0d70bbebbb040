/*
 * Shows the text of result files: when the result stream reports added files, each file's data is
 * deserialized to text and the texts are joined line by line into OutputText.
 */
using System.Text;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Results.Controls;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Results.ModelCalibration.WellCalibration;

public class WellCalibrationResultsOutputFileViewModel : ResultsOutputFileViewModel
{
    public WellCalibrationResultsOutputFileViewModel(IFileResultSource resultSource)
        : base(resultSource)
    {
    }

    protected override void ResultStream_FilesAdded(object sender, FilesAddedEventArgs e)
    {
        var stringBuilder = new StringBuilder();
        foreach (var resultFile in e.Files)
        {
            var textStream = resultFile.Data;
            var text = Utilities.DeserializeTextStream(textStream);
            stringBuilder.AppendLine(text);
        }

        // OutputText is replaced with only this event's files rather than appended to earlier
        // text.
        OutputText = stringBuilder.ToString();
    }
}
