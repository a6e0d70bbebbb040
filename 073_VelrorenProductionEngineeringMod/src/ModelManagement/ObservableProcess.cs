/*
 * Starts an external process and exposes its redirected output and error lines, plus its exit, as
 * one shared observable stream of strings. The constructor builds the stream with Publish and
 * connects at once, which runs the Observable.Using factory: the process is created and stored in
 * Process, its events are hooked up, and then it is started. Subscribers added later only see
 * lines and completion raised after they subscribe. A zero exit code completes the stream; a
 * non-zero one errors it, unless Terminate has set IsTerminating first. Terminate and Dispose kill
 * the process and close it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure;
using Basics = Velroren.Production.Engineering.Model.Infrastructure.Basics;
using InfrastructureSystem = Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.Cloud.ModelManagement
{
    [ExcludeFromCodeCoverage]
    public class ObservableProcess : IDisposable, IObservableProcess
    {
        private Process Process { get; set; }
        /// <summary>
        /// Set only while Terminate kills the process. The Exited handler reads it so that a kill's
        /// non-zero exit code is not reported as an error.
        /// </summary>
        private bool IsTerminating { get; set; }

        public ObservableProcess(string filename, string arguments,
            Dictionary<string, string> environmentVariables)
        {
            ConnectableObservable = CreateObservableProcess(filename, arguments, environmentVariables);
            // Connect starts the process now, not on the first Subscribe, so lines written before
            // anyone subscribes go nowhere.
            ConnectableObservable.Connect();   
        }

        public bool Terminate(int millisecondsToWait)
        {
            // A missing or already exited process counts as terminated and returns true without
            // logging.
            if (Process == null)
            {
                return true;
            }

            try
            {
                if (Process.HasExited)
                {
                    return true;
                }
            }
            catch (InvalidOperationException)
            {
                // HasExited throws InvalidOperationException when no process is associated, for
                // example if Start failed; that case is treated as already stopped.
                return true;
            }

            // The name is read here, before Close, because ProcessName is no longer available
            // after Close.
            var processName = Process.ProcessName;
            // The token's two actions set IsTerminating for the kill and clear it when the block
            // ends. The Exited handler then treats the resulting non-zero exit as expected.
            using (new DisposableToken(() => IsTerminating = true, () => IsTerminating = false, true))
            {
                // KillProcess calls Kill synchronously and hands back an already completed task,
                // so Wait returns true once Kill returns. An exception from Kill propagates out of
                // Terminate.
                var result = KillProcess().Wait(millisecondsToWait);
                if (!result)
                {
                    // The seconds shown use integer division: 10000 ms prints 10 and 1500 ms
                    // prints 1.
                    InfrastructureSystem.NuLogger.Error($"Could not kill{processName} within {(millisecondsToWait/1000)} seconds");
                }

                Process.Close();
                Process.Dispose();

                return result;
            }

        }

        /// <summary>
        /// Hot, shared stream built by CreateObservableProcess; every Subscribe attaches to the
        /// same running process.
        /// </summary>
        private IConnectableObservable<string> ConnectableObservable { get; }

        public IDisposable Subscribe(Action<string> onInfo, Action<Exception> onError, Action onCompleted)
        {
            return ConnectableObservable.Subscribe(onInfo, onError, onCompleted);
        }

        /// <summary>
        /// Gives the kill up to ten seconds; Terminate returns early if the process has already
        /// exited.
        /// </summary>
        public void Dispose()
        {
            Terminate(10000);
        }

        private Task KillProcess()
        {
            Process.Kill();
            return Task.CompletedTask;
        }

        private IConnectableObservable<string> CreateObservableProcess(string filename, string arguments,
            Dictionary<string, string> environmentVariables)
        {
            Stopwatch timer = Stopwatch.StartNew();
            // Using ties the process object to the published subscription. When that subscription
            // ends by completion, error or disposal, the process is disposed.
            var observable = Observable.Using(
                () =>
                {
                    var process = new Process();
                    // Stored so that Terminate reaches the same process this stream watches.
                    Process = process;

                    process.StartInfo.FileName = filename;
                    process.StartInfo.Arguments = arguments;
                    process.StartInfo.CreateNoWindow = true;
                    process.StartInfo.UseShellExecute = false;
                    process.EnableRaisingEvents = true;
    				
                    // IMPORTANT: Redirecting message output will cause some tests
                    // to fail when running Pips from Visual Studio, because of
                    // improper closing of the process.
                    //
                    // Update: this issue is specific to runtime closing. No reason to throw away valuable
                    // debug logs on terminating process.
                    if (Basics.FeatureAccessManager.FeatureAvailable("PIPESIM_LOG_DELFI_AUTHORIZER"))
                    {
                        // Without this flag nothing is redirected, no data events fire, and the
                        // stream carries only the completion or the error.
                        process.StartInfo.RedirectStandardError = true;
                        process.StartInfo.RedirectStandardOutput = true;
                    }
                    

                    foreach(var entry in environmentVariables)
                    {
                        // StartInfo.Environment starts as a copy of the current environment, so a
                        // key already present there makes Add throw an ArgumentException.
                        process.StartInfo.Environment.Add(entry.Key, entry.Value);
                    }

                    return process;
                }, 
                process => Observable.Create<string>(observer =>
                {
                    var outputObservable = GetStandardOutputObservable(process);
                    var errorObservable = GetStandardErrorObservable(process);

                    // Output and error lines go to the same observer, with no marker of which
                    // stream each came from.
                    var outputUnsubscriber = outputObservable.Subscribe(observer);
                    var errorUnsubscriber = errorObservable.Subscribe(observer);

                    // Exited is hooked up before Start, so a fast-exiting process cannot raise it
                    // unobserved. EnableRaisingEvents, set above, is needed for it to fire at all.
                    var processObservable = Observable.FromEventPattern(
                        h => process.Exited += h,
                        h => process.Exited -= h);

                    var processUnsubscriber = processObservable.Subscribe(args =>
                    {
                        try
                        {
                            // WaitForExit without a timeout also waits for the asynchronous
                            // readers to finish, so remaining lines reach the observer before
                            // completion.
                            process.WaitForExit();
                            timer.Stop();

                            if (process.ExitCode != 0)
                            {
                                // signal that an error has occurred if the process was not terminated internally
                                // even if we don't have any subscribers
                                if (!IsTerminating)
                                {
                                    observer.OnError(new Exception($"Process '{process.StartInfo.FileName}' terminated with error code {process.ExitCode}"));
                                }
                            }
                            else
                            {
                                observer.OnCompleted();
                            }
                            
                        }
                        catch(Exception e)
                        {
                            // Exceptions here, including any thrown by observer callbacks, are
                            // logged instead of reaching the event source.
                            InfrastructureSystem.NuLogger.Error(e.Message);
                        }
                        finally
                        {
                            process.Close();
                        }
                    });

                    process.Start();

                    // BeginOutputReadLine and BeginErrorReadLine throw unless the matching stream
                    // is redirected, hence these checks.
                    if (process.StartInfo.RedirectStandardOutput) {
	                    process.BeginOutputReadLine();	                    
                    }
                    if (process.StartInfo.RedirectStandardError) {
                    	process.BeginErrorReadLine();
                    }
                    
                    // Disposing this unhooks both line streams, which cancels their reads, and
                    // also unhooks the Exited handler.
                    return new CompositeDisposable(outputUnsubscriber, errorUnsubscriber, processUnsubscriber);
                })
                );

            // Publish shares one subscription to the process among all subscribers; the
            // constructor connects it.
            return observable.Publish();
        }

        private static IObservable<string> GetStandardErrorObservable(Process process)
        {
            // When the stream closes, Data is null, so subscribers may receive a null line.
            var receivedStdErr = Observable.FromEventPattern<DataReceivedEventHandler, DataReceivedEventArgs>(
                h => process.ErrorDataReceived += h, h => process.ErrorDataReceived -= h
            ).Select(e => e.EventArgs.Data);

            // The read is cancelled when the subscription is disposed. CancelErrorRead throws
            // InvalidOperationException if reading never began, and that exception is swallowed.
            return Observable.Create<string>(observer =>
            {
                var endReadingErr = Disposable.Create(() => { try { process.CancelErrorRead(); } catch (InvalidOperationException) { } });
                return new CompositeDisposable(endReadingErr, receivedStdErr.Subscribe(observer));
            });
        }

        private static IObservable<string> GetStandardOutputObservable(Process process)
        {
            var receivedStdOut =
                Observable.FromEventPattern<DataReceivedEventHandler, DataReceivedEventArgs>(
                    h => process.OutputDataReceived += h, h => process.OutputDataReceived -= h
                ).Select(e => e.EventArgs.Data);

            return Observable.Create<string>(observer =>
            {
                // Works as for standard error: cancelling a read that never began is ignored.
                var endReadingOut = Disposable.Create(() => { try { process.CancelOutputRead(); } catch (InvalidOperationException) { } });

                return new CompositeDisposable(endReadingOut, receivedStdOut.Subscribe(observer));
            });
        }
    }
}
