using System.Windows.Input;

namespace Velroren.Production.Engineering.Common
{
    /// <summary>The desktop's workspace, study and help commands that its shell, dialogs and license checks run.</summary>
    public partial interface IPipesimCommandsService
    {
        ICommand ExitApp { get; }

        ICommand NewWorkspace { get; }

        ICommand MoreWorkspace { get; }

        ICommand OpenWorkspace { get; }

        ICommand SaveWorkspace { get; }

        ICommand PublishWorkspace { get; }

        ICommand NewStudy { get; }

        ICommand DeleteSelectedStudy { get; }

        ICommand EditSelectedStudy { get; }

        ICommand Help { get; }

        ICommand HelpWeb { get; }

        ICommand HelpPIPESIMWeb { get; }

        ICommand HelpCaseStudies { get; }
    }
}
