/*
 * Reads and writes server map service credentials, and maps the JSON token reply. The parser fills
 * in the common properties, then reads User, Password and Entropy, and decrypts the password with
 * Windows DPAPI when SettingsVersion is above zero. The writer does the reverse: with a positive
 * version and a non-blank password it stores base64 ciphertext and base64 entropy; otherwise it
 * stores the password as given and no entropy. The parser's blank-entropy branch passes that value
 * straight through.
 */
using System;
using System.Security;
using System.Security.Cryptography;
using System.Text;

using Velroren.Production.Engineering.Model.StandardDomain.GIS;
using Velroren.Production.Engineering.GISNetwork.ViewModels;

namespace Velroren.Production.Engineering.GISNetwork.MapService
{
    /// <summary>
    /// Parses the server-side settings of a map server to be imported back into an <see cref="IMapServiceSettings"/> object from xml.
    /// </summary>
    internal class RestMapServiceXmlParser : MapServiceSettingsParserBase<ICredentialMapServiceSettings>
    {
        public RestMapServiceXmlParser(string xmlKey, System.Xml.XmlNode node) : base(node, new ServerSettings(xmlKey))
        {
        }

        public override IMapServiceSettings Parse()
        {
            // Common properties come first; ParseServiceSettings then decides about decoding from
            // the SettingsVersion that _serviceSettings holds at that point.
            ParseCommonProperties();
            ParseServiceSettings();

            return _serviceSettings;
        }

        /// <summary>
        /// When no entropy was saved, the stored value is returned unchanged; otherwise both
        /// arguments must be valid base64, or FromBase64String throws FormatException.
        /// </summary>
        private static string DecodePassword(string entropy, string cipherPasswordB64)
        {
            if (string.IsNullOrWhiteSpace(entropy))
            {
                // A password might be empty even after we have modified the mapserviceconnection file. It just didn't need to have a password.
                return cipherPasswordB64;
            }
            var entropyBytes = Convert.FromBase64String(entropy);
            var cipherPasswordBytes = Convert.FromBase64String(cipherPasswordB64);

            // With CurrentUser scope, only the Windows user who saved the value can decrypt it;
            // for anyone else this throws, and the store's GetMapServices skips that entry.
            var bytes = ProtectedData.Unprotect(cipherPasswordBytes, entropyBytes, DataProtectionScope.CurrentUser);
            return Encoding.UTF8.GetString(bytes);
        }

        private void ParseServiceSettings()
        {
            string user;
            Get(MapServiceXmlKeys.User, out user);
            _serviceSettings.User = user;
            string plainTextPassword;
            Get(MapServiceXmlKeys.PassConstant, out plainTextPassword);
            // Version 0 entries hold the password as it was written, so no decoding is attempted.
            if (_serviceSettings.SettingsVersion > 0)
            {
                string entropy;
                Get(MapServiceXmlKeys.Entropy, out entropy);
                plainTextPassword = DecodePassword(entropy, plainTextPassword);
            }
            _serviceSettings.Password = plainTextPassword;
        }
    }

    internal class RestMapServiceXmlWriter : MapServiceSettingsWriterBase<ServerSettings>
    {
        public RestMapServiceXmlWriter(ServerSettings mapServiceSettings) : base(mapServiceSettings) { }

        protected override void UpdateAttributes()
        {
            CreateAttribute(MapServiceXmlKeys.User, _mapServiceSettings.User);
            var plainTextPassword = _mapServiceSettings.Password;
            // A blank password or version 0 skips encryption, so no Entropy attribute is written
            // and the parser reads Password back unchanged.
            if (_mapServiceSettings.SettingsVersion > 0 && !string.IsNullOrWhiteSpace(plainTextPassword))
            {
                byte[] entropy;
                plainTextPassword = EncodePassword(plainTextPassword, out entropy);
                CreateAttribute(MapServiceXmlKeys.Entropy, Convert.ToBase64String(entropy));
            }
            CreateAttribute(MapServiceXmlKeys.PassConstant, plainTextPassword);
        }

        private static string EncodePassword(string plainTextPassword, out byte[] entropy)
        {
            var plainBytes = Encoding.UTF8.GetBytes(plainTextPassword);

            // Generate additional entropy
            entropy = new byte[20];
            // Each save makes twenty new random bytes as DPAPI entropy; they are stored next to
            // the ciphertext, so decrypting still depends on the user's DPAPI key.
            using (var rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(entropy);
            }

            var cipherBytes = ProtectedData.Protect(plainBytes, entropy, DataProtectionScope.CurrentUser);

            var cipherPasswordB64 = Convert.ToBase64String(cipherBytes);
            return cipherPasswordB64;
        }
    }

    /// <summary>
    /// JSON token reply; the validator calls ThrowOnError on Error, when present, before it fetches
    /// the catalog.
    /// </summary>
    [System.Serializable]
    [System.Runtime.Serialization.DataContract]
    internal class TokenResponse
    {
        [System.Runtime.Serialization.DataMember(Name = "error")]
        public EsriServiceErrorJson Error { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "token")]
        public string Token { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "expires")]
        public long Expires { get; set; }
    }
}
