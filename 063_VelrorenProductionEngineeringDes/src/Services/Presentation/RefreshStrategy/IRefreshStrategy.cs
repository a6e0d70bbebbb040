/*
 * Strategy contract that applies one refresh to an IRefreshPresentation.
 */
namespace Velroren.Production.Engineering.Desktop.Services.Presentation.RefreshStrategy
{
    internal interface IRefreshStrategy
    {
        void Refresh(IRefreshPresentation presentation);
    }
}
