/*
 * Describes one unit for the web API. Id, symbols, name and description are copied at
 * construction. MeasurementInfo is taken from a map shared with other units of the same
 * measurement, or created and added to it. Scale and offset relative to the international system's
 * unit are computed on the first read of either property.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Velroren.Ocean.Units;
using Velroren.Ocean.Units.Extensible;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.WebApi.Stingray.Units
{
    public class UnitInfo
    {
        /// <summary>
        /// Runtime type of the converter the catalog returns for a unit to itself. It is captured
        /// by the first construction that gets one, is shared by all instances, and identifies
        /// identity conversions.
        /// </summary>
        private static Type s_unityConverterType;

        private static bool IsUnityConverter([NotNull] IUnitConverter converter)
        {
            // Exact type match, so only converters of that same class count as identity.
            return converter.GetType() == s_unityConverterType;
        }

        [NotNull] private IUnit _unit;
        [NotNull] private IProductionUnitsService _unitsService;

        /// <summary>
        /// NaN means "not computed". If the calculation exits early both stay NaN, and each later
        /// read tries again.
        /// </summary>
        private double _offset = Double.NaN;
        private double _scale = Double.NaN;

        public UnitInfo(IUnit unit, IDictionary<string, MeasurementInfo> idToMeasurementInfosMap, IProductionUnitsService unitsService)
        {
            // Keeps trying on later constructions until a catalog and converter are available.
            if (s_unityConverterType == null)
            {
                var catalog = unitsService.ProductionCatalog;
                if (catalog != null)
                {
                    var converter = catalog.GetConverter(unit, unit);
                    if (converter != null)
                    {
                        s_unityConverterType = converter.GetType();
                    }
                }
            }
            
            _unit = unit;
            _unitsService = unitsService;

            // Fields must be set first, because BuildUnitInfo reads _unit.
            BuildUnitInfo(idToMeasurementInfosMap);
        }

        public string Id { get; private set; }
        public string DisplaySymbol { get; private set; }
        public string Symbol { get; private set; }

        public string Name { get; private set; }
        public string Description { get; private set; }
        public double Offset
        {
            get
            {
                // One calculation fills both values, so reading Scale afterwards needs no second
                // pass.
                if (_offset.IsNaN())
                    CalculateScaleAndOffsetUsingSiSystemReference(_unit, _unitsService);
                return _offset;
            }
        }
        public double Scale
        {
            get
            {
                if (_scale.IsNaN())
                    CalculateScaleAndOffsetUsingSiSystemReference(_unit, _unitsService);
                return _scale;
            }
        }
        public MeasurementInfo MeasurementInfo { get; private set; }

        private void BuildUnitInfo([NotNull] IDictionary<string, MeasurementInfo> idToMeasurementInfosMap)
        {
            Id = BuildId( _unit );
            InitializeUnitInfo( _unit );
            // MeasurementInfo has to be set before Scale or Offset is read, because the
            // calculation uses its Name and BaseMeasurement.
            MeasurementInfo = GetMeasurementInfoFromTheUnit( _unit, idToMeasurementInfosMap );
        }

        private void InitializeUnitInfo([NotNull] IUnit unit)
        {
            DisplaySymbol = unit.DisplaySymbol;
            Symbol = unit.Symbol;
            Name = unit.Name;
            Description = unit.Description;
        }

        private void CalculateScaleAndOffsetUsingSiSystemReference([NotNull] IUnit unit, [NotNull] IProductionUnitsService unitsService)
        {
            // Custom units carry their own scale and offset, so no converter is needed.
            var customUnit = unit as ICustomUnit;
            if (customUnit != null)
            {
                _scale = customUnit.Scale;
                _offset = customUnit.Offset;
                return;
            }

            IPipesimUnitCatalog unitCatalog = unitsService.ProductionCatalog;
            if (unitCatalog == null)
                return;

            IUnitSystem unitSystem = unitsService.InternationalSystem;
            if (unitSystem == null)
                return;

            // Reference unit is the international system's unit for this unit's measurement.
            IUnit toUnit = unitSystem.GetUnit(unitCatalog.GetUnitMeasurement(MeasurementInfo.Name));
            if (toUnit == null)
                return;

            if (!unit.CanConvert( toUnit ))
                return;

            IUnitConverter converter = unitCatalog.GetConverter(MeasurementInfo.BaseMeasurement, toUnit, unit);
            
            if (converter == null)
                return;

            if (IsUnityConverter(converter))
            {
                // Identity conversion means a plain scale of 1 and no shift.
                _scale = 1.0d;
                _offset = 0.0d;
                return;
            }

            // Treating the converter as linear y = a*x + b, converting 0 gives b. E.g. 0→32 and
            // 1→33.8 give offset 32 and scale 1/1.8 ≈ 0.5556.
            _offset = converter.Convert(0.0);

            // Below this slope the inverse is not taken, and Scale stays NaN.
            const double minimumDenominator = 1e-25;

            var offPlusScale = converter.Convert(1.0) - _offset;

            if( Math.Abs( offPlusScale ) > minimumDenominator )
                _scale = 1.0/offPlusScale;
        }

        [NotNull]
        public static string BuildId([NotNull] IUnit unit)
        {
            var unitNameId = unit.Name;
            var symbol = unit.Symbol;
            if (!string.IsNullOrEmpty(symbol))
                unitNameId = symbol + unitNameId;

            return string.Format("Units#U{0}", System.Web.HttpUtility.UrlEncode(unitNameId));
        }

        private static MeasurementInfo GetMeasurementInfoFromTheUnit([NotNull] IUnit unit,
                                                                     [NotNull] IDictionary<string, MeasurementInfo> idToMeasurementInfosMap)
        {
            var unitMeasurement = unit.BaseMeasurement;
            var measurementId = MeasurementInfo.BuildId(unitMeasurement);

            MeasurementInfo info;
            // Memoizes into the caller's map, so every unit with the same base measurement shares
            // one MeasurementInfo instance.
            if (!idToMeasurementInfosMap.TryGetValue(measurementId, out info))
            {
                info = new MeasurementInfo(unitMeasurement);
                idToMeasurementInfosMap.Add(measurementId, info);
            }
            return info;
        }
    }
}
