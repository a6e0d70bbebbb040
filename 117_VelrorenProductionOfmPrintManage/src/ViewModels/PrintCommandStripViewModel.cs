using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.PrintManager.Controllers;
using System;
using System.Windows.Input;

namespace Velroren.Production.Ofm.PrintManager.ViewModels
{
    /// <summary>
    /// CommandStrip view model
    /// </summary>
    public class PrintCommandStripViewModel : CommandStrip
    {
        public PrintCommandStripViewModel(PrintManagerViewModel printManagerViewModel)
        {
            // The delete command delegates to the print manager, so a null manager is rejected
            // here rather than failing the first time the command runs.
            if (printManagerViewModel == null) throw new ArgumentNullException();

            this.PrintManager = printManagerViewModel;
            DeleteSelectedDockControlCommand = new RelayCommand(x => PrintManager.RemoveSelectedDockControl(x), x => PrintManager.CanRemoveSelectedDockControl(x));
        }

        public ICommand DeleteSelectedDockControlCommand { get; }

        /// <summary>
        /// The strip is always enabled. The delete command carries its own CanExecute check.
        /// </summary>
        public override bool IsEnabled
        {
            get { return true; }
        }

        /// <summary>
        /// Gets or sets the print manager.
        /// </summary>
        /// <value>The print manager.</value>
        public PrintManagerViewModel PrintManager
        {
            get { return this.printManagerBackingField; }
            set
            {
                this.printManagerBackingField = value;
                this.OnPropertyChanged(nameof(this.PrintManager));
            }
        }

        PrintManagerViewModel printManagerBackingField;

        // Unique ID for the command bar, to avoid multiple toolbars with the same state
        public int HashCode { get { return this.PrintManager?.GetHashCode() ?? this.GetHashCode(); } }
    }
}
