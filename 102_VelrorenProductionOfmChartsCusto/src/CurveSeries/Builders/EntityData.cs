using Velroren.Production.Ofm.Api;

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Builders
{
    /// <summary>
    /// An entity a curve container plots, and whether it stands for the current entity.
    /// </summary>
    public class EntityData
    {
        public EntityData(Entity entity, bool isCurrent)
        {
            Entity = entity;
            IsCurrent = isCurrent;
        }

        public Entity Entity { get; }

        public bool IsCurrent { get; }
    }
}
