using System;
using Velroren.Production.Engineering.Model.StandardDomain.GIS;

namespace Velroren.Production.Engineering.GISNetwork.MapService
{
    /// <summary>
    /// Represents map server settings with user credentials.
    /// </summary>
    internal class ServerSettings : MapServiceSettingsBase<ServerSettings>, ICredentialMapServiceSettings, IMapServiceSettings, ICloneable
    {
        private byte[] _entropy;
        private string _password;
        private string _user;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="xmlKey">XmlConfiguration key in configuring file.</param>
        public ServerSettings(string xmlKey)
            : base(xmlKey)
        {
            Class = MapServiceClass.SERVER;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public ServerSettings()
        {
            Class = MapServiceClass.SERVER;

        }

        #region Properties

        /// <summary>
        /// Gets or sets entropy. (Optional entropy - an array of a byte strings used to protect the encrypted data).
        /// </summary>
        public byte[] Entropy
        {
            get
            {
                return _entropy;
            }
            set
            {
                _entropy = value;
            }
        }

        /// <summary>
        /// Gets or sets password.
        /// </summary>
        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
            }
        }

        /// <summary>
        /// Gets or sets username.
        /// </summary>
        public string User
        {
            get
            {
                return _user;
            }
            set
            {
                _user = value;
            }
        }

        #endregion

        #region Overriden Methods

        protected override void UpdateClonedObject(ServerSettings clone)
        {
            clone.Password = Password;
            clone.User = User;
        }

        #endregion
    }
}
