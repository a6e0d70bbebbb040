using CommonInterface = Velroren.Production.Engineering.CommonInterfaces;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  internal class CoreResourceStringService : CommonInterface.IResourceStringService
  {

    /// <summary>
    /// Gets the Login.
    /// </summary>
    /// <value>The Login.</value>
    public string Login
    {
      get
      {
        return Properties.CoreStrings.Login;
      }
    }

    /// <summary>
    /// Gets the Logout.
    /// </summary>
    /// <value>The Logout.</value>
    public string Logout
    {
      get
      {
        return Properties.CoreStrings.Logout;
      }
    }

    /// <summary>
    /// Gets the login to delfi.
    /// </summary>
    /// <value>The login to delfi.</value>
    public string LoginToDelfi
    {
      get
      {
        return Properties.CoreStrings.LoginToDelfi;
      }
    }

    /// <summary>
    /// Gets the log out of delfi.
    /// </summary>
    /// <value>The log out of delfi.</value>
    public string LogOutOfDelfi
    {
      get
      {
        return Properties.CoreStrings.LogOutOfDelfi;
      }
    }

    /// <summary>
    /// Gets the Open From Cloud label.
    /// </summary>
    /// <value>Open From Cloud.</value>
    public string OpenFromCloud
    {
      get
      {
        return Properties.CoreStrings.OpenFromCloud;

      }
    }

    /// <summary>
    /// Gets the open project from model management failed.
    /// </summary>
    /// <value>The open project from model management failed.</value>
    public string OpenProjectFromModelManagementFailed
    {
      get
      {
        return Properties.CoreStrings.OpenProjectFromModelManagementFailed;
      }
    }

    /// <summary>
    /// Gets the authorization error dialog title.
    /// </summary>
    /// <value>The authorization error dialog title.</value>
    public string AuthorizationErrorDialogTitle
    {
      get
      {
        return Properties.CoreStrings.AuthorizationErrorDialogTitle;
      }
    }

    /// <summary>
    /// Gets the model management authorization failed.
    /// </summary>
    /// <value>The model management authorization failed.</value>
    public string ModelManagementAuthorizationFailed
    {
      get
      {
        return Properties.CoreStrings.ModelManagementAuthorizationFailed;
      }
    }

    /// <summary>
    /// Gets the model management authorized.
    /// </summary>
    /// <value>The model management authorized.</value>
    public string ModelManagementAuthorized
    {
      get
      {
        return Properties.CoreStrings.ModelManagementAuthorized;
      }
    }
  }
}
