using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;

using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.EquipmentWriters;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public class MultiplierAdder : Equipment, IMultiplierAdder
    {
        /// <summary>
        /// Method to indicate if a MultiplierAdder has flow direction or not.
        /// </summary>
        ///
        /// <value>
        /// Only CompositeComponent or PseudoComponent can have flow direction
        /// </value>
        public override bool HasDirection
        {
            get { return false; }

        }

        /// <summary>
        /// Verify whether the object is a valid context item.
        /// </summary>
        ///
        /// <returns>
        /// A value indicating whether the object can be validated.
        /// </returns>
        public override bool IsValidationContextItem()
        {
            return IsActive;
        }

        internal override string GetValidationPath()
        {
            return  CoreResourceStrings.Validation_MultiplierAdder + (string.IsNullOrEmpty(Name) ? "" : CoreResourceStrings.Validation_Colon + Name);
        }

        public override IEquipmentProfileLineGenerator GetKeywordWriter(IBaseEquipmentWriter baseWriter)
        {
            return new MultiplierAdderEquipmentWriter(this, baseWriter);
        }

        [ExcludeFromCodeCoverage]
        public class MultiplierAdderCreateArgs : ICreateArgs
        {
            public MultiplierAdderCreateArgs()
            {
            }
            private string m_Name;
            public string name { get { return m_Name; } set { m_Name = value; } }
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        ///
        /// <param name="accessor">
        /// A hosting infrastructure object.
        /// </param>
        /// <param name="domainObjectImpl">
        /// A hosting infrastructure object.
        /// </param>
        /// <exclude />
        internal MultiplierAdder(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        ///
        /// <param name="domainObjectImpl">
        /// A hosting infrastructure object.
        /// </param>
        /// <exclude />
        internal MultiplierAdder(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }
        private IImplMultiplierAdder MultiplierAdderImpl { get { return (IImplMultiplierAdder)Implementation; } }


        /// <summary>
        /// The InterfaceType that should be
        /// available in the domain model assembly.
        /// </summary>
        ///
        /// <exclude />
        public static new Type InterfaceType
        {
            get { return typeof(IImplMultiplierAdder); }
        }

        /// <summary>
        /// Gas flowrate
        /// </summary>
        [UnitMeasurementAttribute("Gas_Flowrate")]
        [Description("Gas flowrate")]
        [SensitivityAttribute("addgas", "RATE"), SensitivityResourceKey("SV_Gas_flowrate")]
        public double AddedGas
        {
            get
            {
                return MultiplierAdderImpl.AddedGas;
            }
            set
            {
                Util.WriteAccess(this);
                MultiplierAdderImpl.AddedGas = value;
            }
        }
        /// <summary>
        /// Liquid flowrate
        /// </summary>
        [UnitMeasurementAttribute("Liquid_Flowrate")]
        [Description("Liquid flowrate")]
        [SensitivityAttribute("addliq", "RATE"), SensitivityResourceKey("SV_Liquid_flowrate")]
        public double AddedLiquid
        {
            get
            {
                return MultiplierAdderImpl.AddedLiquid;
            }
            set
            {
                Util.WriteAccess(this);
                MultiplierAdderImpl.AddedLiquid = value;
            }
        }
        /// <summary>
        /// Mass flowrate
        /// </summary>
        [UnitMeasurementAttribute("Mass_Flowrate")]
        [Description("Mass flowrate")]
        [SensitivityAttribute("addmass", "RATE"), SensitivityResourceKey("SV_Mass_flowrate")]
        public double AddedMass
        {
            get
            {
                return MultiplierAdderImpl.AddedMass;
            }
            set
            {
                Util.WriteAccess(this);
                MultiplierAdderImpl.AddedMass = value;
            }
        }
        /// <summary>
        /// Adder
        /// </summary>
        [Description("Adder")]
        [SensitivityAttribute("adder", "RATE"), SensitivityResourceKey("SV_Adder")]
        public double Adder
        {
            get
            {
                return MultiplierAdderImpl.Adder;
            }
            set
            {
                Util.WriteAccess(this);
                MultiplierAdderImpl.Adder = value;
            }
        }
        /// <summary>
        /// Type of added fluid
        /// </summary>
        [Description("Type of added fluid")]
        public FlowRateType AdderRateType
        {
            get
            {
                return MultiplierAdderImpl.AdderRateType;
            }
            set
            {
                Util.WriteAccess(this);
                MultiplierAdderImpl.AdderRateType = value;
            }
        }
        /// <summary>
        /// Null Object pattern
        /// </summary>
        ///
        /// <value>
        /// By default, this method returns a NullObject representing a null reference.
        /// A NullObject will also return another NullObject to represent all null
        /// references when this method or a link is called.
        /// A new NullObject can be created on the model using admin.
        /// </value>
        public virtual MultiplierAdder NullObject
        {
            get
            {
                return FacadeAccessor.Host.Admin.ToFacade<MultiplierAdder>(null);
            }
        }
        /// <summary>
        /// Scaler
        /// </summary>
        [Description("Scaler")]
        [SensitivityAttribute("multiplier", "RATE"), SensitivityResourceKey("SV_Scaler")]
        public double Scaler
        {
            get
            {
                return MultiplierAdderImpl.Scaler;
            }
            set
            {
                Util.WriteAccess(this);
                MultiplierAdderImpl.Scaler = value;
            }
        }
        /// <summary>
        /// Use As Multiplier
        /// </summary>
        [Description("Use As Multiplier")]
        public bool UseAsMultiplier
        {
            get
            {
                return MultiplierAdderImpl.UseAsMultiplier;
            }
            set
            {
                Util.WriteAccess(this);
                MultiplierAdderImpl.UseAsMultiplier = value;
            }
        }

        /// <exclude />
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add(".Adder", me => ((MultiplierAdder)me).Adder);
            dict.Add(".Scaler", me => ((MultiplierAdder)me).Scaler);
            dict.Add(".UseAsMultiplier", me => ((MultiplierAdder)me).UseAsMultiplier);
            dict.Add(".AdderRateType", me => ((MultiplierAdder)me).AdderRateType);
            dict.Add(".AddedLiquid", me => ((MultiplierAdder)me).AddedLiquid);
            dict.Add(".AddedGas", me => ((MultiplierAdder)me).AddedGas);
            dict.Add(".AddedMass", me => ((MultiplierAdder)me).AddedMass);
            if (!dict.ContainsKey(".DurableId")) dict.Add(".DurableId", me => ((MultiplierAdder)me).DurableId);
            base.GetAttributeValue(dict);
        }

        /// <exclude />
        protected override void OnUncache()
        {
            base.OnUncache();
        }

        /// <exclude />
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            dict[".Adder"] = (me, value) => { ((MultiplierAdder)me).Adder = (double)value; };
            dict[".Scaler"] = (me, value) => { ((MultiplierAdder)me).Scaler = (double)value; };
            dict[".UseAsMultiplier"] = (me, value) => { ((MultiplierAdder)me).UseAsMultiplier = (bool)value; };
            dict[".AdderRateType"] = (me, value) => { ((MultiplierAdder)me).AdderRateType = (FlowRateType)value; };
            dict[".AddedLiquid"] = (me, value) => { ((MultiplierAdder)me).AddedLiquid = (double)value; };
            dict[".AddedGas"] = (me, value) => { ((MultiplierAdder)me).AddedGas = (double)value; };
            dict[".AddedMass"] = (me, value) => { ((MultiplierAdder)me).AddedMass = (double)value; };
            base.SetAttributeValue(dict);
        }

        /// <summary>
        /// Compares two interface instances for equality.
        /// Two instances equal if they point to the same
        /// domain object
        /// </summary>
        ///
        /// <param name="o">
        /// The object to be tested with.
        /// </param>
        ///
        /// <returns>
        /// true if the given object equals to this object
        /// </returns>
        public override bool Equals(object o)
        {
            var obj = o as MultiplierAdder;
            if (o != null && (object)obj == null) return false;
            return this == obj;
        }

        /// <summary>
        /// Hash function using the durable id of
        /// objects.
        /// </summary>
        ///
        /// <returns>
        /// hash code
        /// </returns>
        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }

        /// <summary>
        /// Equality helper to test for Durable IDs.
        /// </summary>
        ///
        /// <param name="multiplierAdder1">
        /// MultiplierAdder object at left of operator
        /// </param>
        /// <param name="multiplierAdder2">
        /// MultiplierAdder object at right of operator
        /// </param>
        ///
        /// <returns>
        /// True if the operands are equal, false if not.
        /// </returns>
        public static bool operator !=(MultiplierAdder multiplierAdder1, MultiplierAdder multiplierAdder2)
        {
            return !(multiplierAdder1 == multiplierAdder2);
        }

        /// <summary>
        /// Equality helper to test for Durable IDs.
        /// </summary>
        ///
        /// <param name="multiplierAdder1">
        /// MultiplierAdder object at left of operator
        /// </param>
        /// <param name="multiplierAdder2">
        /// MultiplierAdder object at right of operator
        /// </param>
        ///
        /// <returns>
        /// True if the operands are equal, false if not.
        /// </returns>
        public static bool operator ==(MultiplierAdder multiplierAdder1, MultiplierAdder multiplierAdder2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper<MultiplierAdder>(multiplierAdder1, multiplierAdder2);
        }
    }
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public partial class MultiPointIPRModel : CompletionModel, IMultiPointIPRModel
    {
        private IDomainObjectCollection<IPRModelDataPoint> m_InflowData;

        /// <summary>
        /// Create a new inflow data point of the multipoint completion model. The CompletionModel link of the
        /// inflow datapoit will be set to this.
        /// </summary>
        ///
        /// <returns>
        /// new datapoint
        /// </returns>
        public IPRModelDataPoint CreateDataPoint()
        {
            HostingUtil.WriteAccess((IDomainObject)this);
            var dataPoint = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<IPRModelDataPoint>(this.DataSource);
            dataPoint.CompletionModel = this;
            return dataPoint;
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        ///
        /// <param name="accessor">
        /// A hosting infrastructure object.
        /// </param>
        /// <param name="domainObjectImpl">
        /// A hosting infrastructure object.
        /// </param>
        /// <exclude />
        internal MultiPointIPRModel(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        ///
        /// <param name="domainObjectImpl">
        /// A hosting infrastructure object.
        /// </param>
        /// <exclude />
        internal MultiPointIPRModel(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }
        private IImplMultiPointIPRModel MultiPointIPRModelImpl { get { return (IImplMultiPointIPRModel)Implementation; } }


        /// <summary>
        /// The InterfaceType that should be
        /// available in the domain model assembly.
        /// </summary>
        ///
        /// <exclude />
        public static new Type InterfaceType
        {
            get { return typeof(IImplMultiPointIPRModel); }
        }

        /// <summary>
        /// Null Object pattern
        /// </summary>
        ///
        /// <value>
        /// By default, this method returns a NullObject representing a null reference.
        /// A NullObject will also return another NullObject to represent all null
        /// references when this method or a link is called.
        /// A new NullObject can be created on the model using admin.
        /// </value>
        public virtual MultiPointIPRModel NullObject
        {
            get
            {
                return FacadeAccessor.Host.Admin.ToFacade<MultiPointIPRModel>(null);
            }
        }

        /// <exclude />
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add(".InflowData", me => ((MultiPointIPRModel)me).InflowData);
            if (!dict.ContainsKey(".DurableId")) dict.Add(".DurableId", me => ((MultiPointIPRModel)me).DurableId);
            base.GetAttributeValue(dict);
        }

        /// <exclude />
        protected override void OnUncache()
        {
            base.OnUncache();
            m_InflowData = null;
        }

        /// <exclude />
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            base.SetAttributeValue(dict);
        }

        /// <summary>
        /// Compares two interface instances for equality.
        /// Two instances equal if they point to the same
        /// domain object
        /// </summary>
        ///
        /// <param name="o">
        /// The object to be tested with.
        /// </param>
        ///
        /// <returns>
        /// true if the given object equals to this object
        /// </returns>
        public override bool Equals(object o)
        {
            var obj = o as MultiPointIPRModel;
            if (o != null && (object)obj == null) return false;
            return this == obj;
        }

        /// <summary>
        /// Hash function using the durable id of
        /// objects.
        /// </summary>
        ///
        /// <returns>
        /// hash code
        /// </returns>
        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }

        /// <summary>
        /// Equality helper to test for Durable IDs.
        /// </summary>
        ///
        /// <param name="multiPointIPRModel1">
        /// MultiPointIPRModel object at left of operator
        /// </param>
        /// <param name="multiPointIPRModel2">
        /// MultiPointIPRModel object at right of operator
        /// </param>
        ///
        /// <returns>
        /// True if the operands are equal, false if not.
        /// </returns>
        public static bool operator !=(MultiPointIPRModel multiPointIPRModel1, MultiPointIPRModel multiPointIPRModel2)
        {
            return !(multiPointIPRModel1 == multiPointIPRModel2);
        }

        /// <summary>
        /// Equality helper to test for Durable IDs.
        /// </summary>
        ///
        /// <param name="multiPointIPRModel1">
        /// MultiPointIPRModel object at left of operator
        /// </param>
        /// <param name="multiPointIPRModel2">
        /// MultiPointIPRModel object at right of operator
        /// </param>
        ///
        /// <returns>
        /// True if the operands are equal, false if not.
        /// </returns>
        public static bool operator ==(MultiPointIPRModel multiPointIPRModel1, MultiPointIPRModel multiPointIPRModel2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper<MultiPointIPRModel>(multiPointIPRModel1, multiPointIPRModel2);
        }

        private IDomainObjectCollection<IImplIPRModelDataPoint> GetInflowDataImpl()
        {
            return MultiPointIPRModelImpl.InflowData;
        }

        [ExcludeFromCodeCoverage]
        public class MultiPointIPRModelCreateArgs : ICreateArgs
        {
            public MultiPointIPRModelCreateArgs()
            {
            }
            private string m_Name;
            public string name { get { return m_Name; } set { m_Name = value; } }
        }
    }
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public abstract class NamedItem : ModelItem, INamedExtension, INamedItem, Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable
    {
        /// <summary>The numbered messages the item handlers report. No message texts are held here, so a message reads as its number and its arguments.</summary>
        internal static readonly NumberedMessages MessageService = new NumberedMessages();

        internal sealed class NumberedMessages
        {
            public object GetMessage(int number, params object[] arguments)
            {
                return number + ": " + string.Join(" ", arguments);
            }
        }

        public override string ToString()
        {
            if (!string.IsNullOrWhiteSpace(Name))
                return Name;
            else
                return base.ToString();
        }
        /// <summary>
        /// Gets the display name used in sensitivity dialog
        /// </summary>
        ///
        /// <value>
        /// The name used in sensitivity dialog.
        /// </value>
        public virtual string SensitivityDisplayName
        {
            get { return ToString(); }
        }

        /// <summary>
        /// Used to initialize values for new and/or cloned instances.
        /// </summary>
        ///
        /// <param name="isCreate">
        /// True if instance is newly created.
        /// </param>
        /// <param name="isClone">
        /// True if instance is a clone of another instance.
        /// </param>
        ///
        /// <exclude />
        public override void Initialize(bool isCreate, bool isClone)
        {
            base.Initialize(isCreate, isClone);
            if (isCreate && !isClone)
                IsActive = true;
        }

        /// <summary>
        /// Get the fluid sources from this element's child elements
        /// </summary>
        ///
        /// <returns>
        /// all fluid sources in the tree below the current element
        /// </returns>
        public virtual IList<IOverrideFluidSource> GetIOverrideFluidSources()
        {
            return new List<IOverrideFluidSource>();
        }

        /// <summary>
        /// End Element Name
        /// </summary>
        ///
        /// <value>
        /// Label shown for selection in End element dropdown in Connections.
        /// </value>
        public virtual string BranchSelectorDisplayEndName
        {
            get { return this.Name; }
        }

        /// <summary>
        /// Start Element Name
        /// </summary>
        ///
        /// <value>
        /// Label shown for selection in start element dropdown in Connections.
        /// </value>
        public virtual string BranchSelectorDisplayStartName
        {
            get { return this.Name; }
        }

        /// <summary>
        /// Retrieves the most derived type of this network item
        /// </summary>
        ///
        /// <returns>
        /// The network item
        /// </returns>
        public virtual Type EffectiveEquipmentType
        {
            get { return GetType(); }
        }

        public virtual IEquipmentProfileLineGenerator GetKeywordWriter(IBaseEquipmentWriter baseWriter)
        {
            return null;
        }

        public Type Type
        {
            get { return GetType(); }
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        ///
        /// <param name="accessor">
        /// A hosting infrastructure object.
        /// </param>
        /// <param name="domainObjectImpl">
        /// A hosting infrastructure object.
        /// </param>
        /// <exclude />
        internal NamedItem(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        ///
        /// <param name="domainObjectImpl">
        /// A hosting infrastructure object.
        /// </param>
        /// <exclude />
        internal NamedItem(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }
        private IImplNamedItem NamedItemImpl { get { return (IImplNamedItem)Implementation; } }


        /// <summary>
        /// The InterfaceType that should be
        /// available in the domain model assembly.
        /// </summary>
        ///
        /// <exclude />
        public static new Type InterfaceType
        {
            get { return typeof(IImplNamedItem); }
        }

        /// <summary>
        /// Is Active
        /// </summary>
        ///
        /// <seealso cref="Name"></seealso>
        [Description("Is Active")]
        public bool IsActive
        {
            get
            {
                return NamedItemImpl.IsActive;
            }
            set
            {
                Util.WriteAccess(this);
                NamedItemImpl.IsActive = value;
            }
        }
        /// <summary>
        /// Name
        /// </summary>
        [Description("Name")]
        [Validator(Required = true)]
        public string Name
        {
            get
            {
                return NamedItemImpl.Name;
            }
            set
            {
                Util.WriteAccess(this);
                NamedItemImpl.Name = value;
            }
        }
        /// <exclude />
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add(".Name", me => ((NamedItem)me).Name);
            dict.Add(".IsActive", me => ((NamedItem)me).IsActive);
            base.GetAttributeValue(dict);
        }

        /// <exclude />
        protected override void OnUncache()
        {
            base.OnUncache();
        }

        /// <exclude />
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            dict[".Name"] = (me, value) => { ((NamedItem)me).Name = (string)value; };
            dict[".IsActive"] = (me, value) => { ((NamedItem)me).IsActive = (bool)value; };
            base.SetAttributeValue(dict);
        }

        /// <summary>
        /// Compares two interface instances for equality.
        /// Two instances equal if they point to the same
        /// domain object
        /// </summary>
        ///
        /// <param name="o">
        /// The object to be tested with.
        /// </param>
        ///
        /// <returns>
        /// true if the given object equals to this object
        /// </returns>
        public override bool Equals(object o)
        {
            var obj = o as NamedItem;
            if (o != null && (object)obj == null) return false;
            return this == obj;
        }

        /// <summary>
        /// Hash function using the durable id of
        /// objects.
        /// </summary>
        ///
        /// <returns>
        /// hash code
        /// </returns>
        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }

        /// <summary>
        /// Equality helper to test for Durable IDs.
        /// </summary>
        ///
        /// <param name="namedItem1">
        /// NamedItem object at left of operator
        /// </param>
        /// <param name="namedItem2">
        /// NamedItem object at right of operator
        /// </param>
        ///
        /// <returns>
        /// True if the operands are equal, false if not.
        /// </returns>
        public static bool operator !=(NamedItem namedItem1, NamedItem namedItem2)
        {
            return !(namedItem1 == namedItem2);
        }

        /// <summary>
        /// Equality helper to test for Durable IDs.
        /// </summary>
        ///
        /// <param name="namedItem1">
        /// NamedItem object at left of operator
        /// </param>
        /// <param name="namedItem2">
        /// NamedItem object at right of operator
        /// </param>
        ///
        /// <returns>
        /// True if the operands are equal, false if not.
        /// </returns>
        public static bool operator ==(NamedItem namedItem1, NamedItem namedItem2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper<NamedItem>(namedItem1, namedItem2);
        }
    }
}
