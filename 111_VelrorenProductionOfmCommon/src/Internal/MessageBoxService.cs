// Written for this build: the first commit's service factory (112) registers this message box
// service of the Ofm common assembly for the analyses, but no part holds it. The members of
// IMessageBox, which its callers use.
using System.Windows;
using Velroren.Production.Ofm.Common.Interfaces;

namespace Velroren.Production.Ofm.Common.Internal
{
    /// <summary>
    /// Shows the analyses' messages in message boxes. Each message and title is kept; while
    /// ShowMessageDialog is off nothing is shown, and a warning gets no answer (None).
    /// </summary>
    public class MessageBoxService : IMessageBox
    {
        public bool ShowMessageDialog { get; set; }

        public string Message { get; private set; }

        public string Title { get; private set; }

        public void ShowInfoDialog(string message, string title)
        {
            Show(message, title, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public void ShowErrorDialog(string message, string title)
        {
            Show(message, title, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        public MessageBoxResult ShowWarningDialog(string message, string title)
        {
            return Show(message, title, MessageBoxButton.OKCancel, MessageBoxImage.Warning);
        }

        public MessageBoxResult ShowWarningDialogYesNo(string message, string title)
        {
            return Show(message, title, MessageBoxButton.YesNo, MessageBoxImage.Warning);
        }

        private MessageBoxResult Show(string message, string title, MessageBoxButton buttons, MessageBoxImage image)
        {
            Message = message;
            Title = title;
            return ShowMessageDialog ? MessageBox.Show(message, title, buttons, image) : MessageBoxResult.None;
        }
    }
}
