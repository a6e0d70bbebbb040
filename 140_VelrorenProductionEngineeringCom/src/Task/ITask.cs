using System.Windows.Media;

namespace Velroren.Production.Engineering.Common
{
    /// <summary>
    /// A task of the desktop (nodal analysis, P/T profile, network simulation...): the task service
    /// registers it by name, the ribbon shows it, and launching it opens its operation.
    /// </summary>
    public interface ITask
    {
        string Name { get; }

        string DisplayName { get; }

        string Description { get; }

        string KeyTipAccessText { get; }

        string Group { get; }

        string GroupTooltip { get; }

        bool IsGroupDefault { get; }

        TaskCategory TaskCategory { get; }

        bool IsRunning { get; }

        ImageSource SmallImage { get; }

        ImageSource LargeImage { get; }

        /// <summary>Whether the task is enabled for the given selection (the selected items' DurableIds).</summary>
        GuidedTaskVisualState GetVisualState(object obj);

        bool CanLaunch();

        /// <summary>Opens the task's operation; false with the reason in <paramref name="error"/> when it can't.</summary>
        bool Launch(out string error);
    }
}
