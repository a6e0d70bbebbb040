namespace Velroren.Production.Engineering.Desktop.Views.Shell.ModelManagement
{
    /// <summary>Closes the window that hosts it, accepting or cancelling.</summary>
    public interface IWindowInteraction
    {
        void Ok();

        void Cancel();
    }
}
