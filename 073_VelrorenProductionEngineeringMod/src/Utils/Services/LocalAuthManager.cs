// Stand-in for the desktop's sign-in outside a cloud deployment (missing from every part): a
// sign-in service is not rebuilt here, so this one signs nobody in; every token it hands out
// says so, and the desktop goes on without the cloud.
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Cloud.ModelManagement;

namespace Velroren.Production.Engineering.Model.Cloud.Utils.Services
{
	public class LocalAuthManager : AuthManagerBase, IAuthManager
	{
		private const string NotSignedIn = "Signing in to the cloud is not available.";

		public override bool IsAuthorized { get; protected set; }

		public string ErrorMessage => NotSignedIn;

		public ITokenInfo GetTokenInfo()
		{
			return new TokenInfo { Token = string.Empty, Email = string.Empty, TokenRetrievedSuccessfully = false, FailureMessage = NotSignedIn };
		}

		public (bool, string) LogInOrOut(bool login)
		{
			return (false, NotSignedIn);
		}

		public void LogInOrOutAsync(bool login)
		{
			DelayedRaiseAuthorizeStatusChangedEvent(false);
		}
	}
}
