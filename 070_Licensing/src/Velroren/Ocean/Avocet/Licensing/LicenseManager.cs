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
		LicenseReconnectDelegate m_LicenseReconnectCallback;
		LicenseReconnectSuccessDelegate m_LicenseReconnectSuccessCallback;

        NotifyConnectionLostDelegate m_ServerConnectionLostCallback;
        NotifyConnectionReestablishedDelegate m_ServerConnectionReestablishedCallback;
		NotifySubscriptionChangeDelegate m_NotifySubscriptionChangeCallback;        
		NotifyDelfiSessionExpiredDelegate m_NotifyDelfiSessionExpiredCallback;
		NotifyDelfiSessionRestoredDelegate m_NotifyDelfiSessionRestoredCallback;


		// Handles to native code
		unsafe Velroren.License.DEVOLicenseManager* m_NativeLicenseManager;
		private static unsafe Velroren.License.LicenseHost* m_LicenseHost;

		// Unmanaged callback functions
		unsafe Callback* m_UnmanagedCallbacks;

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
		 * Return whether the manager has been initialized.
		 * 
		 * */
		[return: MarshalAs(UnmanagedType.U1)]
		public Boolean IsInitialized()
		{
            if (m_LicenseManager == null)
                return false; 

			IntPtr lastError = IntPtr.Zero;
			unsafe
			{
				lastError = m_LicenseManager.m_NativeLicenseManager->GetLastError();
			}

			if (lastError == IntPtr.Zero)
				return true;
			else
				return false;
		}
		public string getLastErrorMessage()
		{
			return m_LastErrorMessage;
		}


		public static void ExternFailureCallback()
		{
			m_LicenseManager.m_LicenseFailureCallback();
		}



		static unsafe LicenseManager()
		{
            m_LicenseHost = (Velroren.License.LicenseHost*)0;
        }
	}


}
