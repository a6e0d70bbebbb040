/*
 * Repairs the schematic coordinates of equipment placed on the surface. Inside the caller's
 * transaction, it fills any non-finite schematic longitude or latitude from the matching physical
 * value, and it returns no follow-up rules.
 */
using Velroren.Production.Engineering.Desktop.Services.Presentation.Rules;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using System.Collections.Generic;
using System.Linq;
using System.Windows;


namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Rules
{
    internal class EquipmentSchematicLocationRule : IDomainRule
    {
        private readonly Equipment _equipment;

        public EquipmentSchematicLocationRule(Equipment equipment)
        {
            _equipment = equipment;
        }

        public IEnumerable<IDomainRule> Execute(INuTransaction t)
        {
            var location = _equipment.Location as SurfaceLocation;
            // Equipment with no location, or with a location of another kind, is left unchanged.
            if (location == null)
            {
                return Enumerable.Empty<IDomainRule>();
            }

            // When both values are finite there is nothing to repair, so no warning is logged and
            // nothing is locked.
            if (!location.SchematicLongitude.IsNaNOrInfinity() && !location.SchematicLatitude.IsNaNOrInfinity())
            {
                return Enumerable.Empty<IDomainRule>();
            }

            NuLogger.Warn(string.Format(CoreStrings.FixingGeographicalSchematicLocation, _equipment.Name));
            // The location is locked before either coordinate is written. Each axis is then
            // checked separately, so a valid schematic longitude is kept while only a NaN or
            // infinite latitude is replaced.
            t.Lock(location);
            if (location.SchematicLongitude.IsNaNOrInfinity())
            {
                location.SchematicLongitude = location.PhysicalLongitude;
            }

            if (location.SchematicLatitude.IsNaNOrInfinity())
            {
                location.SchematicLatitude = location.PhysicalLatitude;
            }

            return Enumerable.Empty<IDomainRule>();
        }
    }
}
