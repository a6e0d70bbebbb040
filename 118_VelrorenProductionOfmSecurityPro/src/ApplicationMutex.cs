using System;
using System.Diagnostics;
using System.Threading;

namespace Velroren.Production.Ofm.SecurityProviderInterfaces
{
   /// <summary>
   /// Implements a cross-process mutex that provides synchronization of available connections. Cross-proc mutex
   /// objects must be created in the same thread context, which can cause blocking in the main thread while running
   /// acquire-release cycles or Wait() on the mutex. Here, we spin a worker thread to create the mutex and isolate
   /// blocking calls to a separate thread, then manage control flow between the parent and worker threads using 
   /// manual reset events.
   /// </summary>
   public sealed class ApplicationMutex : IDisposable
   {
      /// <summary>
      /// Declare locakable mutex object
      /// </summary>
      private readonly Mutex _mutex;

      /// <summary>
      /// Declare thread object to wait on cross-process mutex
      /// </summary>
      private readonly Thread _workerThread;

      /// <summary>
      /// Prepare cancellation token source to cancel an acquisition event
      /// </summary>
      private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();

      /// <summary>
      /// Reset event to indicate that the (OFM parent) thread has acquired the mutex and that the (OFM worker) thread
      /// is waiting to release it
      /// </summary>
      private readonly ManualResetEventSlim _completedAcquireEvent = new ManualResetEventSlim(false);

      /// <summary>
      /// Reset event to request mutex acquire cycle from the OFM worker thread
      /// </summary>
      private readonly ManualResetEventSlim _requestAcquireEvent = new ManualResetEventSlim(true);

      /// <summary>
      /// Reset event to request that the OFM worker thread release an acquired mutex
      /// </summary>
      private readonly ManualResetEventSlim _requestReleaseEvent = new ManualResetEventSlim(false);

      /// <summary>
      /// The name combines the application name with this process id, so two instances share a
      /// mutex only within one process. Example: "Ofm" in process 4120 gives "Ofm-4120".
      /// </summary>
      public ApplicationMutex(string applicationName)
      {
         // Formulate the mutex identifier
         string mutexId = string.Format("{0}-{1}", applicationName, Process.GetCurrentProcess().Id);

         // creat the mutex in the parent thread
         _mutex = new Mutex(false, mutexId);

         // Create the acquisition thread
         // Threads created explicitly are normal-priority foreground threads by default.
         _workerThread = new Thread(this.Worker);

         // Ensure that the acquisition thread is a background thread (doesn't block main application)
         _workerThread.IsBackground = true;

         // Priority is normal by default; bump to above normal to give available cores better odds of grabbing the
         // acquisition thread
         _workerThread.Priority = ThreadPriority.AboveNormal;

         // Start the thread.
         _workerThread.Start();
      }

      public void Dispose()
      {
         // Cancel first so that every wait in Worker can see the request before the events are
         // set.
         _cancellationTokenSource.Cancel();

         // Setting all three events wakes any thread still blocked in Worker, Acquire or Release,
         // so the Join below can return.
         _requestAcquireEvent.Set();
         _requestReleaseEvent.Set();
         _completedAcquireEvent.Set();

         // Join before disposing the mutex and events, because Worker still uses them until it
         // exits.
         _workerThread.Join();

         // Clear the mutex
         _mutex.Dispose();

         // Tear down reset events
         _requestAcquireEvent.Dispose();
         _requestReleaseEvent.Dispose();
         _completedAcquireEvent.Dispose();
      }

      /// <summary>
      /// Worker thread that executes on thread spawn. The worker thread waits for the above mutext will 
      /// eventually release. Until then, it spins on the acquisition reset event, then the request release event.
      /// Between each acquire-(request)release cycle, the worker thread resets required events.
      /// </summary>
      private void Worker()
      {
         try
         {
            while (!_cancellationTokenSource.IsCancellationRequested)
            {
               // The acquire request starts out set, so the first pass takes the mutex as soon as
               // the thread starts.
               _requestAcquireEvent.Wait(_cancellationTokenSource.Token);
               // Reset right after waking, so each request causes exactly one acquire cycle.
               _requestAcquireEvent.Reset();

               // The 250 ms timeout lets the loop check for cancellation while another holder
               // keeps the mutex.
               while (!_mutex.WaitOne(250))
               {
                  if (_cancellationTokenSource.IsCancellationRequested)
                  {
                     return;
                  }
               }

               // Fire the signal that we have acquired the mutext
               _completedAcquireEvent.Set();

               Trace.WriteLine("Application mutex acquired.");

               // While this thread waits here, the mutex stays owned by this worker thread.
               _requestReleaseEvent.Wait(_cancellationTokenSource.Token);
               _requestReleaseEvent.Reset();
               // Clear the completed flag before releasing, so Acquire does not treat a released
               // mutex as held.
               _completedAcquireEvent.Reset();

               // ReleaseMutex must run on this thread, because a mutex can only be released by the
               // thread that owns it.
               _mutex.ReleaseMutex();

               Trace.WriteLine("Application mutex released.");
            }
         }
         catch (OperationCanceledException)
         {
         }
      }

      /// <summary>
      /// Releases the acquisition thread for the duration of the lifetime of the returned Disposable, and then
      /// reacquires it once released.
      /// </summary>
      public IDisposable ReleasedRegion()
      {
         return new ReleaseReservation(this);
      }

      /// <summary>
      /// Acquire the mutex. If the event is not known to be set, trigger the acquisition thread and synchronously
      /// wait for parent thread to release.
      /// </summary>
      private void Acquire()
      {
         // If the worker already holds the mutex, a second request would start an extra cycle, so
         // return early.
         if (_completedAcquireEvent.IsSet)
         {
            return;
         }
         else
         {
            _requestAcquireEvent.Set();
            // This blocks the calling thread until the worker signals that it has acquired the
            // mutex.
            _completedAcquireEvent.Wait();
         }
      }

      /// <summary>
      /// Release the mutex. If the event is not already known to be set, trigger the worker thread to release.
      /// </summary>
      private void Release()
      {
         if (_mutex.WaitOne(0))
         {
            _mutex.ReleaseMutex();
         }
         else
         {
            // Asks the worker to let the mutex go, then waits until this thread can take it.
            _requestReleaseEvent.Set();
            _mutex.WaitOne();
            _mutex.ReleaseMutex();
         }
      }

      /// <summary>
      /// Implements a temporary locked-state hold on OFM. 
      /// </summary>
      private sealed class ReleaseReservation : IDisposable
      {
         private readonly ApplicationMutex _parent;

         public ReleaseReservation(ApplicationMutex parent)
         {
            _parent = parent;
            // The mutex is released while the reservation is constructed. It is taken again only
            // when the reservation is disposed.
            parent.Release();
         }

         public void Dispose()
         {
            // Reacquiring blocks until the worker owns the mutex again.
            _parent.Acquire();
         }
      }
   }
}
