// Written for the build: the host's callback types, which LicenseManager's constructor takes
// (the host passes its own handlers, 063's LicenseController and 091's LicenseService).
namespace Velroren.Ocean.Avocet.Licensing
{
    public delegate void LicenseFailureDelegate();

    public delegate void LicenseReconnectDelegate();

    public delegate void LicenseReconnectSuccessDelegate();

    public delegate void NotifyConnectionLostDelegate();

    public delegate void NotifyConnectionReestablishedDelegate();

    public delegate void NotifySubscriptionChangeDelegate();

    public delegate void NotifyDelfiSessionExpiredDelegate();

    public delegate void NotifyDelfiSessionRestoredDelegate();
}
