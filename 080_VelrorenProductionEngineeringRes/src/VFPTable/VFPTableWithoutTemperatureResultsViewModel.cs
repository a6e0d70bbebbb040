using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Results.VFPTable
{
    /// <summary>
    /// VFP Table Without Temperature Results View model.
    /// </summary>
    public class VFPTableWithoutTemperatureResultsViewModel : ViewModel
    {
        private VFPResult resultSource;

        /// <summary>
        /// Initializes a new instance of the <see cref="VFPTableWithoutTemperatureResultsViewModel"/> class.
        /// </summary>
        /// <param name="resultSource">The result source.</param>
        public VFPTableWithoutTemperatureResultsViewModel(VFPResult resultSource)
        {
            this.resultSource = resultSource;
            VFPResultStream results;

            // The stream is used only inside this block, so the handler is attached while it is
            // held.
            using (this.resultSource.GetStream(out results))
            {
                this.RegisterContent<VFPResultStream>(results);

                results.VFPTablesAdded += this.ResultStream_VFPTablesAdded;
            }
        }

        private void ResultStream_VFPTablesAdded(object sender, FilesAddedEventArgs e)
        {
            // Only the last file in the batch is kept; each one overwrites the previous text.
            foreach (ResultFile file in e.Files)
            {
                this.VFPTableFileString = Utilities.DeserializeTextStream(file.Data);
            }

            // Raised once after the loop, even when the batch is empty, so the view rereads the
            // current text.
            this.OnPropertyChanged("VFPTableFileString");
        }

        /// <summary>
        /// Gets a value indicating whether this instance is loading.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is loading; otherwise, <c>false</c>.
        /// </value>
        public bool IsLoading
        {
            get
            {
                // Reports not loading when there is no result source.
                return this.resultSource != null && this.resultSource.IsLoading;
            }
        }

        /// <summary>
        /// Gets the VFP table file string.
        /// </summary>
        /// <value>The VFP table file string.</value>
        public string VFPTableFileString { get; private set; }

        /// <summary>
        /// Gets the display title associated with this view model.
        /// </summary>
        public override string Title
        {
            get { return CoreStrings.VFPTable_BHP; }
        }
    }
}
