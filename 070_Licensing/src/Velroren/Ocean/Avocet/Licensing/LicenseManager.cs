/*
 * Wraps a native licence engine for managed callers. The constructor stores the host's callbacks,
 * builds the unmanaged callback object from the reconnect pair, creates the native manager,
 * records any start-up error text and then publishes itself as the static instance. Checkout,
 * Checkin, LicenseIsValid and CleanUp pass straight through to the native manager. IsInitialized
 * and ExternFailureCallback go through the static instance, so a constructor must have run first,
 * and each later construction replaces that instance.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Velroren.License;

namespace Velroren.Ocean.Avocet.Licensing
{
	/**
	* 
	* This is a wrapper around the DEVO License manager.
	*
	*/
	[Guid("666F1A93-5307-4ACA-9DF6-4C89FBC2156A")]
	public class LicenseManager
	{
		// Managed callback delegates
		LicenseFailureDelegate m_LicenseFailureCallback;
		/// <summary>
		/// The reconnect pair below is the only one handed to the native Callback object; holding
		/// them in fields keeps them referenced by this manager.
		/// </summary>
		LicenseReconnectDelegate m_LicenseReconnectCallback;
		LicenseReconnectSuccessDelegate m_LicenseReconnectSuccessCallback;

        NotifyConnectionLostDelegate m_ServerConnectionLostCallback;
        NotifyConnectionReestablishedDelegate m_ServerConnectionReestablishedCallback;
		NotifySubscriptionChangeDelegate m_NotifySubscriptionChangeCallback;        
		NotifyDelfiSessionExpiredDelegate m_NotifyDelfiSessionExpiredCallback;
		NotifyDelfiSessionRestoredDelegate m_NotifyDelfiSessionRestoredCallback;


		// Handles to native code
		Velroren.License.DEVOLicenseManager m_NativeLicenseManager;
		private static unsafe Velroren.License.LicenseHost* m_LicenseHost;

		// Unmanaged callback functions
		Callback m_UnmanagedCallbacks;

		// For message exchange
		object m_PassMessageLock;

        LicenseFailureDelegate m_Instance;

        private string m_PassedMessage;

        /**
		 * 
		 * Singleton
		 * 
		 * */
        private static LicenseManager m_LicenseManager;
        public static LicenseManager Instance    
        {
            get 
            {
                return m_LicenseManager;
            }
        }


		private string m_LastErrorMessage = null;

		/**
		 * 
		 * Starts the licence engine with the host's callbacks and becomes the Instance. The engine's
		 * start-up error, if any, is kept for getLastErrorMessage and IsInitialized.
		 * 
		 * */
		public LicenseManager(LicenseFailureDelegate licenseFailure, LicenseReconnectDelegate licenseReconnect,
			LicenseReconnectSuccessDelegate licenseReconnectSuccess, NotifyConnectionLostDelegate connectionLost,
			NotifyConnectionReestablishedDelegate connectionReestablished, NotifySubscriptionChangeDelegate subscriptionChange,
			NotifyDelfiSessionExpiredDelegate delfiSessionExpired, NotifyDelfiSessionRestoredDelegate delfiSessionRestored)
		{
			m_LicenseFailureCallback = licenseFailure;
			m_LicenseReconnectCallback = licenseReconnect;
			m_LicenseReconnectSuccessCallback = licenseReconnectSuccess;
			m_ServerConnectionLostCallback = connectionLost;
			m_ServerConnectionReestablishedCallback = connectionReestablished;
			m_NotifySubscriptionChangeCallback = subscriptionChange;
			m_NotifyDelfiSessionExpiredCallback = delfiSessionExpired;
			m_NotifyDelfiSessionRestoredCallback = delfiSessionRestored;

			// The failure callback is not passed here; native code reaches it through the static
			// ExternFailureCallback instead.
			m_UnmanagedCallbacks = new Callback(m_LicenseReconnectCallback, m_LicenseReconnectSuccessCallback);
			m_NativeLicenseManager = new Velroren.License.DEVOLicenseManager(m_UnmanagedCallbacks);
			// A non-zero pointer is an ANSI error string, copied into managed text once here, so
			// m_LastErrorMessage stays a start-up snapshot.
			IntPtr lastError = m_NativeLicenseManager.GetLastError();
			if (lastError != IntPtr.Zero)
				m_LastErrorMessage = Marshal.PtrToStringAnsi(lastError);

			// Assigned last, so Instance is set only after the native manager exists; constructing
			// another manager overwrites it.
			m_LicenseManager = this;
		}

		/**
		 * 
		 * Checks out the feature; false when the engine refuses it.
		 * 
		 * */
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Checkout(string feature)
		{
			return m_NativeLicenseManager.Checkout(feature);
		}

		public void Checkin(string feature)
		{
			m_NativeLicenseManager.Checkin(feature);
		}

		/**
		 * 
		 * Whether the feature is licensed to this process: held already, or checked out now.
		 * 
		 * */
		[return: MarshalAs(UnmanagedType.U1)]
		public bool LicenseIsValid(string feature)
		{
			return m_NativeLicenseManager.LicenseIsValid(feature);
		}

		public void CleanUp()
		{
			m_NativeLicenseManager.CleanUp();
		}

		/**
		 * 
		 * Return whether the manager has been initialized.
		 * 
		 * */
		[return: MarshalAs(UnmanagedType.U1)]
		public Boolean IsInitialized()
		{
            // Reads the static instance rather than this object, so the answer is about the most
            // recently constructed manager.
            if (m_LicenseManager == null)
                return false; 

			IntPtr lastError = IntPtr.Zero;
			unsafe
			{
				// Asks the engine again instead of using m_LastErrorMessage, so an error state
				// that changes after start-up shows up here.
				lastError = m_LicenseManager.m_NativeLicenseManager.GetLastError();
			}

			if (lastError == IntPtr.Zero)
				return true;
			else
				return false;
		}
		/// <summary>
		/// Null when the engine reported no error at construction.
		/// </summary>
		public string getLastErrorMessage()
		{
			return m_LastErrorMessage;
		}


		public static void ExternFailureCallback()
		{
			// Static entry point that forwards to the failure delegate of the latest instance;
			// with no instance constructed yet this throws a NullReferenceException.
			m_LicenseManager.m_LicenseFailureCallback();
		}



		static unsafe LicenseManager()
		{
            // The native host pointer starts out null.
            m_LicenseHost = (Velroren.License.LicenseHost*)0;
        }
	}


}
