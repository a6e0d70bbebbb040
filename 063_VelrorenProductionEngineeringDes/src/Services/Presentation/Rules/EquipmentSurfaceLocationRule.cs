/*
 * Makes sure equipment has a surface location whose physical coordinates are filled. Any other
 * kind of location is replaced, and missing coordinates are taken from a supplied start point.
 * Every write happens under a lock on the caller's transaction, and no follow-up rules are
 * returned.
 */
using Velroren.Production.Engineering.Desktop.Services.Presentation.Rules;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using System.Collections.Generic;
using System.Linq;
using System.Windows;


namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Rules
{
    internal class EquipmentSurfaceLocationRule : IDomainRule
    {
        private readonly Equipment _equipment;
        /// <summary>
        /// This is the fallback position: X becomes the physical longitude and Y the physical
        /// latitude.
        /// </summary>
        private readonly Point _startLocation;

        public EquipmentSurfaceLocationRule(Equipment equipment, Point startLocation)
        {
            _equipment = equipment;
            _startLocation = startLocation;
        }

        public IEnumerable<IDomainRule> Execute(INuTransaction t)
        {
            // The is test is also false for null, so this branch runs when the equipment has no
            // location as well.
            if (!(_equipment.Location is SurfaceLocation))
            {
                t.Lock(_equipment);
                FacadeAccessor.Delete(_equipment.Location);
            }

            if (_equipment.Location == null)
            {
                t.Lock(_equipment);
                // The new location starts with all four values set to NaN, so the checks below
                // fill the physical pair from the start point.
                _equipment.Location = _equipment.Network.CreateSurfaceLocation(
                    double.NaN,
                    double.NaN,
                    double.NaN,
                    double.NaN);
            }

            var surfaceLocation = _equipment.Location as SurfaceLocation;

            t.Lock(surfaceLocation);
            if (surfaceLocation.PhysicalLongitude.IsNaNOrInfinity())
            {
                surfaceLocation.PhysicalLongitude = _startLocation.X;
            }

            if (surfaceLocation.PhysicalLatitude.IsNaNOrInfinity())
            {
                surfaceLocation.PhysicalLatitude = _startLocation.Y;
            }


            return Enumerable.Empty<IDomainRule>();
        }


    }
}
