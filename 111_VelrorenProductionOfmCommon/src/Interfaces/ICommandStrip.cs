/*
 * Exposes whether the command strip is enabled and its edit-mode toggle command.
 */
#region

using System.Windows.Input;

#endregion

namespace Velroren.Production.Ofm.Common.Interfaces
{
    public interface ICommandStrip
    {
        bool IsEnabled { get; }
        ICommand ToggleEditModeCommand { get; }
    }
}
