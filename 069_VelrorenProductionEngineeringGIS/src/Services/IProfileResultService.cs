using System;
using Velroren.Production.Engineering.Common.Services;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
    /// <summary>Publishes the profile results of the latest simulation once connected.</summary>
    public interface IProfileResultService : IObservable<ProfileResultEntry>, IDisposable
    {
        void Connect();

        IDisposable Subscribe(Action<ProfileResultEntry> onNext);
    }
}
