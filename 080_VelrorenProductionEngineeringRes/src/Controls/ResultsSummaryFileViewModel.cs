/*
 * Shows a task's summary-file text. The constructor registers the result stream as content and
 * hooks the shared appending handler to its SummaryFilesAdded event, so each later batch of
 * summary files is appended to OutputText.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Results.Controls
{
    public class ResultsSummaryFileViewModel : ResultsOutputViewModel
    {
        public ResultsSummaryFileViewModel(IFileResultSource resultSource)
        {
            // With no source, nothing is registered or hooked, and OutputText stays null.
            if (resultSource == null) return;
            using (resultSource.GetStream(out OperationResultStream outputFileStream))
            {
                RegisterContent(outputFileStream);
                outputFileStream.SummaryFilesAdded += ResultStream_FilesAdded;
            }
        }

        public override string Title
        {
            get { return CoreStrings.Header_TaskSummaryFileResults; }
        }
    }
}
