/*
 * Creates corrosion rows for any named item; passing a null item gives the row that edits the
 * model's default settings.
 */
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Simulation.Settings.ViewModels
{
  using Model = Velroren.Production.Engineering.Model.StandardDomain.Model;

  public class CorrosionViewModelFactory
  {
    public CorrosionRowViewModel<NamedItem> NewViewModel( NamedItem namedItem, Model model )
    {
      return new CorrosionRowViewModel<NamedItem>( namedItem, model );
    }
  }
}
