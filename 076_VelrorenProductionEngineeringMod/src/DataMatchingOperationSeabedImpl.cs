// Written for the build: the implementation class that DataMatchingOperationSeabedImplAccessor creates is missing. It is
// written in the pattern of the implementations present: values in the root part's column of the
// property's name, references through the association of the property's name.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

    public class DataMatchingOperationSeabedImpl : ModelCalibrationOperationSeabedImpl, IImplDataMatchingOperation
    {
        internal DataMatchingOperationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal DataMatchingOperationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplDataMatchingOperation);

        public IImplCalculationVariable HorizontalFrictionFactor
        {
            get { return GetHalfAssocParent<IImplCalculationVariable>(GetRootPart(EntityCreateOption.Never), "HorizontalFrictionFactor"); }
            set { SetAssocParent(GetRootPart(EntityCreateOption.IfMissing), value == null ? null : ((AbstractDOGObject)(object)value).GetRootPart(EntityCreateOption.Never), "HorizontalFrictionFactor"); }
        }

        public IImplCalculationVariable HorizontalHoldupFactor
        {
            get { return GetHalfAssocParent<IImplCalculationVariable>(GetRootPart(EntityCreateOption.Never), "HorizontalHoldupFactor"); }
            set { SetAssocParent(GetRootPart(EntityCreateOption.IfMissing), value == null ? null : ((AbstractDOGObject)(object)value).GetRootPart(EntityCreateOption.Never), "HorizontalHoldupFactor"); }
        }

        public double LiquidHoldupWeightFactor
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "LiquidHoldupWeightFactor"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "LiquidHoldupWeightFactor", value, false); }
        }

        public double MeasuredLiquidFlowRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MeasuredLiquidFlowRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MeasuredLiquidFlowRate", value, false); }
        }

        public double MeasuredProductionPressure
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MeasuredProductionPressure"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MeasuredProductionPressure", value, false); }
        }

        public double PressureWeightFactor
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "PressureWeightFactor"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "PressureWeightFactor", value, false); }
        }

        public double TemperatureWeightFactor
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "TemperatureWeightFactor"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "TemperatureWeightFactor", value, false); }
        }

        public IImplCalculationVariable UValue
        {
            get { return GetHalfAssocParent<IImplCalculationVariable>(GetRootPart(EntityCreateOption.Never), "UValue"); }
            set { SetAssocParent(GetRootPart(EntityCreateOption.IfMissing), value == null ? null : ((AbstractDOGObject)(object)value).GetRootPart(EntityCreateOption.Never), "UValue"); }
        }

        public IImplCalculationVariable VerticalFrictionFactor
        {
            get { return GetHalfAssocParent<IImplCalculationVariable>(GetRootPart(EntityCreateOption.Never), "VerticalFrictionFactor"); }
            set { SetAssocParent(GetRootPart(EntityCreateOption.IfMissing), value == null ? null : ((AbstractDOGObject)(object)value).GetRootPart(EntityCreateOption.Never), "VerticalFrictionFactor"); }
        }

        public IImplCalculationVariable VerticalHoldupFactor
        {
            get { return GetHalfAssocParent<IImplCalculationVariable>(GetRootPart(EntityCreateOption.Never), "VerticalHoldupFactor"); }
            set { SetAssocParent(GetRootPart(EntityCreateOption.IfMissing), value == null ? null : ((AbstractDOGObject)(object)value).GetRootPart(EntityCreateOption.Never), "VerticalHoldupFactor"); }
        }

        bool IEquatable<IImplDataMatchingOperation>.Equals(IImplDataMatchingOperation other) => Equals((object)other);
    }
}
