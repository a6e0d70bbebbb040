/*
 * A login dialog that collects a user name and password through two-way bindable properties and
 * reports the choice through DialogResult; a caller reads the credentials after ShowDialog
 * returns.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Velroren.Production.Ofm.Charts.Common.Cloud
{
    /// <summary>
    /// Interaction logic for LogonDialog.xaml
    /// </summary>
    public sealed partial class LogonDialog : INotifyPropertyChanged
    {
        private string userNameBackingField;
        private string userPasswordBackingField;

        public LogonDialog()
        {
            InitializeComponent();
            // The dialog is its own binding source, so its fields bind to UserName and
            // UserPassword.
            DataContext = this;
        }

        public string UserName
        {
            get
            {
                return userNameBackingField;
            }
            set
            {
                userNameBackingField = value;
                OnPropertyChanged("UserName");
            }
        }

        public string UserPassword
        {
            get
            {
                return userPasswordBackingField;
            }
            set
            {
                userPasswordBackingField = value;
                OnPropertyChanged("UserPassword");
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel blanks both credentials before closing, so a caller reading them after a
            // false result gets empty strings.
            UserName = string.Empty;
            UserPassword = string.Empty;
            DialogResult = false;
        }

        private void btnLogin_Click(object sender, RoutedEventArgs e)
        {
            // Login leaves the typed values as they are; setting DialogResult closes the dialog.
            DialogResult = true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            // The handler is copied first so a subscriber removed between the check and the call
            // cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
