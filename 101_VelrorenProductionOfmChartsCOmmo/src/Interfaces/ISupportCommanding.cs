using Velroren.Production.Ofm.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    // Public interface, consumed by an non-packaged project. Do not change lightly.
    public interface ISupportCommanding
    {
        ICommandStrip CommandStrip { get; }
    }
}
