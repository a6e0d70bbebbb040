using Velroren.Production.Engineering.GISNetwork.MapService;

namespace Velroren.Production.Engineering.GISNetwork.ViewModels
{
	/// <summary>
	/// View model used by the view that allows to configure and edit the ArcGIS Map Service authentication settings.
	/// </summary>
	public class ArcGISEditorViewModel : Velroren.Production.Engineering.Common.ViewModel
	{
		private bool isReadOnly;

		private string password;

		private string user;

		/// <summary>
		/// Indicates whether the Map Service has been authenticated and credentials have been accepted by the server.
		/// </summary>
		public bool IsReadOnly
		{
			get
			{
				return isReadOnly;
			}
			private set
			{
				isReadOnly = value;
			}
		}

		/// <summary>
		/// Gets or sets the password.
		/// </summary>
		/// <value>The password.</value>
		public string Password
		{
			get
			{
				return password;
			}
			set
			{
				password = value;
			}
		}

		/// <summary>
		/// Title of the window to edit the authentication settings.
		/// </summary>
		public override string Title => string.Empty;

		/// <summary>
		/// Gets or sets the user.
		/// </summary>
		/// <value>The user.</value>
		public string User
		{
			get
			{
				return user;
			}
			set
			{
				user = value;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:Velroren.Production.Engineering.GISNetwork.ViewModels.ArcGISEditorViewModel" /> class.
		/// </summary>
		/// <param name="isReadOnly">if set to <c>true</c> the view is constructed in read-only mode.</param>
		public ArcGISEditorViewModel(bool isReadOnly = false)
		{
			IsReadOnly = isReadOnly;
		}

		/// <summary>
		/// Create a new settings based on the user entered information.
		/// </summary>
		public IMapServiceSettings CreateWebServiceSettings()
		{
			return new ServerSettings
			{
				User = User,
				Password = Password
			};
		}

		internal void LoadCredentials(ICredentialMapServiceSettings settings)
		{
			User = settings.User;
			Password = settings.Password;
		}
	}
}
