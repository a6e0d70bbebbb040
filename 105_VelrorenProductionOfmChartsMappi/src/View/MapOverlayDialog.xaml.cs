/*
 * Edits the settings of a WMS map server through a dialog whose data context is a MapServer,
 * either created from a name or passed in by the caller. Test sends a GetCapabilities request with
 * the server's credentials and reports the outcome in message boxes. OK checks that a display name
 * and a URL are present before closing with a true result. The password is copied from the
 * PasswordBox into the server through its change handler.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Velroren.Production.Ofm.Common.Annotations;
using Velroren.Production.Ofm.Charts.Mapping.Wms;
using static Velroren.Production.Ofm.Common.OfmServices;

namespace Velroren.Production.Ofm.Charts.Mapping.View
{
    /// <summary>
    /// Interaction logic for MapOverlayDialog.xaml
    /// </summary>
    public partial class MapOverlayDialog : INotifyPropertyChanged
    {
        public MapOverlayDialog(string name)
        {
            InitializeComponent();
            Server = new MapServer(name);
            this.DataContext = Server;
        }

        public MapOverlayDialog(MapServer server)
        {
            InitializeComponent();
            // The passed instance itself becomes the data context, not a copy.
            Server = server;
            this.DataContext = Server;
        }

        public MapServer Server { get; }

        private async void TestButton_OnClick(object sender, RoutedEventArgs e)
        {
            HttpResponseMessage response;
            try
            {
                // A malformed or relative BaseUrl makes the Uri constructor throw, which the catch
                // below reports as a bad URL.
                response = await WmsExtensions.SendRequestAsyncWithAuthentication(new Uri(Server.BaseUrl), "request=GetCapabilities&service=WMS&version=1.1.1", Server);
                // Only 200 counts as success; any other status, including other 2xx codes, is
                // reported with its status.
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    MessageBoxService.ShowErrorDialog("Unable to connect to WMS server: " + response.StatusCode, "Test Status");
                    e.Handled = true;
                    return;
                }
            }
            catch (Exception)
            {
                MessageBoxService.ShowErrorDialog("Unable to connect to WMS server Url, check that you have a correct url address", "Test Status");
                e.Handled = true;
                return;
            }
            try
            {
                // The body is read only to confirm it downloads; its text is never parsed or
                // checked.
                var xmlstring = await response.Content.ReadAsStringAsync();
            }
            catch (Exception exception)
            {
                MessageBoxService.ShowErrorDialog("Unable to read content from WMS server: " + exception.Message, "Test Status");
                e.Handled = true;
                return;
            }
            MessageBoxService.ShowInfoDialog("Sucessfully connected to WMS server", "Test Status");
            e.Handled = true;
        }

        private void OkButton_OnClick(object sender, RoutedEventArgs e)
        {
            // The name is checked before the URL, so only the first missing field is reported, and
            // returning early leaves the dialog open.
            if (String.IsNullOrWhiteSpace(Server.DisplayName))
            {
                MessageBoxService.ShowErrorDialog("Please Enter a server name", "Missing server name");
                return;
            }
            if (String.IsNullOrWhiteSpace(Server.BaseUrl))
            {
                MessageBoxService.ShowErrorDialog("Please Enter a server url", "Missing server url");
                return;
            }
            // Setting DialogResult closes the dialog with a true result.
            DialogResult = true;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void PasswordBoxOnPasswordChanged(object sender, RoutedEventArgs e)
        {
            {
                var passwordBox = sender as PasswordBox;
                if (passwordBox != null)
                {
                    // Copied on every change, so Server always holds the box's current entry;
                    // senders other than a PasswordBox are ignored.
                    Server.Password = passwordBox.SecurePassword;
                }
            }
        }
    }
}
