using System.Windows.Input;

namespace Velroren.Production.Engineering.Common
{
    /// <summary>The desktop's application commands that its controls bind to.</summary>
    public partial interface IPipesimCommandsService
    {
        /// <summary>Signs in to, or out of, the cloud.</summary>
        ICommand LoginToCloudCommand { get; }
    }
}
