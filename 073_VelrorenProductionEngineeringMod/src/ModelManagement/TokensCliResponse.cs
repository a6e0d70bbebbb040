/*
 * Models the JSON response of a token command-line tool: access token, login info, user context
 * and session expiry, with nested account, contract, partition, department and subscription
 * records. Interface-typed properties carry converter attributes that name the concrete class to
 * read into. IsAuthenticated and the expiry properties are not serialized. They are recomputed on
 * each read from the token and the current clock, so the same object can become invalid over time.
 */
using Newtonsoft.Json;
using Velroren.Production.Engineering.Model.Cloud.Authorization;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;


using InfrastructureSystem = Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.Cloud.ModelManagement
{
    public class TokensCliLoginInfo : ILoginInfo
    {
        [JsonProperty(PropertyName = "email")]
        public string Email { get; set; }
        [JsonProperty(PropertyName = "family_name")]
        public string FamilyName { get; set; }
        [JsonProperty(PropertyName = "given_name")]
        public string GivenName { get; set; }
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
    }

    public class TokensCliResponse : ICloudAuthorizationResponse
    {
        [JsonIgnore]
        public double SessionExpInMinutes => CalculateSessionExpInMinutes();
        [JsonIgnore]
        public double TokenExpInMinutes
        {
            get
            {
                // The second element of the validation tuple is taken as the minutes left on the
                // token; the first element is ignored here.
                var (_, tokenExp) = TokenValidationService.CalculateTokenExpOrDiagnosticsInMinutes(AccessToken);
                return tokenExp;
            }
        }
        /// <summary>
        /// Runs the full token and session check, with logging, on every read.
        /// </summary>
        [JsonIgnore]
        public bool IsAuthenticated => IsValid();

        [JsonProperty(PropertyName = "access_token")]
        public string AccessToken { get; set; }
        [JsonProperty(PropertyName = "ctoken")]
        public string CToken { get; set; }
        /// <summary>
        /// The converter is given TokensCliLoginInfo so that the interface-typed property can be
        /// deserialized.
        /// </summary>
        [JsonProperty(PropertyName = "user_info")]
        [JsonConverter(typeof(ConcreteConverter<TokensCliLoginInfo>))]
        public ILoginInfo LoginInfo { get; set; }
        [JsonProperty(PropertyName = "context")]
        [JsonConverter(typeof(ConcreteConverter<TokensCliUserContext>))]
        public IUserContext UserContext { get; set; }
        /// <summary>
        /// Unix time in seconds. The default 0 falls in 1970, so an absent session_exp makes the
        /// session look long expired.
        /// </summary>
        [JsonProperty(PropertyName = "session_exp")]
        public long SessionExp { get; set; }

        private double CalculateSessionExpInMinutes()
        {
            // convert to `UTC` to do comparison
            var expiry = DateTimeOffset.FromUnixTimeSeconds(SessionExp).UtcDateTime;
            // Equivalent to DateTime.UtcNow. Example: a SessionExp 1800 seconds ahead gives about
            // 30, and one an hour past gives about -60.
            var utcCurrent = DateTime.Now.ToUniversalTime();
            var diff = expiry - utcCurrent;
            return diff.TotalMinutes;
        }

        private bool IsValid()
        {
            // The first item says whether the token passes; the second is its remaining minutes.
            var isTokenApproximatelyValid = TokenValidationService.CalculateTokenExpOrDiagnosticsInMinutes(AccessToken);
            if (!isTokenApproximatelyValid.Item1)
            {
                InfrastructureSystem.NuLogger.Info("Token expired or will expire shortly");
                return false;
            }

            // The threshold is the smaller of the token's minutes and the service minimum. With 3
            // minutes left and a larger minimum, the threshold is 3.
            var tokenExpTimeToCheck = Math.Min(isTokenApproximatelyValid.Item2, TokenValidationService.MinimumTimeInMinutes);

            // TokenExpInMinutes repeats the same calculation on AccessToken.
            if (TokenExpInMinutes < tokenExpTimeToCheck)
            {
                InfrastructureSystem.NuLogger.Info($"Token expired or will expire shortly(less than {tokenExpTimeToCheck} minutes)");
                return false;
            }

            // The session must last at least as long as the threshold, so with a threshold of 3 a
            // session ending in 2 minutes fails.
            if (SessionExpInMinutes < tokenExpTimeToCheck)
            {
                InfrastructureSystem.NuLogger.Info($"Model management session expired or will expire shortly(less than {tokenExpTimeToCheck} minutes)");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Read once when the object is created; JsonIgnore keeps it out of serialization.
        /// </summary>
        [JsonIgnore]
        private string DiagnosticsExpiration { get; } = FeatureAccessManager.GetEnvironmentVariable("PIPESIM_DIAGNOSTICS_MODELMANAGEMENT_TOKEN_EXPIRATION_SECONDS");
    }

    internal class TokensCliUserContext : IUserContext
    {
        [JsonProperty(PropertyName = "account")]
        [JsonConverter(typeof(ConcreteConverter<TokensCliAccountInfo>))]
        public IAccountInfo Account { get; set; }
        [JsonProperty(PropertyName = "contract")]
        [JsonConverter(typeof(ConcreteConverter<TokensCliContractInfo>))]
        public IContractInfo Contract { get; set; }
        [JsonProperty(PropertyName = "data_partition")]
        [JsonConverter(typeof(ConcreteConverter<TokensCliDataPartitionInfo>))]
        public IDataPartitionInfo DataPartition { get; set; }
        [JsonProperty(PropertyName = "department")]
        [JsonConverter(typeof(ConcreteConverter<TokensCliDepartmentInfo>))]
        public IDepartmentInfo Department { get; set; }
        /// <summary>
        /// A concrete list, so it needs no converter.
        /// </summary>
        [JsonProperty(PropertyName = "subscriptions")]
        public List<TokensCliSubscriptionInfo> Subscriptions { get; set; }

        public override string ToString()
        {
            // Serializes the whole context to JSON, nested records included.
            return JsonConvert.SerializeObject(this);
        }
    }

    internal class TokensCliAccountInfo : IAccountInfo
    {
        [JsonProperty(PropertyName = "billing_account_id")]
        public string BillingAccountId { get; set; }
        /// <summary>
        /// No JsonProperty here, so Newtonsoft matches by property name, case-insensitively when
        /// reading.
        /// </summary>
        public string CountryId { get; set; }
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
    }

    internal class TokensCliContractInfo : IContractInfo
    {
        [JsonProperty(PropertyName = "contract_id")]
        public string ContractId { get; set; }
        [JsonProperty(PropertyName = "contract_name")]
        public string ContractName { get; set; }
        [JsonProperty(PropertyName = "country_id")]
        public string CountryId { get; set; }
    }

    internal class TokensCliDataPartitionInfo : IDataPartitionInfo
    {
        [JsonProperty(PropertyName = "data_partition_id")]
        public string DataPartitionId { get; set; }
        [JsonProperty(PropertyName = "endpoint_id")]
        public string EndPointId { get; set; }
        [JsonProperty(PropertyName = "endpoint_name")]
        public string EndPointName { get; set; }
        [JsonProperty(PropertyName = "instance")]
        public string Instance { get; set; }
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
        [JsonProperty(PropertyName = "velroren_partition_id")]
        public string VelrorenPartitionId { get; set; }
    }

    internal class TokensCliDepartmentInfo : IDepartmentInfo
    {
        [JsonProperty(PropertyName = "department_id")]
        public string DepartmentId { get; set; }
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
    }

    internal class TokensCliSubscriptionInfo
    {
        [JsonProperty(PropertyName = "department_id")]
        public string DepartmentId { get; set; }
        [JsonProperty(PropertyName = "department_name")]
        public string DepartmentName { get; set; }
        [JsonProperty(PropertyName = "instance")]
        public string Instance { get; set; }
        [JsonProperty(PropertyName = "part_number")]
        public string PartNumber { get; set; }
        [JsonProperty(PropertyName = "product_code")]
        public string ProductCode { get; set; }
        [JsonProperty(PropertyName = "product_type")]
        public string ProductType { get; set; }
        [JsonProperty(PropertyName = "region")]
        public string Region { get; set; }
        [JsonProperty(PropertyName = "subscription_id")]
        public string SubscriptionId { get; set; }
    }
}
