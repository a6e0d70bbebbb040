/*
 * Resolves unit measurement names to units of the international system, and reads the unit
 * measurement name declared on a double property through UnitMeasurementAttribute.
 */
namespace Velroren.Production.Engineering.WebApi.Encoding
{
    using System;
    using System.Linq.Expressions;
    using System.Reflection;

    using Velroren.Ocean.Units;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;

    public static class UnitHelpers
    {
        /// <summary>
        /// When set, this delegate replaces the service lookup in both GetUnit and GetSymbol, so
        /// units can come from somewhere other than the service directory. Setting it back to null
        /// restores the default lookup.
        /// </summary>
        internal static Func<string, IUnit> UnitImplFunc
        {
            get;set;
        }

        public static IUnit GetUnit(string unitMeasurement)
        {
            var unit = UnitImplFunc == null ? GetUnitImpl(unitMeasurement) : UnitImplFunc(unitMeasurement);

            return unit;
        }

        public static string GetSymbol(string unitMeasurement)
        {
            var unit = UnitImplFunc == null ? GetUnitImpl(unitMeasurement) : UnitImplFunc(unitMeasurement);

            return unit.DisplaySymbol;
        }

        /// <summary>
        /// The lambda must be a plain property access such as () =&gt; pair.Pressure, and the
        /// property must carry UnitMeasurementAttribute directly, because inherited attributes are
        /// not searched. Anything else throws from a cast, a null property or the index.
        /// </summary>
        public static string GetUnitMeasurement(Expression<Func<double>> propertyLambda)
		{
			var propInfo = GetPropertyInfo(propertyLambda);

			var UnitMeasureAttrs = propInfo.GetCustomAttributes(typeof(UnitMeasurementAttribute), false);
			var UnitMeasureAttr = (UnitMeasurementAttribute)UnitMeasureAttrs[0];

			return UnitMeasureAttr.UnitMeasurementName;
		}

		public static PropertyInfo GetPropertyInfo(Expression<Func<double>> propertyLambda)
		{
			var propertyMember = (MemberExpression)propertyLambda.Body;
			return propertyMember.Member as PropertyInfo;
		}

        private static IUnit GetUnitImpl(string unitMeasurement)
        {
            var productionUnitsService = ServiceDirectory.GetService<IProductionUnitsService>();
            // A missing service, unit system or catalog throws a plain Exception rather than
            // producing a null unit.
            if (productionUnitsService == null)
            {
                throw new Exception("productionUnitsService is null");
            }

            var unitSystem = productionUnitsService.InternationalSystem;
            var catalog = productionUnitsService.ProductionCatalog;
            if (unitSystem == null || catalog == null)
            {
                throw new Exception("catalog is null");
            }

            // The catalog maps the name to a measurement, and the international system then
            // supplies its unit, so the unit returned on this path comes from that system.
            var unit = unitSystem.GetUnit(catalog.GetUnitMeasurement(unitMeasurement));

            return unit;
        }
    }
}
