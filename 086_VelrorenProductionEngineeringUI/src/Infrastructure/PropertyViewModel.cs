using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.UI.Infrastructure
{
    /// <summary>The view model of one editable property, made by an <see cref="IPropertyViewModelFactory"/>.</summary>
    public class PropertyViewModel : ViewModel
    {
    }
}
