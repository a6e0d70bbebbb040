// Written for the build: the implementation class that TrilinearTransientModelSeabedImplAccessor creates is missing. It is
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

    public class TrilinearTransientModelSeabedImpl : CompletionModelSeabedImpl, IImplTrilinearTransientModel
    {
        // The enum's name, as the accessor's query criteria compare it.
        public static string ConvertToString<TEnum>(TEnum value) where TEnum : struct
        {
            return value.ToString();
        }

        internal TrilinearTransientModelSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal TrilinearTransientModelSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplTrilinearTransientModel);

        public bool CalcSkin
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "CalcSkin") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "CalcSkin", value ? 1 : 0, false); }
        }

        public IprCalculationType CalculationType
        {
            get { return (IprCalculationType)GetInt(GetRootPart(EntityCreateOption.Never), "CalculationType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "CalculationType", (int)value, false); }
        }

        public double DistanceToBoundary
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "DistanceToBoundary"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "DistanceToBoundary", value, false); }
        }

        public double HydraulicFracCompressibility
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "HydraulicFracCompressibility"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "HydraulicFracCompressibility", value, false); }
        }

        public double HydraulicFracHalf
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "HydraulicFracHalf"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "HydraulicFracHalf", value, false); }
        }

        public double HydraulicFracPerm
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "HydraulicFracPerm"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "HydraulicFracPerm", value, false); }
        }

        public double HydraulicFracPorosity
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "HydraulicFracPorosity"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "HydraulicFracPorosity", value, false); }
        }

        public double HydraulicFracWidth
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "HydraulicFracWidth"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "HydraulicFracWidth", value, false); }
        }

        public double InnerResCompressibility
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "InnerResCompressibility"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "InnerResCompressibility", value, false); }
        }

        public double InnerResPerm
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "InnerResPerm"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "InnerResPerm", value, false); }
        }

        public double InnerResPorosity
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "InnerResPorosity"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "InnerResPorosity", value, false); }
        }

        public bool IsGasModel
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "IsGasModel") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "IsGasModel", value ? 1 : 0, false); }
        }

        public int NumHydraulicFrac
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "NumHydraulicFrac"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "NumHydraulicFrac", value, false); }
        }

        public double OuterResCompressibility
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "OuterResCompressibility"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "OuterResCompressibility", value, false); }
        }

        public double OuterResPerm
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "OuterResPerm"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "OuterResPerm", value, false); }
        }

        public double OuterResPorosity
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "OuterResPorosity"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "OuterResPorosity", value, false); }
        }

        public double ReservoirThickness
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "ReservoirThickness"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "ReservoirThickness", value, false); }
        }

        public double Time
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Time"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Time", value, false); }
        }

        public bool UseVogelBelowBubblePoint
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "UseVogelBelowBubblePoint") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "UseVogelBelowBubblePoint", value ? 1 : 0, false); }
        }

        public bool UseVogelWaterCutCorrection
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "UseVogelWaterCutCorrection") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "UseVogelWaterCutCorrection", value ? 1 : 0, false); }
        }
    }
}
