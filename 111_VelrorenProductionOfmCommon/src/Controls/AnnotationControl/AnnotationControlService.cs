// Written for this build: the first commit's service factory (112) registers this service of the
// Ofm common assembly and closes its dialog when a workspace closes, and the host's commands
// (013's Module1) open and close the dialog and pass on the current entity, but no part holds it.
// Only the members that its callers use; the dialog's view, absent too, is a plain list of the
// annotations with the view model's commands.
using System;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Interop;

namespace Velroren.Production.Ofm.Common.Controls.AnnotationControl
{
    /// <summary>
    /// The annotation dialog: the annotations of the current entity (AnnotationControlViewModel),
    /// added, deleted and saved in the workspace.
    /// </summary>
    public class AnnotationControlService
    {
        private OfmToolWindow window;

        private AnnotationControlViewModel viewModel;

        public bool IsActivated => window != null;

        /// <summary>
        /// Opens the dialog, owned by the given host window (none for a zero handle).
        /// </summary>
        public void OpenAnnotationDialog(IntPtr ownerHandle)
        {
            if (IsActivated)
            {
                return;
            }

            viewModel = new AnnotationControlViewModel();
            var commands = new StackPanel { Orientation = Orientation.Horizontal };
            commands.Children.Add(new Button { Content = "Add", Command = viewModel.AddEntitiesCommand });
            commands.Children.Add(new Button { Content = "Delete", Command = viewModel.DeleteAnnotationsCommand });
            commands.Children.Add(new Button { Content = "Save selected", Command = viewModel.SaveSelectedAnnotationsCommand });
            commands.Children.Add(new Button { Content = "Save all", Command = viewModel.SaveAllAnnotationsCommand });
            var annotations = new DataGrid();
            annotations.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(AnnotationControlViewModel.AnnotationViewModels)));
            var content = new DockPanel();
            DockPanel.SetDock(commands, System.Windows.Controls.Dock.Top);
            content.Children.Add(commands);
            content.Children.Add(annotations);
            window = new OfmToolWindow { Title = "Annotations", Content = content, DataContext = viewModel };
            new WindowInteropHelper(window).Owner = ownerHandle;
            window.Closed += (sender, e) => OnWindowClosed();
            window.Show();
        }

        public void CloseAnnotationDialog()
        {
            window?.Close();
        }

        public void HandleCurrentEntityChanged()
        {
            viewModel?.HandleCurrentEntityChanged();
        }

        private void OnWindowClosed()
        {
            window = null;
            viewModel.Dispose();
            viewModel = null;
        }
    }
}
