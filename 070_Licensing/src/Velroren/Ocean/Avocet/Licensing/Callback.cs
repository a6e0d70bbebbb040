// Written for the build: the engine callback of this assembly's native half (absent), over the
// engine's ICallback (028). The engine calls it when a held licence is lost, while its heartbeat
// retries the licence server, and when the server answers again.
using Velroren.License;

namespace Velroren.Ocean.Avocet.Licensing
{
    internal class Callback : ICallback
    {
        private readonly LicenseReconnectDelegate m_Reconnect;
        private readonly LicenseReconnectSuccessDelegate m_ReconnectSuccess;

        internal Callback(LicenseReconnectDelegate reconnect, LicenseReconnectSuccessDelegate reconnectSuccess)
        {
            m_Reconnect = reconnect;
            m_ReconnectSuccess = reconnectSuccess;
        }

        public override void licenseLost(string feature)
        {
            LicenseManager.ExternFailureCallback();
        }

        public override void connectionLost(string feature, int num, int total, int interval)
        {
            m_Reconnect();
        }

        public override void connectionReestablished(string feature, int num)
        {
            m_ReconnectSuccess();
        }
    }
}
