/*
 * Base class for the output-file and summary-file text view models. Subclasses attach
 * ResultStream_FilesAdded to a stream event, and each raised event appends text to OutputText,
 * whose setter notifies bound views.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Results.Controls
{
    public abstract class ResultsOutputViewModel : ViewModel
    {
        private string outputText;

        protected virtual void ResultStream_FilesAdded(object sender, FilesAddedEventArgs e)
        {
            // Only the first file of each batch is read, and First throws if the batch is empty. A
            // null OutputText concatenates as empty text.
            OutputText += e.Files.First().Data.DeserializeTextStream();
        }

        public string OutputText
        {
            get { return outputText; }
            protected set
            {
                outputText = value;
                OnPropertyChanged("OutputText");
            }
        }
    }
}
