// Written for this build: the first commit's scatter chart view (107) prints through this class of
// the chart common library but no part holds it. Only the members that it calls.
using System.Windows;

namespace Velroren.Production.Ofm.Charts.Common.Printing
{
    /// <summary>
    /// Prints a view as it is seen, not as it is edited: edit mode (with its editor panel) is left
    /// while printing and put back after.
    /// </summary>
    public class ViewModePrintHelper
    {
        private readonly UIElement view;
        private readonly ISupportsEditMode editable;
        private bool wasInEditMode;

        public ViewModePrintHelper(UIElement view, ISupportsEditMode editable)
        {
            this.view = view;
            this.editable = editable;
        }

        public void PrepareForPrinting()
        {
            if (editable == null)
            {
                return;
            }

            wasInEditMode = editable.IsInEditMode;
            if (wasInEditMode)
            {
                editable.IsInEditMode = false;
                view?.UpdateLayout();
            }
        }

        public void CleanupAfterPrinting()
        {
            if (editable != null && wasInEditMode)
            {
                editable.IsInEditMode = true;
                view?.UpdateLayout();
            }
        }
    }
}
