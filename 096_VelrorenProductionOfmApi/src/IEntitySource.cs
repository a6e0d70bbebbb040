using Velroren.Production.Common.Diagnostics;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// A workspace item that can supply the entity it stands for.
    /// </summary>
    public interface IEntitySource : IObjectSource<Entity>
    {
    }
}
