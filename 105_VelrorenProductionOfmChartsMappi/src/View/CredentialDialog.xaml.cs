/*
 * Binds a window to a MapServer so that bindings in its markup resolve against that server, and
 * the OK handler sets DialogResult to true, which closes a window shown with ShowDialog and makes
 * that call return true.
 */
using System.Windows;
using System.Windows.Controls;
using Velroren.Production.Ofm.Charts.Mapping.Wms;

namespace Velroren.Production.Ofm.Charts.Mapping.View
{
  /// <summary>
  /// Interaction logic for CredentialDialog.xaml
  /// </summary>
  public partial class CredentialDialog : Window
  {
    public CredentialDialog(MapServer server)
    {
      InitializeComponent();

      this.Server = server;
      this.DataContext = this.Server;

      // A missing, empty or whitespace-only DisplayName falls back to the fixed title
      // "Credentials".
      this.Title = string.IsNullOrWhiteSpace(this.Server.DisplayName) ? "Credentials" : this.Server.DisplayName;
    }

    public MapServer Server { get; set; }

    private void OkButton_OnClick(object sender, RoutedEventArgs e)
    {
      DialogResult = true;
    }
  }
}
