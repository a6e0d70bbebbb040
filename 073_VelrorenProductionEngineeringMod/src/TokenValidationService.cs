/*
 * Reads the expiry of JWT access tokens to decide whether a token still has enough lifetime left
 * and how long it lasts. An environment variable can optionally override that lifetime for
 * diagnostics. All lifetimes are in minutes, measured against the current UTC time, and an empty
 * or unreadable token counts as zero minutes left.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using System;
using System.IdentityModel.Tokens.Jwt;

namespace Velroren.Production.Engineering.Model.Cloud
{
    public static class TokenValidationService
    {
        /// <summary>
        /// Default margin for the one-argument overload, which LaunchData uses to decide whether to
        /// fetch a new token.
        /// </summary>
        public static double MinimumTimeInMinutes { get; internal set; } = 5;
        public static bool HasValidTokenLifetime(string token, double minTimeInMinutes)
        {
            try
            {
                // True only when strictly more than the margin remains, so with the default of 5 a
                // token expiring in exactly 5 minutes is rejected.
                var lessThanMinute = GetTokenExpInMinutes(token) > minTimeInMinutes;
                if (!lessThanMinute)
                {
                    NuLogger.Info($"Token expired or will expire shortly(less than {minTimeInMinutes} minutes)");
                }
                return lessThanMinute;
            }
            catch
            {
                return false;
            }
        }

        public static bool HasValidTokenLifetime(string token)
        {
            return HasValidTokenLifetime(token, MinimumTimeInMinutes);
        }

        /// <summary>
        /// Returns diagnostics time for model management
        /// </summary>
        public static double GetDiagnosticsTime()
        {
            // Seconds are converted to minutes, so 90 becomes 1.5; a value that is zero, negative
            // or not a number gives 0, meaning no override.
            var env = FeatureAccessManager.GetEnvironmentVariable("PIPESIM_DIAGNOSTICS_MODELMANAGEMENT_TOKEN_EXPIRATION_SECONDS");
            if(string.IsNullOrEmpty(env))
            {
                return 0;
            }
            if(int.TryParse(env, out var seconds) && seconds > 0)
            {
                NuLogger.Info($"Diagnostics token expiration:{seconds} seconds");
                return seconds / 60d;
            }
            return 0;
        }

        /// <summary>
        /// Returns diagnostics time for model management when env variable is set.
        /// </summary>
        public static (bool, double) CalculateTokenExpOrDiagnosticsInMinutes(string token)
        {
            var tokenExpInMinutes = GetTokenExpInMinutes(token);
            // The override applies only while the token is still valid; for an expired or
            // unreadable token the result is false with the non-positive minutes.
            var useDefault = tokenExpInMinutes <= 0;
            if (useDefault)
            {
                return (false, tokenExpInMinutes);
            }

            var diagnosticsMinutes = GetDiagnosticsTime();
            if (diagnosticsMinutes > 0)
            {
                return (true, diagnosticsMinutes);
            }

            return (true, tokenExpInMinutes);
        }

        private static double GetTokenExpInMinutes(string token)
        {
            if (string.IsNullOrEmpty(token))
            {
                return 0;
            }
            double timeLeft = 0;
            try
            {
                // this fails if the token does not contain '.'
                var jwt = new JwtSecurityToken(token);
                var validTo = jwt.ValidTo;
                // ValidTo is in UTC, so the current time is converted before subtracting; a token
                // without an expiry yields a large negative value.
                var utcNow = DateTime.Now.ToUniversalTime();
                timeLeft = (validTo - utcNow).TotalMinutes;
            }
            catch (Exception e)
            {
                NuLogger.Error("Token expiration calculation failed", e);
            }

            return timeLeft;
        }
    }
}
