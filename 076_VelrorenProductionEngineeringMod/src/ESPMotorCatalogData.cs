/*
 * Wraps one stored motor catalog record. The scalar properties read from and write to an
 * implementation object reached by casting Implementation, and every setter calls Util.WriteAccess
 * before it stores the value. When the record is newly created, and not cloned, Initialize makes
 * six coefficient children indexed 0 to 5 and points each one back at this record.
 * MotorCoefficient later finds a child by that index. GetAttributeValue and SetAttributeValue
 * register getter and setter delegates keyed by attribute name, so generic code can reach the
 * fields without knowing the type. Equality goes through a shared helper, and the hash comes from
 * DurableId.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.ComponentModel;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Common.Radix;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public partial class ESPMotorCatalogData : ModelItem, IESPMotorCatalogData
    {
        /// <summary>
        /// Initializes the item and, when it is newly created, creates its motor coefficients.
        /// </summary>
        /// <param name="isCreate">Whether the item is being created.</param>
        /// <param name="isClone">Whether the item is being cloned.</param>
        public override void Initialize(bool isCreate, bool isClone)
        {
            // Create and link reference children
            base.Initialize(isCreate, isClone);
            // Only a fresh creation makes coefficients. A load (isCreate false) or a clone returns
            // here, so neither adds another six children.
            if (!isCreate || isClone)
                return;
            // Indices run 0 through 5, which gives six children. MotorCoefficient relies on these
            // indices, so with only these children a call for index 6 throws.
            for (int i = 0; i < 6; i++) 
            {
                var createdChild = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<ESPMotorCoefficient>(DataSource);
                createdChild.CoefficientIndex = i;
                // The child is linked only by setting its back-reference to this record. Nothing
                // here adds it to a collection directly.
                createdChild.ESPMotorCatalogData = this;
            }
        }

        /// <summary>
        /// Gets the motor coefficient with the given index.
        /// </summary>
        /// <param name="coefficientIndex">The coefficient index.</param>
        /// <returns>The motor coefficient.</returns>
        public ESPMotorCoefficient MotorCoefficient(int coefficientIndex)
        {
            // Linear scan in collection order. If two children share an index, the first one found
            // wins.
            foreach (ESPMotorCoefficient item in MotorCoefficients) 
            {
                if (item.CoefficientIndex == coefficientIndex)
                {
                    return item;
                }
            }
            // No match, including an empty collection, ends in an exception rather than a null
            // result.
            throw new InvalidOperationException("MotorCoefficient for index " + coefficientIndex + " could not be found");
        }

        /// <summary>
        /// Passes the given accessor and implementation to the base class.
        /// </summary>
        internal ESPMotorCatalogData(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
                : base(accessor, domainObjectImpl) { }
        /// <summary>
        /// Builds the item with a null accessor.
        /// </summary>
        internal ESPMotorCatalogData(IDomainObjectImpl domainObjectImpl) : this(null, domainObjectImpl) { }

        /// <summary>
        /// Casts on every access. A plain cast throws InvalidCastException if Implementation is not
        /// IImplESPMotorCatalogData.
        /// </summary>
        private IImplESPMotorCatalogData _this { get { return (IImplESPMotorCatalogData)this.Implementation; } }  // helper wrapper

        /// <summary>
        /// Gets the interface type.
        /// </summary>
        /// <value>
        /// The interface type.
        /// </value>
        public static Type InterfaceType { get { return typeof(IImplESPMotorCatalogData); } }

        /// <summary>
        /// Util.WriteAccess runs before the implementation field changes, so anything it checks
        /// happens while the old value is still in place. Getters make no such call.
        /// </summary>
        [UnitMeasurement("Efficiency" /* Unit Measurement: "Efficiency"*/)]
        [Description("Floor efficiency")]
        public double FloorEfficiency { get { return _this.FloorEfficiency; } set { Util.WriteAccess(this); _this.FloorEfficiency = value; } }

        [UnitMeasurement("Fraction" /* Unit Measurement: "Fraction"*/)]
        [Description("Floor power factor")]
        public double FloorPowerFactor { get { return _this.FloorPowerFactor; } set { Util.WriteAccess(this); _this.FloorPowerFactor = value; } }

        [Description("Manufacturer")]
        public string Manufacturer { get { return _this.Manufacturer; } set { Util.WriteAccess(this); _this.Manufacturer = value; } }

        [Description("Model")]
        public string MotorName { get { return _this.MotorName; } set { Util.WriteAccess(this); _this.MotorName = value; } }

        [UnitMeasurement("Electric_Current" /* Unit Measurement: "Electric_Current"*/)]
        [Description("NP amperage")]
        public double NPAmperage { get { return _this.NPAmperage; } set { Util.WriteAccess(this); _this.NPAmperage = value; } }

        [UnitMeasurement("Power" /* Unit Measurement: "Power"*/)]
        [Description("NP power")]
        public double NPPower { get { return _this.NPPower; } set { Util.WriteAccess(this); _this.NPPower = value; } }

        [UnitMeasurement("Electric_Potential" /* Unit Measurement: "Electric_Potential"*/)]
        [Description("NP voltage")]
        public double NPVoltage { get { return _this.NPVoltage; } set { Util.WriteAccess(this); _this.NPVoltage = value; } }

        /// <summary>
        /// The getter runs on each read and asks the host admin for a facade built over a null
        /// implementation.
        /// </summary>
        public virtual ESPMotorCatalogData NullObject { get { return FacadeAccessor.Host.Admin.ToFacade<ESPMotorCatalogData>((IDomainObjectImpl)null); } }
        /// <summary>
        /// Each getter casts its argument with "as", so a delegate given an object of another type
        /// fails with NullReferenceException when it runs. Entries go in before the base call adds
        /// its own.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add("Manufacturer", (me) => { return (me as ESPMotorCatalogData).Manufacturer; });
            // Unit Measurement: "Dimensionless"
            dict.Add("MotorName", (me) => { return (me as ESPMotorCatalogData).MotorName; });
            // Unit Measurement: "Power"
            dict.Add("NPPower", (me) => { return ((me as ESPMotorCatalogData).NPPower); });
            // Unit Measurement: "Electric_Potential"
            dict.Add("NPVoltage", (me) => { return ((me as ESPMotorCatalogData).NPVoltage); });
            // Unit Measurement: "Electric_Current"
            dict.Add("NPAmperage", (me) => { return ((me as ESPMotorCatalogData).NPAmperage); });
            // Unit Measurement: "Efficiency"
            dict.Add("FloorEfficiency", (me) => { return ((me as ESPMotorCatalogData).FloorEfficiency); });
            // Unit Measurement: "Fraction"
            dict.Add("FloorPowerFactor", (me) => { return ((me as ESPMotorCatalogData).FloorPowerFactor); });
            // Unit Measurement: "Dimensionless"
            dict.Add("MotorCoefficients", (me) =>
            { // IFromMany
                return (me as ESPMotorCatalogData).MotorCoefficients;
            });
            // Dictionary.Add throws ArgumentException on a duplicate key, so DurableId is added
            // only when nothing has registered it yet.
            if (!dict.ContainsKey("DurableId"))
            {
              dict.Add("DurableId", (me) => { return (me as ESPMotorCatalogData).DurableId; });
            }
            base.GetAttributeValue(dict);
        }
        protected override void OnUncache()
        {
            base.OnUncache();
            // Clears the cached coefficient collection together with whatever the base class
            // uncaches.
            motorCoefficientsCache = null;
        }
        private IDomainObjectCollection<ESPMotorCoefficient> motorCoefficientsCache;
        /// <summary>
        /// Setters use the indexer rather than Add, so an existing entry under the same name is
        /// replaced instead of throwing. MotorCoefficients and DurableId get no setter here, which
        /// leaves them read-only through this dictionary. Each (double) cast unboxes, so a boxed
        /// int such as 5 throws InvalidCastException; the caller must pass 5.0.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // Unit Measurement: "Dimensionless"
            dict["Manufacturer"] = (me, value) => { (me as ESPMotorCatalogData).Manufacturer = (string)value; };
            // Unit Measurement: "Dimensionless"
            dict["MotorName"] = (me, value) => { (me as ESPMotorCatalogData).MotorName = (string)value; };
            // Unit Measurement: "Power"
            dict["NPPower"] = (me, value) => { (me as ESPMotorCatalogData).NPPower = (double)value; };
            // Unit Measurement: "Electric_Potential"
            dict["NPVoltage"] = (me, value) => { (me as ESPMotorCatalogData).NPVoltage = (double)value; };
            // Unit Measurement: "Electric_Current"
            dict["NPAmperage"] = (me, value) => { (me as ESPMotorCatalogData).NPAmperage = (double)value; };
            // Unit Measurement: "Efficiency"
            dict["FloorEfficiency"] = (me, value) => { (me as ESPMotorCatalogData).FloorEfficiency = (double)value; };
            // Unit Measurement: "Fraction"
            dict["FloorPowerFactor"] = (me, value) => { (me as ESPMotorCatalogData).FloorPowerFactor = (double)value; };
            // Runs after this class's entries, so any setter the base assigns under the same name
            // replaces the one set here.
            base.SetAttributeValue(dict);
        }

        public override bool Equals(object o)
        {
            // The "as" cast leaves typedO null both when o is null and when o is another type; the
            // next check tells these two cases apart.
            ESPMotorCatalogData typedO = o as ESPMotorCatalogData;
            // A non-null object of another type is never equal. A null argument falls through to
            // ==, so the helper decides how null compares.
            if (o != null && ReferenceEquals(typedO, null))
            {
                return false;
            }

            return this == typedO;
        }

        /// <summary>
        /// The hash depends on DurableId alone, not on any catalog field.
        /// </summary>
        public override int GetHashCode() { return DurableId.GetHashCode(); }

        public static bool operator !=(ESPMotorCatalogData eSPMotorCatalogData1, ESPMotorCatalogData eSPMotorCatalogData2)
        {
            // Defined as the exact negation of ==, so the two operators cannot disagree.
            return !(eSPMotorCatalogData1 == eSPMotorCatalogData2);
        }
        public static bool operator ==(ESPMotorCatalogData eSPMotorCatalogData1, ESPMotorCatalogData eSPMotorCatalogData2)
        {
            // Both operands, either of which may be null, go to the shared helper.
            return OdtDomainObjectBase.OperatorEqualEqualHelper(eSPMotorCatalogData1, eSPMotorCatalogData2);
        }

        /// <summary>
        /// Returns the collection typed by the implementation interface rather than by the facade
        /// type ESPMotorCoefficient.
        /// </summary>
        private IDomainObjectCollection<IImplESPMotorCoefficient> GetImplMotorCoefficients() { return _this.MotorCoefficients; }

        /// <summary>
        /// Creation arguments for this type carry only a name.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class ESPMotorCatalogDataCreateArgs : ICreateArgs
        {
            string m_Name;

            /// <summary>
            /// The lower-case property name is backed by m_Name, with no checks on get or set.
            /// </summary>
            public string name
            {
                get { return m_Name; }
                set { m_Name = value; }
            }
        }
    }
}
