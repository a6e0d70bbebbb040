/*
 * Shows info, error and warning dialogs; only the two warning forms return a WPF MessageBoxResult.
 * A settable ShowMessageDialog switch sits beside read-only Message and Title strings.
 */
#region

using System.Windows;

#endregion

namespace Velroren.Production.Ofm.Common.Interfaces
{
    public interface IMessageBox
    {
        void ShowInfoDialog(string message, string title);
        void ShowErrorDialog(string message, string title);
        MessageBoxResult ShowWarningDialog(string message, string title);
        MessageBoxResult ShowWarningDialogYesNo(string message, string title);

        bool ShowMessageDialog { get; set; }

        string Message { get; }

        string Title { get; }
    }
}
