namespace Velroren.Production.Engineering.CommonInterfaces
{
    /// <summary>
    /// Told by the authorization manager when the sign-in state changes.
    /// </summary>
    public interface ITokenStatusChanged
    {
        void OnAuthorizedStatusChanged(bool isAuthorized);
        void OnNewAuthorizationStarted();
        void OnNewAuthorizationCompleted(ITokenInfo newTokenInfo);
    }
}
