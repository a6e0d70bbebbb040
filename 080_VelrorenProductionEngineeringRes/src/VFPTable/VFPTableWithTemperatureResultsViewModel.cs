using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Results.VFPTable
{
    /// <summary>
    /// VFP Table With Temperature Results View model.
    /// </summary>
    public class VFPTableWithTemperatureResultsViewModel : ViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VFPTableWithTemperatureResultsViewModel"/> class.
        /// </summary>
        /// <param name="resultSource">The result source.</param>
        public VFPTableWithTemperatureResultsViewModel(VFPResult resultSource)
        {
            VFPResultStream results;

            // Same pattern as the table without temperature, but it listens only for temperature
            // table files.
            using (resultSource.GetStream(out results))
            {
                this.RegisterContent<VFPResultStream>(results);

                results.VFPTemperatureTablesAdded += this.ResultStream_VFPTemperatureTablesAdded;
            }
        }

        private void ResultStream_VFPTemperatureTablesAdded(object sender, FilesAddedEventArgs e)
        {
            // The last file in the batch wins, and the change notice is raised even if no file
            // arrived.
            foreach (ResultFile file in e.Files)
            {
                this.VFPTableIncludeTemperatureFileString = Utilities.DeserializeTextStream(file.Data);
            }

            this.OnPropertyChanged("VFPTableIncludeTemperatureFileString");
        }

        /// <summary>
        /// Gets the VFP table file string including temperature.
        /// </summary>
        /// <value>The VFP table file string including temperature.</value>
        public string VFPTableIncludeTemperatureFileString { get; private set; }

        /// <summary>
        /// Gets the display title associated with this view model.
        /// </summary>
        public override string Title
        {
            get { return CoreStrings.TabItem_VFPTableIncludeTemperature; }
        }
    }
}
