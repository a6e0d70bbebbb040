/*
 * Holds the ESP pieces used by the memory-resident engine: a flow-path node that places an ESP
 * description at a measured depth on the well's tubing, and a container that collects ESP design
 * output. ESPDesignResult owns the output collections and item properties, but it forwards each
 * Add* call to an IImplESPDesignResultProcessingStrategy. That strategy receives the result object
 * back through AddContext during construction. The abstract strategy base keeps only equipment
 * results whose description has ESP type and whose result name appears in its name map, and it
 * writes them into the matching ESPDesignResult property by reflection. IPR curve points bypass
 * the strategy and are added directly, keyed by completion name.
 */
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine
{
    /// <summary>
    /// Name, profile text and equipment identity come from the shared ESP description, while depth
    /// is stored on each node, so copies made by CreateNew share the description but carry their
    /// own MD.
    /// </summary>
    internal class ESPFlowPathNode : UserDefinedFlowPathNode
    {
        /// <summary>
        /// Name and GenerateProfileLines read this on every call instead of caching its values, and
        /// CreateNew passes the same instance to each copy.
        /// </summary>
        private readonly IImplESPDescription _espDescription;
        /// <summary>
        /// Backing store for MD, written only by the constructor and the internal setter.
        /// </summary>
        private double _md;

        public ESPFlowPathNode(WellHead wellHead, IImplESPDescription espDescription, double md) : base(
            wellHead
        )
        {
            _espDescription = espDescription;
            // Goes through the overridden setter, which stores into _md.
            MD = md;
            // Marks the node as standing for the ESP domain type.
            DomainObjectType = typeof(ESP);

            // Takes the first string in the default borehole whose IsValidTubing is true;
            // FirstOrDefault leaves ParentString null when no string qualifies.
            ParentString = WellHead.DefaultBorehole.WellStrings.FirstOrDefault(x => x.IsValidTubing);
        }

        /// <summary>
        /// The setter is internal, so only code in this assembly can move the node to another depth
        /// after construction.
        /// </summary>
        public override double MD
        {
            get => _md;
            internal set => _md = value;
        }

        public override string GenerateProfileLines()
        {
            return _espDescription.GenerateProfileLines();
        }

        /// <summary>
        /// Every ESP node reports the same fixed priority of 2; how it ranks depends on the values
        /// other node types return.
        /// </summary>
        public override int FlowPathPriority => 2;

        public override string Name => _espDescription.Name;
        /// <summary>
        /// Always reports ESP; the setter discards whatever is assigned, so the type cannot be
        /// changed on this node.
        /// </summary>
        public override EquipmentDataType EquipmentDataType { get { return EquipmentDataType.ESP; } set { } }

        /// <summary>
        /// The copy uses the same well head, the same description object and the current depth. For
        /// example, a node at MD 1500 yields a new node at 1500 whose ParentString is looked up
        /// again by the constructor.
        /// </summary>
        protected override FlowPathNode CreateNew()
        {
            var node = new ESPFlowPathNode(WellHead, _espDescription, _md);
            return node;
        }
    }

    /// <summary>
    /// List and dictionary properties are created once in the constructor and have private setters,
    /// so callers always fill the same instances. The scalar and equipment items start null until
    /// they are assigned, either directly or by the strategy through reflection.
    /// </summary>
    public class ESPDesignResult
    {
        #region Private Fields

        /// <summary>
        /// Receives every Add* call made on this object; it is set once in the constructor and
        /// never replaced.
        /// </summary>
        private readonly IImplESPDesignResultProcessingStrategy _resultProcessingStrategy;

        //  1 - ESP Operating Point Summary
        private ESPDesignResultItem<double> _pressureAtOperatingPoint;
        private ESPDesignResultItem<double> _stockTankLiquidAtOperatingPoint;

        //  2 - ESP Profiles
        private System.Collections.Generic.List<ESPDesignResultItem<double>> _pressure;
        private System.Collections.Generic.List<ESPDesignResultItem<double>> _temperature;
        private System.Collections.Generic.List<ESPDesignResultItem<double>> _elevation;
        private System.Collections.Generic.List<ESPDesignResultItem<double>> _outflowPressureAtNA;
        private System.Collections.Generic.List<ESPDesignResultItem<double>> _inflowPressureAtNA;
        private System.Collections.Generic.List<ESPDesignResultItem<double>> _outflowStockTankLiquidAtNA;
        private System.Collections.Generic.List<ESPDesignResultItem<double>> _inflowStockTankLiquidAtNA;

        //  3 - ESP IPR Curves
        private System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<ESPDesignResultItem<double>>> _iprPressure;
        private System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<ESPDesignResultItem<double>>> _iprRate;

        // Individual ESP results.
        private ESPDesignEquipmentResultItem<int> _stages;
        private ESPDesignEquipmentResultItem<double> _pumpEfficiency;
        private ESPDesignEquipmentResultItem<double> _pumpSpeed;
        private ESPDesignEquipmentResultItem<double> _requiredPower;
        private ESPDesignEquipmentResultItem<double> _requiredHead;
        private ESPDesignEquipmentResultItem<double> _intakePressure;
        private ESPDesignEquipmentResultItem<double> _intakeLiquidRate;
        private ESPDesignEquipmentResultItem<double> _intakeGasRate;
        private ESPDesignEquipmentResultItem<double> _intakeGasVolumeFraction;
        private ESPDesignEquipmentResultItem<double> _pumpDischargePressure;
        private ESPDesignEquipmentResultItem<double> _pumpDifferentialPressure;
        private ESPDesignEquipmentResultItem<double> _pumpDischargeTemperature;
        private ESPDesignEquipmentResultItem<double> _pumpDifferentialTemperature;
        private ESPDesignEquipmentResultItem<double> _outletPressure;

        #endregion

        #region Construction

        /// <summary>
        /// Collections are built before the strategy gets a reference to this object, so anything
        /// the strategy does inside AddContext already sees non-null lists and dictionaries.
        /// </summary>
        public ESPDesignResult(IImplESPDesignResultProcessingStrategy resultProcessingStrategy)
        {
            _resultProcessingStrategy = resultProcessingStrategy;

            InitializeCollections();

            // After this call the strategy's reflective writes target this instance.
            resultProcessingStrategy.AddContext(this);
        }

        #endregion

        #region Public Properties

        // 1 - ESP Operating Point Summary
        public ESPDesignResultItem<double> PressureAtOperatingPoint
        {
            get => _pressureAtOperatingPoint;
            set => _pressureAtOperatingPoint = value;
        }

        public ESPDesignResultItem<double> StockTankLiquidAtOperatingPoint
        {
            get => _stockTankLiquidAtOperatingPoint;
            set => _stockTankLiquidAtOperatingPoint = value;
        }

        // 2 - ESP Profiles
        public System.Collections.Generic.List<ESPDesignResultItem<double>> Pressure
        {
            get => _pressure;
            private set => _pressure = value;
        }

        public System.Collections.Generic.List<ESPDesignResultItem<double>> Temperature
        {
            get => _temperature;
            private set => _temperature = value;
        }

        public System.Collections.Generic.List<ESPDesignResultItem<double>> Elevation
        {
            get => _elevation;
            private set => _elevation = value;
        }

        public System.Collections.Generic.List<ESPDesignResultItem<double>> OutflowPressureAtNA
        {
            get => _outflowPressureAtNA;
            private set => _outflowPressureAtNA = value;
        }

        public System.Collections.Generic.List<ESPDesignResultItem<double>> InflowPressureAtNA
        {
            get => _inflowPressureAtNA;
            private set => _inflowPressureAtNA = value;
        }

        public System.Collections.Generic.List<ESPDesignResultItem<double>> OutflowStockTankLiquidAtNA
        {
            get => _outflowStockTankLiquidAtNA;
            private set => _outflowStockTankLiquidAtNA = value;
        }

        public System.Collections.Generic.List<ESPDesignResultItem<double>> InflowStockTankLiquidAtNA
        {
            get => _inflowStockTankLiquidAtNA;
            private set => _inflowStockTankLiquidAtNA = value;
        }

        // 3 - ESP IPR Curves
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<ESPDesignResultItem<double>>> IPRPressure
        {
            get => _iprPressure;
            private set => _iprPressure = value;
        }

        /// <summary>
        /// Keyed by completion name and filled through InsertIPRRate, which creates each list the
        /// first time its key is seen.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<ESPDesignResultItem<double>>> IPRRate
        {
            get => _iprRate;
            private set => _iprRate = value;
        }

        /// <summary>
        /// Holds an int-typed item, so only the int overload of AddEquipmentResult can fill it
        /// through the strategy. The double-typed properties below likewise need double values.
        /// </summary>
        public ESPDesignEquipmentResultItem<int> Stages { get => _stages; internal set => _stages = value; }

        public ESPDesignEquipmentResultItem<double> PumpEfficiency { get => _pumpEfficiency; set => _pumpEfficiency = value; }

        public ESPDesignEquipmentResultItem<double> PumpSpeed { get => _pumpSpeed; set => _pumpSpeed = value; }

        public ESPDesignEquipmentResultItem<double> RequiredPower { get => _requiredPower; set => _requiredPower = value; }

        public ESPDesignEquipmentResultItem<double> RequiredHead { get => _requiredHead; set => _requiredHead = value; }

        public ESPDesignEquipmentResultItem<double> IntakePressure { get => _intakePressure; set => _intakePressure = value; }

        public ESPDesignEquipmentResultItem<double> IntakeLiquidRate { get => _intakeLiquidRate; set => _intakeLiquidRate = value; }

        public ESPDesignEquipmentResultItem<double> IntakeGasRate { get => _intakeGasRate; set => _intakeGasRate = value; }

        public ESPDesignEquipmentResultItem<double> IntakeGasVolumeFraction { get => _intakeGasVolumeFraction; set => _intakeGasVolumeFraction = value; }

        public ESPDesignEquipmentResultItem<double> PumpDischargePressure { get => _pumpDischargePressure; set => _pumpDischargePressure = value; }

        public ESPDesignEquipmentResultItem<double> PumpDifferentialPressure { get => _pumpDifferentialPressure; set => _pumpDifferentialPressure = value; }

        public ESPDesignEquipmentResultItem<double> PumpDischargeTemperature { get => _pumpDischargeTemperature; set => _pumpDischargeTemperature = value; }

        public ESPDesignEquipmentResultItem<double> PumpDifferentialTemperature { get => _pumpDifferentialTemperature; set => _pumpDifferentialTemperature = value; }

        /// <summary>
        /// This property has no entry in the strategy's name map, so the reflective path never sets
        /// it; only a direct assignment does.
        /// </summary>
        public ESPDesignEquipmentResultItem<double> OutletPressure { get => _outletPressure; set => _outletPressure = value; }

        #endregion

        /// <summary>
        /// Only the constructor calls this. Calling it again would replace the lists and
        /// dictionaries and lose their contents.
        /// </summary>
        private void InitializeCollections()
        {
            #pragma warning disable S1699 // Constructors should only call non-overridable methods
            Pressure = new System.Collections.Generic.List<ESPDesignResultItem<double>>();
            Temperature = new System.Collections.Generic.List<ESPDesignResultItem<double>>();
            Elevation = new System.Collections.Generic.List<ESPDesignResultItem<double>>();
            OutflowPressureAtNA = new System.Collections.Generic.List<ESPDesignResultItem<double>>();
            InflowPressureAtNA = new System.Collections.Generic.List<ESPDesignResultItem<double>>();
            OutflowStockTankLiquidAtNA = new System.Collections.Generic.List<ESPDesignResultItem<double>>();
            InflowStockTankLiquidAtNA = new System.Collections.Generic.List<ESPDesignResultItem<double>>();
            IPRPressure = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<ESPDesignResultItem<double>>>();
            IPRRate = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<ESPDesignResultItem<double>>>();
            #pragma warning restore S1699 // Constructors should only call non-overridable methods
        }

        #region Public Methods

        /// <summary>
        /// Passed on unchanged; the base strategy declares this abstract, so each concrete strategy
        /// decides what is stored.
        /// </summary>
        public void AddSystemResult(int caseIndex, string resultName, string description, string variableKey, string unitMeasurement, double value)
        {
            _resultProcessingStrategy.AddSystemResult(caseIndex, resultName, description, variableKey, unitMeasurement, value);
        }
        /// <summary>
        /// The array reference is handed to the strategy unchanged.
        /// </summary>
        public void AddProfileResult(int caseIndex, string resultName, string variableKey, string unitMeasurement, double[] value)
        {
            _resultProcessingStrategy.AddProfileResult(
              caseIndex, 
              resultName,
              variableKey, 
              unitMeasurement, 
              value);
        }
        /// <summary>
        /// One overload per value type, so the strategy builds an item whose generic type matches
        /// the value.
        /// </summary>
        public void AddEquipmentResult(int caseIndex, IEquipmentDescription equipmentDescription, string resultName, string description, string unitMeasurement, double value)
        {
            _resultProcessingStrategy.AddEquipmentResult(caseIndex, equipmentDescription, resultName, description, unitMeasurement, value);
        }

        public void AddEquipmentResult(int caseIndex, IEquipmentDescription equipmentDescription, string resultName, string description, string unitMeasurement, string value)
        {
            _resultProcessingStrategy.AddEquipmentResult(caseIndex, equipmentDescription, resultName, description, unitMeasurement, value);
        }

        public void AddEquipmentResult(int caseIndex, IEquipmentDescription equipmentDescription, string resultName, string description, string unitMeasurement, int value)
        {
            _resultProcessingStrategy.AddEquipmentResult(caseIndex, equipmentDescription, resultName, description, unitMeasurement, value);
        }

        public void AddEquipmentResult(int caseIndex, IEquipmentDescription equipmentDescription, string resultName, string description, string unitMeasurement, bool value)
        {
            _resultProcessingStrategy.AddEquipmentResult(caseIndex, equipmentDescription, resultName, description, unitMeasurement, value);
        }

        /// <summary>
        /// Sends two string-valued calls, both with a null unit: the first with a null value and
        /// the second with an empty string. Under the base strategy each call passes through the
        /// same ESP and result-name checks as any other equipment result.
        /// </summary>
        public void AddEquipmentResult(int caseIndex, IEquipmentDescription equipmentDescription, string resultName, string description)
        {
            this.AddEquipmentResult(caseIndex, equipmentDescription, resultName, description, null, null as string);
            this.AddEquipmentResult(caseIndex, equipmentDescription, resultName, description, null, string.Empty);
        }

        /// <summary>
        /// Passed on unchanged. There is no equipment description here, so no ESP filter applies at
        /// this level.
        /// </summary>
        public void AddFluidResult(int caseIndex, string resultName, string direction, string unitMeasurement, double value)
        {
            _resultProcessingStrategy.AddFluidResult(caseIndex, resultName, direction, unitMeasurement, value);
        }

        public void AddBranchScalar(string name, string networkSimulationBranchResultItemCumulativesType, string unitMeasurement, double value)
        {
        }

        /// <summary>
        /// Get-or-create, then append. For example, two calls with completion "A" and one with "B"
        /// leave two keys: "A" maps to a list of two items in call order, and "B" maps to one item.
        /// </summary>
        public void InsertIPRPressure(string completionName, ESPDesignResultItem<double> espDesignResultItem)
        {
            System.Collections.Generic.List<ESPDesignResultItem<double>> list;
            // One lookup either finds the existing list or leads to a new one being registered; a
            // null completionName makes the Dictionary throw ArgumentNullException.
            if (!IPRPressure.TryGetValue(completionName, out list))
            {
                list = new System.Collections.Generic.List<ESPDesignResultItem<double>>();
                IPRPressure.Add(completionName, list);
            }

            // Duplicates are not checked, so repeated points are appended as well.
            list.Add(espDesignResultItem);
        }

        /// <summary>
        /// Same get-or-create pattern as InsertIPRPressure, applied to the rate curves.
        /// </summary>
        public void InsertIPRRate(string completionName, ESPDesignResultItem<double> espDesignResultItem)
        {
            System.Collections.Generic.List<ESPDesignResultItem<double>> list;

            if (!IPRRate.TryGetValue(completionName, out list))
            {
                list = new System.Collections.Generic.List<ESPDesignResultItem<double>>();
                IPRRate.Add(completionName, list);
            }
            list.Add(espDesignResultItem);
        }

        #endregion
    }

    /// <summary>
    /// Values are fixed at construction: the constructor is internal and every setter is private,
    /// so code outside the assembly can read items but cannot create or change them.
    /// </summary>
    public class ESPDesignResultItem<T>
    {
        internal ESPDesignResultItem(int caseIndex, string resultName, string variableKey, string unitMeasurement, T value)
        {
            CaseIndex = caseIndex;
            ResultName = resultName;
            VariableKey = variableKey;
            UnitMeasurement = unitMeasurement;
            Value = value;
        }

        public int CaseIndex { get; private set; }

        public string ResultName { get; private set; }

        public string VariableKey { get; private set; }

        public string UnitMeasurement { get; private set; }

        public T Value { get; private set; }
    }

    /// <summary>
    /// Handles equipment results for any concrete strategy; derived classes supply system and
    /// profile handling. AddContext must run before any equipment result arrives, because the
    /// reflective write needs a target object.
    /// </summary>
    internal abstract class ESPDesignResultProcessingStrategyBase : IImplESPDesignResultProcessingStrategy
    {
        /// <summary>
        /// Maps an incoming resultName to the ESPDesignResult property it fills; lookups use the
        /// default ordinal, case-sensitive key comparison.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, string> _resultPropertyNames;

        /// <summary>
        /// Target for reflective writes, set only by AddContext.
        /// </summary>
        private ESPDesignResult _espDesignResult;

        /// <summary>
        /// Concrete strategies decide how system-level scalars are stored.
        /// </summary>
        public abstract void AddSystemResult(int caseIndex, string resultName, string description, string variableKey, string unitMeasurement, double data);

        /// <summary>
        /// Concrete strategies decide how profile arrays are stored.
        /// </summary>
        public abstract void AddProfileResult(int caseIndex, string resultName, string variableKey, string unitMeasurement, double[] value);

        protected ESPDesignResultProcessingStrategyBase()
        {
            #pragma warning disable S4158 // Empty collections should not be accessed or iterated
            // Has 13 entries. One key is written as a literal, but its text equals the nameof of
            // its property; values come from GetPropertyName applied to the property expression.
            // OutletPressure has no entry.
            _resultPropertyNames = new System.Collections.Generic.Dictionary<string, string>
            {
                {
                    nameof(ESPDesignResult.PumpEfficiency),
                    Velroren.Production.Engineering.Model.Infrastructure.Expressions.GetPropertyName(() => ESPDesignResult.PumpEfficiency)
                },
                {
                    nameof(ESPDesignResult.PumpSpeed),
                    Velroren.Production.Engineering.Model.Infrastructure.Expressions.GetPropertyName(() => ESPDesignResult.PumpSpeed)
                },
                {
                    nameof(ESPDesignResult.RequiredPower),
                    Velroren.Production.Engineering.Model.Infrastructure.Expressions.GetPropertyName(() => ESPDesignResult.RequiredPower)
                },
                {
                    nameof(ESPDesignResult.RequiredHead),
                    Velroren.Production.Engineering.Model.Infrastructure.Expressions.GetPropertyName(() => ESPDesignResult.RequiredHead)
                },
                {
                    nameof(ESPDesignResult.Stages),
                    Velroren.Production.Engineering.Model.Infrastructure.Expressions.GetPropertyName(() => ESPDesignResult.Stages)
                },
                {
                    nameof(ESPDesignResult.IntakePressure),
                    Velroren.Production.Engineering.Model.Infrastructure.Expressions.GetPropertyName(() => ESPDesignResult.IntakePressure)
                },
                {
                    nameof(ESPDesignResult.IntakeLiquidRate),
                    Velroren.Production.Engineering.Model.Infrastructure.Expressions.GetPropertyName(() => ESPDesignResult.IntakeLiquidRate)
                },
                {
                    nameof(ESPDesignResult.IntakeGasRate),
                    Velroren.Production.Engineering.Model.Infrastructure.Expressions.GetPropertyName(() => ESPDesignResult.IntakeGasRate)
                },
                {
                    nameof(ESPDesignResult.IntakeGasVolumeFraction),
                    Velroren.Production.Engineering.Model.Infrastructure.Expressions.GetPropertyName(() => ESPDesignResult.IntakeGasVolumeFraction)
                },
                {
                    nameof(ESPDesignResult.PumpDifferentialPressure),
                    Velroren.Production.Engineering.Model.Infrastructure.Expressions.GetPropertyName(() => ESPDesignResult.PumpDifferentialPressure)
                },
                {
                    nameof(ESPDesignResult.PumpDischargePressure),
                    Velroren.Production.Engineering.Model.Infrastructure.Expressions.GetPropertyName(() => ESPDesignResult.PumpDischargePressure)
                },
                {
                    "PumpDischargeTemperature",
                    Velroren.Production.Engineering.Model.Infrastructure.Expressions.GetPropertyName(() => ESPDesignResult.PumpDischargeTemperature)
                },
                {
                    nameof(ESPDesignResult.PumpDifferentialTemperature),
                    Velroren.Production.Engineering.Model.Infrastructure.Expressions.GetPropertyName(() => ESPDesignResult.PumpDifferentialTemperature)
                }
            };
            #pragma warning restore S4158 // Empty collections should not be accessed or iterated
        }

        /// <summary>
        /// Lets derived strategies reach the object whose properties they fill.
        /// </summary>
        protected ESPDesignResult ESPDesignResult => _espDesignResult;

        /// <summary>
        /// Overrides should still store the context, or the reflective SetValue later has a null
        /// target and throws TargetException.
        /// </summary>
        public virtual void AddContext(ESPDesignResult context)
        {
            _espDesignResult = context;
        }

        public void AddFluidResult(int caseIndex, string resultName, string direction, string unitMeasurement, double value)
        {
        }

        public void AddEquipmentResult(int caseIndex, IEquipmentDescription equipmentDescription, string resultName, string description, string unitMeasurement, double value)
        {
            // Results for non-ESP equipment, or with a null description, return here without any
            // effect.
            if (!IsESPDescription(equipmentDescription))
                return;

            this.AddEquipmentResult_internal(caseIndex, equipmentDescription, resultName, description, unitMeasurement, value);
        }

        /// <summary>
        /// Same filter as the double overload; the int type carries through to the item, which
        /// suits the Stages property.
        /// </summary>
        public void AddEquipmentResult(int caseIndex, IEquipmentDescription equipmentDescription, string resultName, string description, string unitMeasurement, int value)
        {
            if (!IsESPDescription(equipmentDescription))
                return;

            this.AddEquipmentResult_internal(caseIndex, equipmentDescription, resultName, description, unitMeasurement, value);
        }

        /// <summary>
        /// Same filter; the bool value still reaches the reflective write when the name is mapped.
        /// </summary>
        public void AddEquipmentResult(int caseIndex, IEquipmentDescription equipmentDescription, string resultName, string description, string unitMeasurement, bool value)
        {
            if (!IsESPDescription(equipmentDescription))
                return;

            this.AddEquipmentResult_internal(caseIndex, equipmentDescription, resultName, description, unitMeasurement, value);
        }

        /// <summary>
        /// Same filter; string values reach here, including both calls made by the four-argument
        /// overload on ESPDesignResult.
        /// </summary>
        public void AddEquipmentResult(int caseIndex, IEquipmentDescription equipmentDescription, string resultName, string description, string unitMeasurement, string value)
        {
            if (!IsESPDescription(equipmentDescription))
                return;

            this.AddEquipmentResult_internal(caseIndex, equipmentDescription, resultName, description, unitMeasurement, value);
        }

        private static bool IsESPDescription(IEquipmentDescription equipmentDescription)
        {
            // The null-conditional gives a null Type for a null description, and null compared
            // with ESP is false.
            return equipmentDescription?.Type == EquipmentDataType.ESP;
        }

        /// <summary>
        /// Names that are not in the map are skipped silently. For example, "PumpSpeed" with value
        /// 3000.0 builds an ESPDesignEquipmentResultItem&lt;double&gt; and assigns it to
        /// ESPDesignResult.PumpSpeed, replacing any earlier value.
        /// </summary>
        private void AddEquipmentResult_internal<T>(int caseIndex, IEquipmentDescription equipmentDescription, string resultName, string description, string unitMeasurement, T value)
        {
            string typeOfResult;
            if (this._resultPropertyNames.TryGetValue(resultName, out typeOfResult))
            {
                var ESPDesignEquipmentResultItem = new ESPDesignEquipmentResultItem<T>(caseIndex, equipmentDescription, resultName, description, unitMeasurement, value);

                var espDesignResult = typeof(ESPDesignResult);
                // Looks up the property by the mapped name on ESPDesignResult's type.
                var propertyInfo = espDesignResult.GetProperty(typeOfResult);

                // The item type must be assignable to the property type, for example <int> for
                // Stages and <double> for the others; PropertyInfo.SetValue throws
                // ArgumentException on a mismatch.
                propertyInfo.SetValue(this._espDesignResult, ESPDesignEquipmentResultItem);
            }
        }
    }
}
