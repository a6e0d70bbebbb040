using System.Windows.Threading;
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Exposes the update of controls (controls and rules)
    /// </summary>
    public interface IWellEditorValidationUpdate
    {
        /// <summary>
        /// Called after validation has been performed to update controls based on validation results.
        /// </summary>
        void ValidateControls();

        /// <summary>
        /// The editor label used in the modest view with rule validation
        /// </summary>
        string HeaderLabel { get; }
    }
}
