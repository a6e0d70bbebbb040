using System;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.WebApiClient.Server
{
    /// <summary>
    /// A container for a possible server url. It must be created from a factory method,
    /// Success or Failure, where the latter is a sentinel value indicating that no running server was found.
    /// </summary>
    internal class ServerUrlProvider
    {
        ///<summary>
        /// Create a provider that contains the possibly valid candidate <see cref="Url" />
        ///</summary>
        ///<param name="candidateUrl">The candidate to use, or null.</param>
        [NotNull]
        public static ServerUrlProvider Success([CanBeNull] string candidateUrl)
        {
            // Null and empty input both yield Failure instead of an exception.
            if (string.IsNullOrEmpty(candidateUrl))
            {
                return Failure();
            }
            // Any parse error, including a relative string such as "localhost:80", turns into
            // Failure.
            try
            {
                // The Uri(string) constructor accepts only absolute URIs.
                var candidateModelBaseUrl = new Uri(candidateUrl);
                return new ServerUrlProvider(ServerStartUpStatus.Success, candidateModelBaseUrl);
            }
            catch (Exception)
            {
                // Every exception type is swallowed here.
                return Failure();
            }
        }

        /// <summary>
        /// Create a provider that indicates that the server could not be found
        /// </summary>
        [NotNull]
        public static ServerUrlProvider Failure()
        {
            // Failure still carries a non-null URL, so Url is never null. Check StartUpStatus
            // before using it.
            return new ServerUrlProvider(ServerStartUpStatus.Failure, PlaceholderUri);
        }


        /// <summary>
        /// Private, so every instance comes from Success or Failure.
        /// </summary>
        private ServerUrlProvider(ServerStartUpStatus status, [NotNull] Uri url)
        {
            // Both properties are set only here and never change afterwards.
            StartUpStatus = status;
            // Never null; on Failure this is PlaceholderUri.
            Url = url;
        }

        /// <summary>
        /// The URL object used for the Server methods.
        /// </summary>
        public Uri Url { get; private set; }

        /// <summary>
        /// Indicate whether the provider succeeded with the url (<see cref="ServerStartUpStatus.Success"/>) or failed
        /// to find a match (<see cref="ServerStartUpStatus.Failure"/>).
        /// </summary>
        public ServerStartUpStatus StartUpStatus { get; private set; }

        /// <summary>
        /// The url is never null, but it's invalidity is guranteed by this static placeholder.
        /// </summary>
        private static readonly Uri PlaceholderUri = new Uri("http://localhost/");

    }
}
