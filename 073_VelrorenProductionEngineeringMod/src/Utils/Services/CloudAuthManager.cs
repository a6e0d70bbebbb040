/*
 * Keeps the current access token and its authorization state, and schedules a re-check before the
 * token expires. At construction, a valid token from the command-line service is used if present,
 * and otherwise one from TokenCache. When LogInOrOut runs, a token file named by an environment
 * variable overrides the cache. Start-up and LogInOrOut both end in SetAccessToken, which builds
 * the TokenInfo, sets IsAuthorized and restarts the timer; when the timer fires, LogInOrOut runs
 * again and a status change is queued.
 */
using System;
using System.IdentityModel.Tokens.Jwt;
using System.IO;
using Newtonsoft.Json;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Cloud.ModelManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.CommandLine;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.Cloud.Utils.Services
{
	public class CloudAuthManager : AuthManagerBase, IAuthManager
	{
		private IPipesimFileService _commandLineService;
		private IPipesimFileService CommandLineService => _commandLineService ?? (_commandLineService = ServiceDirectory.GetService<IPipesimFileService>());
		/// <summary>
		/// The cache keeps the first user token info it gets from CloudTokenService in memory, so
		/// later calls reuse that result.
		/// </summary>
		private readonly TokenCache _tokenCache = new TokenCache(new CloudTokenService());
		private string AccessToken { get; set; }
		private ITokenInfo _tokenInfo;
		private bool _isAuthorized;

		public CloudAuthManager()
		{
			InitializeAccessToken();
			DelayedRaiseAuthorizeStatusChangedEvent(_isAuthorized);
		}

		public string ErrorMessage => _tokenInfo?.FailureMessage;
		public override bool IsAuthorized
		{
			get => _isAuthorized;
			protected set => _isAuthorized = value;
		}		

		public ITokenInfo GetTokenInfo()
		{
			return _tokenInfo;
		}

		public (bool, string) LogInOrOut(bool login)
		{
			// A token file from the environment takes precedence; only when none is read is the
			// token cache asked.
			if (!ReadAccessTokenFromFile()) SetAccessToken(_tokenCache.GetCirrusTokenInfo(), _tokenCache.ErrorMessage);
			return (IsAuthorized, ErrorMessage);
		}

		public void LogInOrOutAsync(bool login)
		{
		}

		protected override void OnTokenValidationPeriodExpired()
		{
			TokenTimerInstance.StopTimer();

			NuLogger.Info("Token expired or about to expire. Re-authorizing ...");
			LogInOrOut(true);
			DelayedRaiseAuthorizeStatusChangedEvent(IsAuthorized);
		}

		private void InitializeAccessToken()
		{
			// AccessToken is empty on the first call, so the command-line token is checked first.
			// It is used only with a valid lifetime, and it gets a fixed partition id and no
			// email.
			if (string.IsNullOrWhiteSpace(AccessToken))
			{
				var token = CommandLineService?.AccessToken;
				if (!string.IsNullOrWhiteSpace(token) && TokenValidationService.HasValidTokenLifetime(token))
				{
					var userInfo = new CirrusTokenInfo
					{
						DataPartitionId = "velroren",
						Email = string.Empty,
						Token = token
					};

					SetAccessToken(userInfo);
					return;
				}				
			}
			SetAccessToken(_tokenCache.GetCirrusTokenInfo(), _tokenCache.ErrorMessage);
		}

		private void SetAccessToken(CirrusTokenInfo cirrusTokenInfo, string errorMessage = "")
		{
			AccessToken = cirrusTokenInfo == null ? string.Empty : cirrusTokenInfo.Token;			
			// With no token the manager is unauthorized, SessionExpiresIn is 0, and the timer uses
			// the default interval, so a retry follows.
			if(cirrusTokenInfo == null)
			{
				_tokenInfo = new TokenInfo
				{
					Token = AccessToken,
					TokenRetrievedSuccessfully = false,
					FailureMessage = errorMessage,
					SessionExpiresIn = 0,
					DataPartitionId = "velroren",
					Email = string.Empty
				};
				IsAuthorized = false;
				NuLogger.Info("No valid token");
				var minutes = GetDefaultTokenMonitorInterval();
				MonitorToken(minutes);
				return;
			}

			var hasValidTokenLifetime = TokenValidationService.HasValidTokenLifetime(cirrusTokenInfo.Token);

			var cachedTokenJwt = new JwtSecurityToken(cirrusTokenInfo.Token);
			// The JWT ValidTo time, converted to Unix seconds, becomes the session expiry passed
			// on to subscribers.
			var sessionExpiresIn = new DateTimeOffset(cachedTokenJwt.ValidTo).ToUnixTimeSeconds();
			_tokenInfo = new TokenInfo
			{
				Token = cirrusTokenInfo.Token,
				TokenRetrievedSuccessfully = hasValidTokenLifetime,
				FailureMessage = errorMessage,
				DataPartitionId = cirrusTokenInfo.DataPartitionId,
				Email = cirrusTokenInfo.Email,
				SessionExpiresIn = sessionExpiresIn
			};
			IsAuthorized = hasValidTokenLifetime;
			var cachedTokenExpOrDiagnosticsInMinutes = TokenValidationService.CalculateTokenExpOrDiagnosticsInMinutes(cirrusTokenInfo.Token).Item2;
			// The timer fires MinimumTimeInMinutes ahead of the computed minutes. If the
			// calculation returned 60 and the minimum were 10, it would fire after 50 minutes; a
			// result of zero or below falls back to the default interval.
			var cachedTokenExpInMinutes = cachedTokenExpOrDiagnosticsInMinutes - TokenValidationService.MinimumTimeInMinutes;
			var monitorInterval = cachedTokenExpInMinutes > 0
				? cachedTokenExpInMinutes
				: GetDefaultTokenMonitorInterval();
			MonitorToken(monitorInterval);
		}

		private static double GetDefaultTokenMonitorInterval()
		{
			var monitorInterval = TokenValidationService.GetDiagnosticsTime();
			// A diagnostics time of zero or less is replaced by 5 minutes.
			if (monitorInterval <= 0)
			{
				monitorInterval = 5;
			}

			return monitorInterval;
		}

		private void MonitorToken(double intervalInMinutes)
		{
			// Stopping first replaces any pending run, so only the newest interval stays
			// scheduled.
			StopTimer();
			NuLogger.Info($"Monitoring token status in {intervalInMinutes} minutes");
			StartTimer(intervalInMinutes);
		}

		private bool ReadAccessTokenFromFile()
		{
			var cirrusTokenFilePath = FeatureAccessManager.GetEnvironmentVariable("PIPESIM_DIAGNOSTICS_CIRRUSTOKENFILE");
			// With no path or no file this returns false, and the caller falls back to the token
			// cache. A file that deserializes to null still returns true and leaves the manager
			// unauthorized.
			if (string.IsNullOrWhiteSpace(cirrusTokenFilePath)) return false;
			if (!File.Exists(cirrusTokenFilePath))
			{
				NuLogger.Error($"Cirrus token file {cirrusTokenFilePath} does not exist.");
				return false;
			}
			NuLogger.Info($"Read cirrus token from {cirrusTokenFilePath} ...");

			var cirrusTokenInfoJo = File.ReadAllText(cirrusTokenFilePath);
			var cirrusTokenInfo = JsonConvert.DeserializeObject<CirrusTokenInfo>(cirrusTokenInfoJo);
			SetAccessToken(cirrusTokenInfo);
			return true;
		}
	}
}
