/*
 * Code-behind for a user control that only loads its XAML content and has no logic of its own.
 */
using System.Windows.Controls;

namespace Velroren.Production.Ofm.Charts.Common.Views
{
  /// <summary>
  /// Interaction logic for TypeWellPropertyNameView.xaml
  /// </summary>
  public partial class TypeWellPropertyNameView : UserControl
  {
    #region Ctor

    public TypeWellPropertyNameView()
    {
      InitializeComponent();
    }

    #endregion
  }
}
