/*
 * Supplies access tokens and user token info, asking the injected token service only when nothing
 * usable is held. GetToken looks first in memory, then in an encrypted cache file, and accepts a
 * token only if its lifetime is valid. Otherwise it fetches a new token from the server and saves
 * it. GetCirrusTokenInfo keeps its first successful result in memory for the life of the instance.
 * After a failed fetch, ErrorMessage takes the service's message.
 */
using System;
using System.IdentityModel.Tokens.Jwt;
using System.IO.IsolatedStorage;
using Newtonsoft.Json;
using Velroren.Authentication.Cirrus;
using Velroren.Production.Engineering.Model.Cloud.ModelManagement;
using Velroren.Production.Engineering.Model.Cloud.Utils.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Security;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.Cloud.Utils
{
	public class TokenCache
	{
		public string ErrorMessage { get; private set; } = string.Empty;
		private const string _tokenCacheFile = ".pip_cirrus_token.dat";

		private string _cachedToken = string.Empty;
		private CirrusTokenInfo _cachedCirrusTokenInfo;
		private readonly ITokenService _login;

		public TokenCache(ITokenService login)
		{
			_login = login;
		}

		public string GetToken()
		{
			if (string.IsNullOrWhiteSpace(_cachedToken))
			{
				// The file is read only while nothing is held in memory, so a held token that has
				// expired goes straight to the server.
				_cachedToken = EncryptedCache.Read(_tokenCacheFile);
			}

			if (!string.IsNullOrWhiteSpace(_cachedToken) && TokenValidationService.HasValidTokenLifetime(_cachedToken))
			{
				LogToken(_cachedToken);
				return _cachedToken;
			}

			NuLogger.Info("Getting a token from server ...");
			_cachedToken = _login.GetAccessToken();
			if (!string.IsNullOrWhiteSpace(_cachedToken))
			{
				NuLogger.Info("Successfully got a token from server");
				// Only a non-empty token is saved, so a failed fetch leaves the previous file in
				// place.
				EncryptedCache.Save(_tokenCacheFile, _cachedToken);
			}
			else
			{
				NuLogger.Info("Failed to get a token from server");
				ErrorMessage = _login.ErrorMessage;
			}

			LogToken(_cachedToken);

			return _cachedToken;
		}

		public CirrusTokenInfo GetCirrusTokenInfo()
		{
			if (_cachedCirrusTokenInfo != null)
			{
				LogCirrusTokenInfo(_cachedCirrusTokenInfo);
				return _cachedCirrusTokenInfo;
			}

			NuLogger.Info("Getting cirrus token info from server ...");
			ApplicationUser applicationUser = _login.GetApplicationUser();
			// A null user leaves the cached info null, so the next call asks the server again.
			if (applicationUser != null)
			{
				_cachedCirrusTokenInfo = new CirrusTokenInfo();
				_cachedCirrusTokenInfo.CopyFrom(applicationUser);
			}

			if (_cachedCirrusTokenInfo != null)
			{
				NuLogger.Info("Successfully got cirrus token info from server");
				LogCirrusTokenInfo(_cachedCirrusTokenInfo);
			}
			else
			{
				NuLogger.Info("Failed to get cirrus token info from server");
				ErrorMessage = _login.ErrorMessage;
			}

			return _cachedCirrusTokenInfo;
		}

		public static void LogToken(string token)
		{
			// Logs the decoded payload only when detailed logging is enabled; a token that cannot
			// be parsed as a JWT is logged as a failure instead of throwing.
			if (!HttpClientLogging.IsDetailedLogEnabled() || string.IsNullOrWhiteSpace(token)) return;
			try
			{
				var decodedToken = new JwtSecurityToken(token);
				NuLogger.Debug(HttpClientLogging.DetailedLogHeader + "Token RawPayload: " + decodedToken.RawPayload);
			}
			catch (Exception e)
			{
				NuLogger.Debug($"{HttpClientLogging.DetailedLogHeader}Failed to log token. Exception: {e}");
			}
		}

		private void LogCirrusTokenInfo(CirrusTokenInfo user)
		{
			if (!HttpClientLogging.IsDetailedLogEnabled() || user == null) return;
			NuLogger.Debug(HttpClientLogging.DetailedLogHeader + "Cirrus token info: " + user.Email + ", " + user.DataPartitionId);
		}
	}
}
