/*
 * Shows a gas lift task's summary file or output file as text. The constructor chooses which file
 * from the summary flag, then finds the named binary item in the task's design result and reads
 * its stream line by line into OutputText. When there is no result, no matching item or no text,
 * OutputText is left as it was.
 */
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Results.Controls;
using System.IO;
using System.Linq;
using System.Text;

namespace Velroren.Production.Engineering.Results.Gaslift
{
    public class GasliftResultsOutputFileViewModel : ResultsOutputViewModel
    {
        private readonly bool isSummary;
        
        public GasliftResultsOutputFileViewModel(TaskExecution task, bool summary)
        {
            // This must be set before AssignOutputStream, which uses it to choose the result item
            // name.
            isSummary = summary;
            AssignOutputStream(task);
        }

        public override string Title => isSummary ? CoreStrings.Header_TaskSummaryFileResults : CoreStrings.Header_TaskOutputFileResults;

        private void AssignOutputStream(TaskExecution taskExecution)
        {
            var result = GLDesignResultsProvider.GetGasliftDesignResult(taskExecution);
            if (result == null)
            {
                return;
            }
            string name = isSummary ? "SummaryResultFile" : "OutputResultFile";
            // Only the first item with a matching name is cast. If that item is not a
            // BinaryDataItem, nothing is loaded.
            BinaryDataItem dataItem = (from r in result.ResultItems where r.Name == name select r).FirstOrDefault() as BinaryDataItem;

            if (dataItem == null)
            {
                return;
            }
            StringBuilder sb = new StringBuilder();
            // Disposing the reader also closes BulkData. Rebuilding with AppendLine turns every
            // line break into Environment.NewLine and adds one at the end.
            using (StreamReader reader = new StreamReader(dataItem.BulkData))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    sb.AppendLine(line);
                }
            }
            string text = sb.ToString();
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            OutputText = text;
        }
    }
}
