/*
 * Defines the JSON shape of token information. A base type holds token, email and partition id and
 * is filled from an authenticated user by CopyFrom. A derived type adds names, session expiry and
 * retrieval status fields. Properties map to snake_case JSON keys.
 */
using Newtonsoft.Json;
using Velroren.Authentication.Cirrus;
using Velroren.Production.Engineering.CommonInterfaces;

namespace Velroren.Production.Engineering.Model.Cloud.ModelManagement
{
    public class TokenInfo : CirrusTokenInfo, ITokenInfo
    {
        [JsonProperty(PropertyName = "given_name")]
        public string GivenName { get; set; }
        [JsonProperty(PropertyName = "family_name")]
        public string FamilyName { get; set; }
        [JsonProperty(PropertyName = "session_exp")]
        public long SessionExpiresIn { get; set; }

        [JsonProperty(PropertyName = "is_reauthorized")]
        public bool IsReAuthorized { get; set; }

        [JsonProperty(PropertyName = "failure_message")]
        public string FailureMessage { get; set; }

        [JsonProperty(PropertyName = "token_retrieved_successfully")]
        public bool TokenRetrievedSuccessfully { get; set; }
    }

    public class CirrusTokenInfo
    {
        [JsonProperty(PropertyName = "token")]
        public string Token { get; set; }

        [JsonProperty(PropertyName = "email")]
        public string Email { get; set; }

        /// <summary>
        /// With NullValueHandling.Ignore, a null id is left out when serializing, and a JSON null
        /// does not overwrite the property.
        /// </summary>
        [JsonProperty(PropertyName = "data_partition_id", NullValueHandling = NullValueHandling.Ignore)]
        public string DataPartitionId { get; set; }

        public void CopyFrom(ApplicationUser user)
        {
            // The token is always overwritten, even with null. Email and partition id are replaced
            // only when the user has a non-blank email or the partition claim; otherwise earlier
            // values stay.
            Token = user.AccessToken;
            if (!string.IsNullOrWhiteSpace(user.Email))
            {
                Email = user.Email;
            }
            if (user.Claims.TryGetValue("velrorenPartitionId", out string dataPartionId))
            {
                DataPartitionId = dataPartionId;
            }
        }
    }
}
