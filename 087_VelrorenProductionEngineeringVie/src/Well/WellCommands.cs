using System.Linq;
using System.Windows.Input;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Commands of the well editor.
    /// </summary>
    public static class WellCommands
    {
        static WellCommands()
        {
            Launch = new RelayCommand(OnLaunch);
        }

        /// <summary>
        /// Opens the well editor for the well head in the input context; a validation issue given as
        /// the parameter is then shown in the editor.
        /// </summary>
        public static ICommand Launch { get; private set; }

        private static void OnLaunch(object parameter)
        {
            var stateService = ServiceDirectory.GetService<IStateService>();
            var wellHead = stateService?.InputContext.Select(FacadeAccessor.Resolve<ModelItem>).OfType<WellHead>().FirstOrDefault();
            if (wellHead == null)
                return;
            var editor = ServiceDirectory.GetService<IViewService>().ShowActiveContextView(wellHead, null) as WellHeadViewModel;
            if (parameter is ValidationIssue issue)
                editor?.NavigateTo(issue);
        }
    }
}
