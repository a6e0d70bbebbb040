namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Actions
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Desktop.Services.Presentation.Rules;

    /// <summary>
    /// Gives equipment of an older project a surface location with physical and schematic
    /// coordinates: the physical ones first, as the schematic ones are copied from them.
    /// </summary>
    public class EquipmentAction : IDomainAction
    {
        private readonly IList<Equipment> _equipment;

        public EquipmentAction(IList<Equipment> equipment)
        {
            _equipment = equipment;
            // Read before the rules fill missing coordinates in.
            HasGisLocation = equipment.Any(item => SurfaceLocation.IsValidPhysicalLocation(item.Location as SurfaceLocation));
        }

        /// <summary>True when any of the equipment had a physical location before the fix.</summary>
        public bool HasGisLocation { get; }

        public IEnumerable<IDomainRule> Execute(INuTransaction t)
        {
            foreach (var equipment in _equipment)
            {
                yield return new EquipmentSurfaceLocationRule(equipment, new Point(0, 0));
                yield return new EquipmentSchematicLocationRule(equipment);
            }
        }
    }
}
