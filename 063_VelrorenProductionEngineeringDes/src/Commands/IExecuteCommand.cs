namespace Velroren.Production.Engineering.Desktop.Commands
{
    /// <summary>A command that can be run at once and tells whether it went through.</summary>
    internal interface IExecuteCommand
    {
        bool ExecuteCommand(object parameter);
    }
}
