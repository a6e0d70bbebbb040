using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

#nullable disable
namespace Velroren.Production.Engineering.ESPDesign;

[ExcludeFromCodeCoverage]
public partial class ESPDesignView : UserControl
{
  public ESPDesignView() => this.InitializeComponent();
}
