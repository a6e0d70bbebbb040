namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// The equipment location.
    /// </summary>
    [Description("" /*MdaOwl.EquipmentLocation.Description*/)]
    [Serializable]
    [ExcludeFromCodeCoverage]
    public abstract class EquipmentLocation : ModelItem, Velroren.Production.Engineering.Model.Infrastructure.Semantics.IEquipmentLocation
    {
        /// <summary>
        /// Gets downhole location object
        /// </summary>
        public DownholeLocation DownholeLocation
        {
            get
            {
                // The as-cast returns null for any subtype that is not DownholeLocation instead of
                // throwing; Depth relies on that null.
                return this as DownholeLocation;
            }
        }

        /// <summary>
        /// Gets Depth object
        /// </summary>
        public double Depth
        {
            get
            {
                // Non-downhole locations report NaN, and every comparison with NaN is false (NaN <
                // 100 and NaN >= 100 are both false), so callers must test with double.IsNaN
                // before using the depth.
                return this.DownholeLocation == null ? double.NaN : this.DownholeLocation.TopMeasuredDepth;
            }
        }

        /// <summary>
        /// Gets the top measured depth of a downhole location (NaN for any other location).
        /// </summary>
        public double TopMeasuredDepth
        {
            get { return this.Depth; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EquipmentLocation" /> class.
        /// Constructor called by framework to create new instance.
        /// This constructor is used by the framework to create a virtual wrapper object.
        /// </summary>
        /// <param name="accessor">The facade accessor</param>
        /// <param name="domainObjectImpl">The domain object</param>
        internal EquipmentLocation(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EquipmentLocation" /> class.
        /// Constructor called by prototype to create new instance.
        /// This constructor is used by the framework to create a virtual wrapper object.
        /// </summary>
        /// <param name="domainObjectImpl">The domain object</param>
        internal EquipmentLocation(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }


        /// <summary>
        /// Gets the host for the FacadeObject members
        /// </summary>
        new private IImplEquipmentLocation Impl
        {
            get
            {
                // This cast throws InvalidCastException if the underlying implementation does not
                // implement IImplEquipmentLocation.
                return (IImplEquipmentLocation)this.Implementation;
            }
        }

        /// <summary>
        /// Gets the Facade Host
        /// </summary>
        private EquipmentLocation Host
        {
            get
            {
                return this.FacadeAccessor.Host.Admin.ToFacade<EquipmentLocation>(null);
            }
        }

        /// <summary>
        /// Gets the implementation interface type
        /// </summary>
        public static System.Type InterfaceType
        {
            get
            {
                return typeof(IImplEquipmentLocation);
            }
        }

        /// <summary>
        /// getter grab handler to grab property after base grab handler is invoked.
        /// </summary>
        /// <param name="dict">dictionary of getter delegates</param>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            // Call base class implementation
            base.GetAttributeValue(dict);
        }

        /// <summary>
        /// Called when object is uncached. The derived type overrides this with it's own uncache behavior.
        /// </summary>
        protected override void OnUncache()
        {
            // First invoke the base unchache method
            base.OnUncache();
        }

        /// <summary>
        /// Set handler to property before base getter is invoked.
        /// </summary>
        /// <param name="dict">dictionary of the setter delegates</param>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // Call base class implementation
            base.SetAttributeValue(dict);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="o">
        /// The object to compare with the current object.
        /// </param>
        /// <returns>
        /// True if the specified object is equal to the current object; otherwise, false.
        /// </returns>
        public override bool Equals(object o)
        {
            // The cast to object in the check below avoids the overloaded == and its recursion, so
            // a non-null object of another type returns false at once.
            var other = o as EquipmentLocation;

            // Check whether the object is not null but can't be converted to EquipmentLocation.
            if ((o != null) && ((object)other == null))
            {
                return false;
            }

            // When o is null, this routes through the overloaded operator == rather than reference
            // comparison, so Equals(null) and == null always give the same answer.
            return this == other;
        }

        /// <summary>
        /// Returns the hashcode for this instance.
        /// </summary>
        /// <returns>The hashcode.</returns>
        public override int GetHashCode()
        {
            // The hash comes from DurableId alone, so any instances that == treats as equal must
            // share a DurableId, or dictionaries and hash sets will misplace them.
            return this.DurableId.GetHashCode();
        }

        /// <summary>
        /// Compares OdtDomainObjectBase objects.
        /// </summary>
        /// <param name="equipmentLocation1"> first equipmentLocation.</param>
        /// <param name="equipmentLocation2"> second equipmentLocation.</param>
        /// <returns> True if two equipmentLocation objects' durable ids are not equal.False otherwise.</returns>
        public static bool operator !=(EquipmentLocation equipmentLocation1, EquipmentLocation equipmentLocation2)
        {
            // Defined as the negation of == so the two operators can never disagree.
            return !(equipmentLocation1 == equipmentLocation2);
        }

        /// <summary>
        /// Compares OdtDomainObjectBase objects.
        /// </summary>
        /// <param name="equipmentLocation1"> first equipmentLocation.</param>
        /// <param name="equipmentLocation2"> second equipmentLocation.</param>
        /// <returns> True if two equipmentLocation objects' durable ids are equal.False otherwise.</returns>
        public static bool operator ==(EquipmentLocation equipmentLocation1, EquipmentLocation equipmentLocation2)
        {
            // The equality rule lives in this helper alone; Equals and != both route here, so
            // changing it changes all three together.
            return OdtDomainObjectBase.OperatorEqualEqualHelper(equipmentLocation1, equipmentLocation2);
        }
    }
}
