/*
 * Provides two implementations of ILicenseService: a stub that only toggles its flag, and a real
 * service that checks one fixed feature out of, and back in to, a lazily created LicenseManager on
 * background tasks. The real service stores the checkout task, and the HasLicense getter waits for
 * that task, so CheckoutLicenseAsync has to run before the flag is read. The license manager
 * reports connection, reconnection, subscription and session events through callbacks. Each
 * callback rewrites the shared _hasLicense flag, either clearing it or asking again whether the
 * feature is still valid, and reports the event through the status sink built in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Velroren.Ocean.Avocet.Licensing;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Diagnostics.Serialization;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApiHost
{
    /// <summary>
    /// Grants the license at once and synchronously, with no license manager; check-in and cleanup
    /// return tasks that are already complete.
    /// </summary>
    internal class StubLicenseService : ILicenseService
    {
        public bool HasLicense { get; private set; }

        public void CheckoutLicenseAsync()
        {
            HasLicense = true;
        }

        public Task CheckinLicenseAsync()
        {
            HasLicense = false;
            return Task.FromResult(0);
        }

        public Task CleanUp()
        {
            return Task.FromResult(0);
        }
    }

    internal class LicenseService : ILicenseService
    {
        private bool            _hasLicense;
        /// <summary>
        /// Stays null until CheckoutLicenseAsync assigns it, and the HasLicense getter blocks on
        /// it.
        /// </summary>
        private Task<bool>      _checkoutLicenseTask;
        private const string    PsnToolkitFeature = "PIPESIM_Python_Toolkit";
        private readonly IStatus _status;
        /// <summary>
        /// The manager is built on the first access to Value, so it and its callback wiring exist
        /// only once a checkout, check-in, cleanup or reconnect query needs them.
        /// </summary>
        private readonly Lazy<LicenseManager> _licensingLazy;

        public LicenseService()
        {
            // Prefers a status stream that writes JSON to standard error; if creating it gives no
            // value, a readable status named after this class is used instead.
            IStrictOption<IStatus> streamingStatus = Status.CreateStreaming(Console.OpenStandardError(), StreamingJsonStyle.StringableList, Status.DoNothing());
            _status = streamingStatus.IsSome ? streamingStatus.Value : Status.AnyReadable(nameof(LicenseService));
            _licensingLazy = new Lazy<LicenseManager>(CreateLicenseManager);
        }

        /// <summary>
        /// Returns the state of the license
        /// </summary>
        public bool HasLicense
        {
            get
            {
                // Waits for the checkout to finish, so the first read reflects the checkout
                // result; once that task is done, later updates made by the callbacks are read
                // directly.
                _checkoutLicenseTask.Wait();
                return _hasLicense;
            }
            private set { _hasLicense = value; }
        }

        /// <summary>
        /// Checkout license
        /// </summary>
        public void CheckoutLicenseAsync()
        {
            // The task is stored rather than returned, and its boolean result is read only through
            // the flag; a second call replaces the stored task, so HasLicense then waits on the
            // newest one.
            _checkoutLicenseTask = Task.Factory.StartNew(() => CheckoutLicenseInternal(PsnToolkitFeature));
        }

        /// <summary>
        /// Check in license
        /// </summary>
        public Task CheckinLicenseAsync()
        {
            return Task.Factory.StartNew(() => CheckinLicenseInternal(PsnToolkitFeature));
        }

        /// <summary>
        /// Cleanup license service
        /// </summary>
        public Task CleanUp()
        {
            // Reading Value here creates the license manager if nothing has used it yet, just so
            // that it can be cleaned up.
            return Task.Factory.StartNew(() => _licensingLazy.Value.CleanUp());
        }

        /// <summary>
        /// Checks out a license for the feature given
        /// </summary>
        /// <param name="feature">feature that you want to check the license out for</param>
        /// <returns>true if the license was checked out</returns>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        private bool CheckoutLicenseInternal(string feature)
        {
            Stopwatch stopWatch = Stopwatch.StartNew();
            // The checkout result becomes the flag; on failure the warning is both signalled and
            // recorded as a status entry with a fixed identifier, and the message is stored under
            // a feature key.
            _hasLicense = _licensingLazy.Value.Checkout(feature);
            if (!_hasLicense)
            {
                string message = string.Format(Resources.LicenseError, feature);
                _status.SignalWarning(message);
                _status.AddStatusEntry(StatusEntryKind.Warning, DateTime.UtcNow, new Guid(Resources.LicenseErrorGuid), message, null, new Dictionary<string, string> { { "feature", message } });
            }
            else
            {
                _status.SignalMessage(string.Format(Resources.LicenseCheckoutSuccess, feature));
            }

            // The elapsed time covers the checkout call and its status signalling and is reported
            // in milliseconds.
            stopWatch.Stop();
            _status.SignalMessage(string.Format(Resources.LicenseTimeMessage, stopWatch.ElapsedMilliseconds));
            return _hasLicense;
        }
        
        /// <summary>
        /// Checks in a license for the feature given.
        /// </summary>
        /// <param name="feature">feature which you wish to check the license back in for</param>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        private void CheckinLicenseInternal(string feature)
        {
            // The success message is signalled only after Checkin returns, so an exception from
            // Checkin skips it.
            _licensingLazy.Value.Checkin(feature); 
            _status.SignalMessage(string.Format(Resources.LicenseCheckInSuccess, feature));
        }

        /// <summary>
        /// Failure, reconnect in progress, connection loss and session expiry all clear the flag;
        /// the callbacks for restored service instead set it from LicenseIsValid for the fixed
        /// feature.
        /// </summary>
        private void LicenseManagerFailureCallBack()
        {
            _hasLicense = false;
            _status.SignalError(Resources.LicenseFailure);
        }

        private void LicenseManagerReconnectCallBack()
        {
            _hasLicense = false;
            _status.SignalMessage(Resources.LicenseReconnecting);
        }

        private void LicenseManagerReconnectSuccessCallBack()
        {
            _hasLicense = _licensingLazy.Value.LicenseIsValid(PsnToolkitFeature);
            if (_hasLicense)
            {
                _status.SignalMessage(Resources.LicenseReconnectSuccess);
            }
            else
            {
                _status.SignalWarning(Resources.LicenseReconnectFailed);
            }
        }

        private void LicenseManagerConnectionLostCallBack()
        {
            _hasLicense = false;
            _status.SignalError(CoreStrings.NotifyConnectionLost);
        }

        private void LicenseManagerConnectionReestablishedCallBack()
        {
            _hasLicense = _licensingLazy.Value.LicenseIsValid(PsnToolkitFeature);
            // If the license is no longer valid, the not-valid text is added to the end of the
            // same notification rather than sent as a separate message.
            _status.SignalMessage(_hasLicense ? CoreStrings.NotifyConnectionReestablished : CoreStrings.NotifyConnectionReestablished + GetLicenseNotValidMessage());
        }

        private void LicenseManagerSubscriptionChangeCallBack()
        {
            _hasLicense = _licensingLazy.Value.LicenseIsValid(PsnToolkitFeature);
            _status.SignalMessage(_hasLicense ? CoreStrings.NotifySubscriptionChange : CoreStrings.NotifySubscriptionChange + GetLicenseNotValidMessage());
        }

        private void LicenseManagerDelfiSessionExpiredCallBack()
        {
            _hasLicense = false;
            _status.SignalMessage(CoreStrings.NotifyDelfiSessionExpired);
        }

        private void LicenseManagerDelfiSessionRestoredCallBack()
        {
            _hasLicense = _licensingLazy.Value.LicenseIsValid(PsnToolkitFeature);
            _status.SignalMessage(_hasLicense ? CoreStrings.NotifyDelfiSessionRestored : CoreStrings.NotifyDelfiSessionRestored + GetLicenseNotValidMessage());
        }

        private static string GetLicenseNotValidMessage()
        {
            return Resources.LicenseNotValid;
        }

        /// <summary>
        /// Creates an instance of a license manager class.
        /// </summary>
        private LicenseManager CreateLicenseManager()
        {
            // The eight callbacks are passed by position, so their order has to match the order of
            // the LicenseManager constructor's parameters.
            return new LicenseManager(LicenseManagerFailureCallBack, LicenseManagerReconnectCallBack,
                LicenseManagerReconnectSuccessCallBack, LicenseManagerConnectionLostCallBack,
                LicenseManagerConnectionReestablishedCallBack, LicenseManagerSubscriptionChangeCallBack,
                LicenseManagerDelfiSessionExpiredCallBack, LicenseManagerDelfiSessionRestoredCallBack);
        }
    }
}
