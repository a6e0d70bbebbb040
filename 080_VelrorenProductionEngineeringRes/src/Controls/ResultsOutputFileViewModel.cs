/*
 * Shows a task's output-file text. The constructor registers the result stream as content and
 * hooks the shared appending handler to its OutputFilesAdded event, so each later batch of output
 * files is appended to OutputText.
 */
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.Results.Controls
{
    public class ResultsOutputFileViewModel : ResultsOutputViewModel
    {
        public ResultsOutputFileViewModel(IFileResultSource resultSource)
        {
            // With no source, nothing is registered or hooked, and OutputText stays null.
            if (resultSource == null) return;
            using (resultSource.GetStream(out OperationResultStream outputFileStream))
            {
                RegisterContent(outputFileStream);
                outputFileStream.OutputFilesAdded += ResultStream_FilesAdded;
            }
        }

        public override string Title
        {
            get { return CoreStrings.Header_TaskOutputFileResults; }
        }
    }
}
