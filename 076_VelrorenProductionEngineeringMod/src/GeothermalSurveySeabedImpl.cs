// Written for the build: the implementation class that GeothermalSurveySeabedImplAccessor creates is missing. It is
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

    public abstract class GeothermalSurveySeabedImpl : ModelItemSeabedImpl, IImplGeothermalSurvey
    {
        internal GeothermalSurveySeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal GeothermalSurveySeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplGeothermalSurvey);

        public override IDataModelType RootModelType => new StringDataModelType(ObjectId.TypeNameOf(DurableId));

        public double CurrentVelocity
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "CurrentVelocity"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "CurrentVelocity", value, false); }
        }

        public double Density
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Density"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Density", value, false); }
        }

        public double HorizontalDistance
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "HorizontalDistance"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "HorizontalDistance", value, false); }
        }

        public double MeasuredDistance
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MeasuredDistance"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MeasuredDistance", value, false); }
        }

        public double SpecificHeatCapacity
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "SpecificHeatCapacity"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "SpecificHeatCapacity", value, false); }
        }

        public double Temperature
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Temperature"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Temperature", value, false); }
        }

        public double ThermalConductivity
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "ThermalConductivity"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "ThermalConductivity", value, false); }
        }

        public double UCoeff
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "UCoeff"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "UCoeff", value, false); }
        }

        bool IEquatable<IImplGeothermalSurvey>.Equals(IImplGeothermalSurvey other) => Equals((object)other);

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part) => false;

        private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributePropertyPairsMap;

        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (s_partToAttributePropertyPairsMap == null)
            {
                var rootMap = new Dictionary<string, IList<string>>();
                rootMap.Add("CurrentVelocity", new[] { "CurrentVelocity" });
                rootMap.Add("Density", new[] { "Density" });
                rootMap.Add("HorizontalDistance", new[] { "HorizontalDistance" });
                rootMap.Add("MeasuredDistance", new[] { "MeasuredDistance" });
                rootMap.Add("SpecificHeatCapacity", new[] { "SpecificHeatCapacity" });
                rootMap.Add("Temperature", new[] { "Temperature" });
                rootMap.Add("ThermalConductivity", new[] { "ThermalConductivity" });
                rootMap.Add("UCoeff", new[] { "UCoeff" });
                s_partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>> { { string.Empty, rootMap } };
            }

            return s_partToAttributePropertyPairsMap;
        }
    }
}
