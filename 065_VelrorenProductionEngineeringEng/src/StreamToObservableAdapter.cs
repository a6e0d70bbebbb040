/*
 * Turns a StreamReader into an observable of lines. Start launches a background loop that reads
 * lines and pushes each one to a ReplaySubject. Stop cancels the loop, waits for it, pushes
 * whatever is left in the reader as one final value and then completes the subject. Either Stop or
 * the caller's token can end the loop.
 */
using System;
using System.IO;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.EngineService.Client.Managed
{
    internal class StreamToObservableAdapter : IObservable<string>
    {
        private readonly StreamReader _streamReader;
        private readonly CancellationToken _cancellationToken;
        private CancellationTokenSource _privateCancellationTokenSource;
        private readonly ReplaySubject<string> _subject;
        private Task _asyncReaderTask;

        public StreamToObservableAdapter(StreamReader streamReader, CancellationToken cancellationToken)
        {
            _streamReader = streamReader;
            _cancellationToken = cancellationToken;

            _subject = new ReplaySubject<string>(10);
        }

        public void Start()
        {
            _privateCancellationTokenSource = new CancellationTokenSource();
            var cts = CancellationTokenSource.CreateLinkedTokenSource(_privateCancellationTokenSource.Token, _cancellationToken);

            // StartNew with an async lambda returns a Task wrapping the inner task; Unwrap makes
            // _asyncReaderTask complete only when the loop ends.
            _asyncReaderTask =  Task.Factory.StartNew(async () =>
            {
                while (true)
                {
                    // Cancellation is checked once per line, and a pending ReadLineAsync is not
                    // interrupted by the token.
                    cts.Token.ThrowIfCancellationRequested();
                    var line = await _streamReader.ReadLineAsync().ConfigureAwait(false);

                    // A null line means end of stream; the loop yields and polls again rather than
                    // ending, so only cancellation stops it.
                    if (line == null)
                    {
                        await Task.Yield();
                        continue;
                    }
                    System.Console.WriteLine("Received: {0}", line);

                    _subject.OnNext(line);
                }
            }, cts.Token).Unwrap();
          
        }

        /// <summary>
        /// Stops reading the stream.
        /// </summary>
        public async void Stop()
        {
            if (_privateCancellationTokenSource != null)
            {
                _privateCancellationTokenSource.Cancel();
            }

            try
            {
                // The loop ends through cancellation, so its fault or cancellation is expected here.
                await _asyncReaderTask.ConfigureAwait(false);
            }
            catch (Exception)
            {
            }
            try
            {
                // Everything the reader still holds after the loop ends is sent as a single value,
                // not split into lines.
                var output = await _streamReader.ReadToEndAsync().ConfigureAwait(false);
                System.Console.WriteLine("Received: {0}", output);
                _subject.OnNext(output);
            }
            catch (Exception)
            {
            }

            // Completion follows the final value whether or not the reads above failed.
            _subject.OnCompleted();
        }


        public IDisposable Subscribe(IObserver<string> observer)
        {
            return _subject.Subscribe(observer);
        }
    }
}
