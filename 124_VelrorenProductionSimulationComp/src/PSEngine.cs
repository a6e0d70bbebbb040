using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Collections;
using System.Threading;
using Velroren.Production.Engineering.Model.StandardDomain;
using System.Timers;
using System.Collections.Concurrent;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Simulation.Components
{
	/// <summary>
	/// Class encapsulating direct access to the PipeSim Simulation Engine DLL.
	/// </summary>
	internal static class PSEngine 
	{
        /// <summary>
        /// Applies both to waiting for the engine lock and to the timer intervals. The
        /// EngineTimeout setter clamps it to zero or more.
        /// </summary>
        private static int ENGINE_TIMEOUT = 30000; // in ms
        private static System.Timers.Timer m_timer = new System.Timers.Timer();
        /// <summary>
        /// Created stopped (due time Infinite). LockEngine starts it and UnlockEngine stops it
        /// again once the last nested user has released the engine.
        /// </summary>
        private static System.Threading.Timer m_tTtimer = new System.Threading.Timer(TimerHandler, null, Timeout.Infinite, PSEngine.ENGINE_TIMEOUT);

        #region Members

        private static UserErrorCallback m_errorCallback; // client registered callback
        /// <summary>
        /// Kept in a static field so the delegate handed to native code stays reachable and is not
        /// collected while the engine can still call it.
        /// </summary>
        private static PSErrorCallback m_PSErrorCallback = new PSErrorCallback(DefaultErrorCallback);
        private static PSError m_error = null;
        /// <summary>
        /// Message numbers already seen. DefaultErrorCallback adds to it and nothing shown here
        /// clears it, so each number reaches user callbacks at most once per process.
        /// </summary>
        private static ArrayList errorCodes = new ArrayList();

        /// Used for threading sync
        private static object m_lock = new object();
        /// <summary>
        /// Stack of the users holding the engine on the owning thread. It allows nested LockEngine
        /// calls, and its top is the generator attached to errors.
        /// </summary>
        private static ConcurrentStack<object> m_currentUserStack = new ConcurrentStack<object>();
        private static volatile Thread m_currentThread = null;
        /// <summary>
        /// Created signalled so that the first caller gets the lock without waiting. UnlockEngine
        /// signals it again after the outermost unlock.
        /// </summary>
        private static AutoResetEvent m_event = new AutoResetEvent(true);

        private static readonly NativeMethodInvoker _bjaq = new NativeMethodInvoker("BJAQ.DLL");
        private static readonly NativeMethodInvoker _etc = new NativeMethodInvoker("ETC.DLL");

        private static PSError.ErrorSeverity m_warningLevel = PSError.ErrorSeverity.Warning;
        private static PSError.ErrorSeverity m_exceptionLevel = PSError.ErrorSeverity.Critical;
        #endregion

        #region Static Constructor
        static PSEngine() 
        {
            m_timer.Elapsed             += new ElapsedEventHandler(TimeoutHandler);
            m_timer.AutoReset           = false;
            m_timer.Interval            = ENGINE_TIMEOUT;
            m_timer.Enabled             = false;
            RegisterDefaultCallback();
            // Runs once when the type is first used, so this debug flag is already on before any
            // engine call made through this class.
            BlackOilPSFluid.SetDebug(58, true);
        }
        #endregion

        private static void TimerHandler(object state)
        {
        }

        private static void TimeoutHandler(object sender, ElapsedEventArgs e)
        {
            // This handler runs on a timer thread, so the exception does not reach the thread that
            // is calling the engine.
            throw new PSException("Timeout occurred while a PipeSim component was executing an engine call");
        }

        #region Native calls mapping
        private delegate void _eman_set_callback(PSErrorCallback callback);
        /// <summary>
        /// The method delegate is looked up by name each time it is called; the native export name
        /// differs from the wrapper's name.
        /// </summary>
        private static void eman_set_callback(PSErrorCallback callback) { _bjaq.GetMethod<_eman_set_callback>("c_eman_set_callback_force").Invoke(callback); }
        private delegate void _bjaq_logger_start_c(string fname);
        private static void bjaq_logger_start_c(string fname) { _bjaq.GetMethod<_bjaq_logger_start_c>("bjaq_logger_start_c").Invoke(fname); }
        private delegate void _bjaq_logger_end_c();
        private static void bjaq_logger_end_c() { _bjaq.GetMethod<_bjaq_logger_end_c>("bjaq_logger_end_c").Invoke(); }
        private delegate void _etc_setup_c(int attribute, int ival);
        private static void etc_setup_c(int attribute, int ival) { _etc.GetMethod<_etc_setup_c>("etc_setup_c").Invoke(attribute, ival); }
        #endregion

        #region Debug and Logging APIs
        /// <summary>
        /// Starts logging all errors to a log file.<seealso cref="PSEngine.StopLogging"/>
        /// </summary>
        /// <param name="logfile">File name to write log messages into</param>
        public static void StartLogging(string logfile)
        {
            bjaq_logger_start_c(logfile);
            // Attribute 1 turns on logging inside the second native library; StopLogging passes 0
            // to turn it off.
            etc_setup_c(1, 1);
            BlackOilPSFluid.Logging = true;
            Completion.Logging = true;
            FluidStream.Logging = true;
        }

        /// <summary>
        /// Stops logging all errors.<seealso cref="PSEngine.StartLogging"/> 
        /// </summary>
        public static void StopLogging()
        {
            // The component loggers are switched off before the native log is closed, so no
            // messages are written after it ends.
            etc_setup_c(1, 0);
            BlackOilPSFluid.Logging = false;
            Completion.Logging = false;
            FluidStream.Logging = false;
            bjaq_logger_end_c();
        }

        /// <summary>
        /// Function to set run time debug flags
        /// </summary>
        /// <param name="flag">The debug flag to set (BP_DEBUG, PSCHEME_DEBUG)</param>
        /// <param name="val">true/false to set/reset the flag</param>
        public static void SetDebug(DebugFlags flag, bool val)
        {
            Completion.SetDebug(flag, val);
            FluidStream.SetDebug(flag, val);
        }
        #endregion

        #region Callback registration and error handling methods
        /// <summary>
        /// Registers a callback function for receiving engine errors
        /// </summary>
        /// <param name="callback">A delegate (or a pointer to function) that has a signature matching <see cref="UserErrorCallback"/></param>
        public static event UserErrorCallback UserError
        {
            add
            {
                // The native callback is registered again when the first subscriber arrives.
                // Removing every subscriber does not unregister it, and the default handler still
                // records errors afterwards.
                if (m_errorCallback == null)
                {
                    eman_set_callback(m_PSErrorCallback);
                }

                m_errorCallback += value;
            }
            remove
            {
                m_errorCallback -= value;
            }
        }

        /// <summary>
        /// Called from the static constructor. It clears any user subscribers, registers the
        /// native-facing delegate with the engine and returns it.
        /// </summary>
        private static PSErrorCallback RegisterDefaultCallback()
        {
            m_errorCallback = null; // no user callback registered
            eman_set_callback(m_PSErrorCallback);
            return m_PSErrorCallback;
        }

        /// <summary>
        /// Called by the native engine. messageText holds noOfLines fixed-width rows of
        /// messageTextLen characters each, which this method joins into one message.
        /// </summary>
        public static void DefaultErrorCallback
        (
            [MarshalAs(UnmanagedType.LPTStr)]string fname, 
            int		   fnameLen, 
            ref int 	 messageNo,
            ref int 	 messageSeverity1,
            ref int 	 messageSeverity2,
            ref int 	 errorTally,
            [MarshalAs(UnmanagedType.LPTStr)]string messageText,
            int		   messageTextLen,
            ref int 	 noOfLines,
            ref int 	 yourSupFlag,
            ref int 	 mySupFlag
        )
        {
            // The higher of the two severities reported by the engine decides both user dispatch
            // and exception escalation.
            int messageSeverity = Math.Max(messageSeverity1, messageSeverity2);
            PSError.ErrorSeverity severity = (PSError.ErrorSeverity)messageSeverity;

            // If the marshalled text is shorter than rows times width, the whole text is treated
            // as a single row so that slicing does not run past its end.
            if (messageText.Length < messageTextLen * noOfLines)
            {
                // The platform - mono/.NET may not be passing the entire error string
                // avoid empty error dialog with no text
                noOfLines = 1; 
                messageTextLen = messageText.Length;
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < noOfLines; i++)
            {
                #region Build Message String
                // Chop off the null character ... so that
                // the accumulated string has events separated
                string errStr = PipesimCSLink.PsUtilities.CharArrayToString(messageText.ToCharArray(i * messageTextLen, messageTextLen));
                // Later rows are indented with a tab and separated by newlines. Example: rows "A"
                // and "B" become "A\n\tB".
                errStr = (i > 0) ? "\t" + errStr : errStr;
                sb.Append(i == noOfLines - 1 ? errStr : (errStr + "\n"));
                #endregion
            }
            object currentUser;
            m_currentUserStack.TryPeek(out currentUser);

            PSError psError = new PSError(sb.ToString(), (PSError.PSErrorCode)messageNo, severity, currentUser);
            // User callbacks fire only for a severity of at least WarningLevel and only the first
            // time a message number is seen.
            if (m_errorCallback != null && severity >= m_warningLevel && !errorCodes.Contains(messageNo))
            {
                m_errorCallback(psError);
            }

            // Only the first error at or above ExceptionLevel is kept until ClearErrors, so later
            // errors do not overwrite the cause that gets thrown.
            if (severity >= m_exceptionLevel && m_error == null)
            {
                m_error = psError;
            }

            // Maintain a list of codes for errors that have already been dispatched
            errorCodes.Add(messageNo);

        }
		
        /// <summary>
        /// Curent minimum Severity level that will trigger the invoking of the user callback.
        /// </summary>
        public static PSError.ErrorSeverity WarningLevel
        {
            get { return PSEngine.m_warningLevel; }
            set { PSEngine.m_warningLevel = value; }
        }
        
        /// <summary>
        /// An exception is thrown when the engine generates an error with <see cref="Severity"/> that is >= ExceptionLevel.
        /// Any callback that was invoked with the same Severity level could have resulted in the exception being thrown.
        /// </summary>
        public static PSError.ErrorSeverity ExceptionLevel
        {
            get { return PSEngine.m_exceptionLevel; }
            set { PSEngine.m_exceptionLevel = value; }
        }

        private static void ClearErrors()
        {
            m_error = null;
        }

        private static void ThrowErrors()
        {
            PSError lastError = m_error;
            
            // Clear error before throwing exception so 
            // users can call LockEngine() from the catch block
            ClearErrors(); 

            if (lastError != null) 
            {
                throw new PSSimulationException("PipeSim Error: Severity = " + lastError.Severity.ToString() + "\n" + 
                    "Error Message: " + lastError.Message, 
                    lastError);
            }
        }

        /// <summary>
        /// The latest error generated by engine that caused the <see cref="PSSimulationException"/> to be thrown.
        /// </summary>
        public static PSError LastError
        {
            get {return m_error;}
        }

        /// <summary>
        /// Timeout period for each PipeSim engine call in milliseconds.
        /// </summary>
        public static int EngineTimeout
        {
            get { return PSEngine.ENGINE_TIMEOUT; }
            set
            {
                // Negative values become 0. The System.Timers interval set on the next line throws
                // for values that are not positive, so 0 fails there.
                PSEngine.ENGINE_TIMEOUT = Math.Max(0, value);
                PSEngine.m_timer.Interval = PSEngine.ENGINE_TIMEOUT;
            }
        }

        #endregion

        #region Locking Engine
        /// <summary>
        /// Engine locking method used to prevent concurrent accesses to the open PipeSim Engine.
        /// </summary>
        /// <param name="currentUser">
        /// The object requesting access to the Engine, displayed in the exception
        /// if another caller already has a lock.
        /// </param>
        public static void LockEngine(object currentUser)
        {
            bool otherCallerHasAcquiredLock = false;
            lock (m_lock)
            {
                // The owning thread is read under m_lock so that it is seen together with the
                // write made during unlock.
                if (!ReferenceEquals(m_currentThread, Thread.CurrentThread)) otherCallerHasAcquiredLock = true;
            }

            if (otherCallerHasAcquiredLock)
            {
                if (m_event.WaitOne(PSEngine.ENGINE_TIMEOUT, false))
                {
                    lock (m_lock)
                    {
                        m_currentThread = Thread.CurrentThread;
                    }
                }
                else // Time-out occurred
                {
                    throw new PSException("Time-out occurred while waiting to acquire the exclusive lock to enter the PipeSim engine");
                }
            }

            m_currentUserStack.Push(currentUser);
            // Also takes the PVT toolbox monitor. This is re-entrant per thread, and every lock is
            // matched by an Exit in UnlockEngine.
            System.Threading.Monitor.Enter(Velroren.Production.Engineering.Model.StandardDomain.PVTToolboxSetup.PVTToolBoxLock);
            PSEngine.m_tTtimer.Change(0, ENGINE_TIMEOUT);
            // Errors left over from a previous engine session are discarded when the outermost
            // user takes the lock, so ThrowErrors reports only errors raised under this lock.
            if (otherCallerHasAcquiredLock) ClearErrors();
        }

        /// <summary>
        /// Releases the PipeSim Engine lock
        /// </summary>
        /// <param name="currentUser">
        /// The object calling this method, should be the same object passed into the preceding LockEngine call.
        /// </param>
        /// <exception cref="Velroren.Production.Simulation.Components.PSException">
        /// Thrown when an attempt is made to unlock when the engine is not locked or 
        /// the engine is locked by another caller.
        /// </exception>
        public static void UnlockEngine(object currentUser)
        {
            if (!ReferenceEquals(m_currentThread, Thread.CurrentThread))
            {
                throw new PSException("Attempt to unlock the engine by a caller who did not previously obtain a lock");
            }
            object lastUser;
            if (!m_currentUserStack.TryPeek(out lastUser) || !ReferenceEquals(currentUser, lastUser))
            {
                throw new PSException("Attempt to unlock the engine by a caller who did not previously obtain a lock");
            }
            // The user is popped and the monitor released before ThrowErrors, so a pending engine
            // error cannot leave the lock half held.
            m_currentUserStack.TryPop(out lastUser);
            System.Threading.Monitor.Exit(Velroren.Production.Engineering.Model.StandardDomain.PVTToolboxSetup.PVTToolBoxLock);
            try
            {
                ThrowErrors();
            }
            finally
            {
                // Ownership is released only when the outermost user unlocks; this happens even
                // when ThrowErrors throws.
                if (m_currentUserStack.Count == 0)
                {
                    m_tTtimer.Change(Timeout.Infinite, PSEngine.ENGINE_TIMEOUT);
                    lock (m_lock)
                    {
                        m_currentThread = null;
                        m_event.Set();
                    }
                }
                
            }
        }
        #endregion
       
        /// <summary>
        /// Dump given array of floats...used in debug logger
        /// </summary>
        /// <param name="title"></param>
        /// <param name="udArray"></param>
        /// <param name="tw"></param>
        public static void DumpUDoubleArray(string title, double[] udArray, TextWriter tw)
        {
            tw.Write( "\tArray "+title+":");
            if ( udArray != null )
            {
                for ( int i = 0; i < udArray.Length; i++ )
                {
                    // Each element is written with six significant digits.
                    tw.Write( " {0:g6}", udArray[i] );
                }
            }
            else
            {
                tw.Write(" NULL");
            }
            tw.WriteLine();
        }

        #region Delegates
        /// <summary>
        /// Signature of the error callback invoked by the engine.
        /// </summary>
        private delegate void PSErrorCallback
        (
            [MarshalAs(UnmanagedType.LPTStr)]string fname,
            int        fnameLen,
            ref int    messageNo,
            ref int    messageSeverity1,
            ref int    messageSeverity2,
            ref int    errorTally,
            [MarshalAs(UnmanagedType.LPTStr)]string messageText,
            int        messageTextLen,
            ref int    noOfLines,
            ref int    yourSupFlag,
            ref int    mySupFlag
        );

        /// <summary>
        /// Signature of the client callback receiving engine errors.
        /// </summary>
        /// <param name="error">The error generated by the engine</param>
        public delegate void UserErrorCallback(PSError error);
        #endregion
    }

    /// <summary>
    /// Public API for exposing engine lock and callback registration to other assemblies.
    /// Used by the command line tool and semi-analysis dlls included with source.
    /// Allows all library assemblies to be ildasm inspection safe.
    /// <seealso cref="PSEngine.LockEngine"/>
    /// <seealso cref="PSEngine.UnlockEngine"/>
    /// </summary>
    public static class PSEngineInterop
    {
        /// <summary>
        /// The engine lock is taken first, so the native callback is registered only while this
        /// caller holds the engine.
        /// </summary>
        public static void LockEngine(object currentUser, EngineErrorCallback callback)
        {
            PSEngine.LockEngine(currentUser);
            PnetNativeMethods.RegisterErrorCallback(callback);
        }

        /// <summary>
        /// Runs in the reverse order of LockEngine: the callback is unregistered while the engine
        /// is still held.
        /// </summary>
        public static void UnlockEngine(object currentUser)
        {
            PnetNativeMethods.UnregisterErrorCallback();
            PSEngine.UnlockEngine(currentUser);
        }
    }
}
