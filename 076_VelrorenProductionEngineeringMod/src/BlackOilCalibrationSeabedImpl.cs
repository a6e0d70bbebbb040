// Written for the build: the implementation class that BlackOilCalibrationSeabedImplAccessor creates is missing. It is
// written in the pattern of the implementations present: values in the root part's column of the
// property's name, references and collections through the association of the property's name.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

    public abstract class BlackOilCalibrationSeabedImpl : ModelItemSeabedImpl, IImplBlackOilCalibration
    {
        internal BlackOilCalibrationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal BlackOilCalibrationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplBlackOilCalibration);

        public override IDataModelType RootModelType => new StringDataModelType(ObjectId.TypeNameOf(DurableId));

        public GasZCorrelation GasCompressCorrelation
        {
            get { return (GasZCorrelation)GetInt(GetRootPart(EntityCreateOption.Never), "GasCompressCorrelation"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "GasCompressCorrelation", (int)value, false); }
        }

        public GasViscosityCorrelation GasViscCorrelation
        {
            get { return (GasViscosityCorrelation)GetInt(GetRootPart(EntityCreateOption.Never), "GasViscCorrelation"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "GasViscCorrelation", (int)value, false); }
        }

        public LiveOilViscosityCorrelation LiveOilViscCorrelation
        {
            get { return (LiveOilViscosityCorrelation)GetInt(GetRootPart(EntityCreateOption.Never), "LiveOilViscCorrelation"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "LiveOilViscCorrelation", (int)value, false); }
        }

        public OilDensityCorrelation OilFVFCorrelation
        {
            get { return (OilDensityCorrelation)GetInt(GetRootPart(EntityCreateOption.Never), "OilFVFCorrelation"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "OilFVFCorrelation", (int)value, false); }
        }

        public SolutionGasCorrelation SolutionGas
        {
            get { return (SolutionGasCorrelation)GetInt(GetRootPart(EntityCreateOption.Never), "SolutionGas"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "SolutionGas", (int)value, false); }
        }

        bool IEquatable<IImplBlackOilCalibration>.Equals(IImplBlackOilCalibration other) => Equals((object)other);

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part) => false;

        private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributePropertyPairsMap;

        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (s_partToAttributePropertyPairsMap == null)
            {
                var rootMap = new Dictionary<string, IList<string>>();
                rootMap.Add("GasCompressCorrelation", new[] { "GasCompressCorrelation" });
                rootMap.Add("GasViscCorrelation", new[] { "GasViscCorrelation" });
                rootMap.Add("LiveOilViscCorrelation", new[] { "LiveOilViscCorrelation" });
                rootMap.Add("OilFVFCorrelation", new[] { "OilFVFCorrelation" });
                rootMap.Add("SolutionGas", new[] { "SolutionGas" });
                s_partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>> { { string.Empty, rootMap } };
            }

            return s_partToAttributePropertyPairsMap;
        }
    }
}
