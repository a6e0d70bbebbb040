using Org.Apache.Qpid.Messaging;
using System.Threading;

namespace Velroren.Production.Engineering.EngineService.Client.Managed
{
    /// <summary>
    /// Supports cancellation fetch with ability to try fetch multiple times.
    /// </summary>
    internal class CancellableFetch
    {
        private readonly Receiver _privateReceiver;

        /// <summary>
        /// Constructs an instance of <see cref="CancellableFetch"/>.
        /// </summary>
        /// <param name="privateReceiver">The private <see cref="Receiver"/> to fetch from</param>
        public CancellableFetch(Receiver privateReceiver)
        {
            _privateReceiver = privateReceiver;
        }

        /// <summary>
        /// Fetches a message from a private response queue
        /// </summary>
        /// <param name="timeoutInSeconds">Timeout.</param>
        /// <param name="maxTries">Number of maxTries to read from response queue.</param>
        /// <param name="cancellationToken"> </param>
        public Message Fetch(Duration timeoutInSeconds,
                             int maxTries,
                             CancellationToken cancellationToken)
        {
            Message message = null;
            // The loop ends on a successful fetch, on null once the retries are used up, or on
            // cancellation.
            var complete = false;
            var numTries = 0;
            while (!complete)
            {
                try
                {
                    // Cancellation is checked before each fetch, but a fetch that has started
                    // blocks for up to its full timeout.
                    cancellationToken.ThrowIfCancellationRequested();
                    // Fetch can return null on timeout; that null is passed back as no message.
                    message = _privateReceiver.Fetch(timeoutInSeconds);
                    complete = true;
                }
                catch (QpidException)
                {
                    // With maxTries = 1 there is one initial attempt plus one retry, so null is
                    // returned after the second failure.
                    if (numTries == maxTries)
                    {
                        // user has no specific exception to catch
                        return null;
                    }

                    numTries++;
                    
                    // This could potentially throw, but we accept the the receiver may be closed and that we should just abandon and start over
                    cancellationToken.ThrowIfCancellationRequested();
                }
            }

            return message;
        }
    }
}
