using System;
using JetBrains.Annotations;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The Check Valve object is used in "Command file" mode only and is a node where backflow is not permitted in a steady state simulation.
    /// </summary>
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public class CheckValve : Equipment, ICheckValve
    {
        #region IValidationContextItem Members
        /// <summary>
        /// IValidationContextItem.IsValidationContextItem()
        /// </summary>
        public override bool IsValidationContextItem()
        {
            return this.IsActive;
        }

        /// <summary>
        /// IValidationContextItem.GetValidationPath()
        /// </summary>
        internal override string GetValidationPath()
        {
            return CoreResourceStrings.Validation_CheckValve + (String.IsNullOrEmpty(this.Name) ? String.Empty : CoreResourceStrings.Validation_Colon + this.Name);
        }
        #endregion


        #region IDomainObject Members
        /// <summary>
        /// IDomainObject.Initialize(bool isCreate, bool isClone)
        /// </summary>
        public override void Initialize(bool isCreate, bool isClone)
        {
            base.Initialize(isCreate, isClone);

            // Perform any other initialization here when an object is created but not cloned...
            if (isCreate && !isClone)
            {
                // Set the default.
                this.CheckValveSetting = CheckValveOptions.None;
            }
        }
        #endregion
        #region Keyword Writers
        /// <summary>
        /// Returns the appropriate class based on the IBaseEquipmentWriter passed in.
        /// </summary>
        /// <param name="baseWriter">The base writer.</param>
        public override Simulation.Operation.Writers.EquipmentWriters.IEquipmentProfileLineGenerator GetKeywordWriter(Simulation.Operation.Writers.IBaseEquipmentWriter baseWriter)
        {
            return new Simulation.Operation.Writers.EquipmentWriters.CheckValveEquipmentWriter(this, baseWriter);
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initialize an instance of class CheckValve from a given runtime Data Object Proxy.
        /// </summary>
        /// <param name="domainObjectImpl">System artifact containing the explicit reference to extension methods.</param>
        internal CheckValve(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IFacadeAccessor accessor, Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// Initialize an instance of class CheckValve from a given runtime Data Object Proxy.
        /// </summary>
        /// <param name="domainObjectImpl">System artifact containing the explicit reference to extension methods.</param>
        internal CheckValve(Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl)
            : this(null, domainObjectImpl)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Refers to the underlying implementation artifact of the class.
        /// </summary>
        private IImplCheckValve Impl
        {
            get { return (IImplCheckValve)this.Implementation; }
        }

        /// <summary>
        /// Method to get the interface type for this object so it can be extended.
        /// </summary>
        public static new Type InterfaceType
        {
            get { return typeof(IImplCheckValve); }
        }
        /// <summary>
        /// Gets or sets the check valve mode of operation.
        /// </summary>
        /// <value>An instance of CheckValveOptions containing the check valve mode of operation.</value>
        [Description("Check Valve Setting")]
        public CheckValveOptions CheckValveSetting
        {
            get { return this.Impl.CheckValveSetting; }
            set
            {
                // Write access to the object occurs here if we need to begin a data transaction.
                global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);

                // Allow the method to continue and set the value when this object instance is within the transaction context.
                this.Impl.CheckValveSetting = value;
            }
        }

        /// <summary>
        /// Returns the empty Null instance for this Type (ie. an instance that answers false to the question "are you valid?"
        /// through it's IsValid method).
        /// </summary>
        public virtual CheckValve NullObject
        {
            get
            {
                return this.FacadeAccessor.Host.Admin.ToFacade<CheckValve>(null);
            }
        }
        #endregion

        #region Class Data Object Proxy Overrides

        /// <summary>
        /// Method to get attributes from the Data Object Proxy.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<string, Engineering.Model.Infrastructure.Toolkit.Common.OdtDictionaryBase.Getter> dict)
        {
            dict.Add("CheckValveSetting", (me) => (me as CheckValve).CheckValveSetting);

            if (!dict.ContainsKey("DurableId"))
            {
                dict.Add("DurableId", (me) => (me as CheckValve).DurableId);
            }

            base.GetAttributeValue(dict);
        }

        /// <summary>
        /// Called when the data object proxy is evicted from the runtime cache.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
        }

        /// <summary>
        /// Method to set attributes on the Data Object Proxy.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<string, Engineering.Model.Infrastructure.Toolkit.Common.OdtDictionaryBase.Setter> dict)
        {
            dict["CheckValveSetting"] = (me, value) => (me as CheckValve).CheckValveSetting = (CheckValveOptions)value;

            base.SetAttributeValue(dict);
        }
        #endregion
        #region class overrides for equality comparison

        /// <summary>
        /// Gets whether the target of the comparison is equivalent to the current instance.
        /// </summary>
        /// <param name="o">The object to compare</param>
        /// <returns>True if equivalent and of the same type.</returns>
        /// <seealso cref="M:System.Object.Equals(System.Object)"/>
        public override bool Equals(object o)
        {
            var theOther = o as CheckValve;
            if (o != null && (object)theOther == null)
                return false;
            else
                return this == theOther;
        }

        /// <summary>
        /// Get a hashcode.
        /// </summary>
        /// <returns></returns>
        /// <see cref="M:System.Object.GetHashCode"/>
        public override int GetHashCode()
        {
            return this.DurableId.GetHashCode();
        }
        #endregion

        #region Operator overloads

        /// <summary>
        /// Determines if the two instances are different.
        /// </summary>
        /// <param name="checkValve1">The first instance.</param>
        /// <param name="checkValve2">The second instance to compare with the first.</param>
        /// <returns>True if they are different.</returns>
        /// <remarks>Two instances are considered the same if they refer to the same "data object".</remarks>
        public static bool operator !=(CheckValve checkValve1, CheckValve checkValve2)
        {
            return !(checkValve1 == checkValve2);
        }

        /// <summary>
        /// Determines if two instances are the same.
        /// </summary>
        /// <param name="checkValve1">The first instance.</param>
        /// <param name="checkValve2">The second instance to compare with the first.</param>
        /// <returns>True if they are the same.</returns>
        /// <remarks>Two instances are considered the same if they refer to the same "data object".</remarks>
        public static bool operator ==(CheckValve checkValve1, CheckValve checkValve2)
        {
            return Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.OdtDomainObjectBase.OperatorEqualEqualHelper(checkValve1, checkValve2);
        }
        #endregion

        #region embedded classes
        /// <summary>
        /// Class CheckValveCreateArgs supports the Create method on this type.
        /// </summary>
        /// <remarks>The class name is <see cref="CheckValve.CheckValveCreateArgs"/>.</remarks>
        [ExcludeFromCodeCoverage]
        public class CheckValveCreateArgs : Engineering.Model.Infrastructure.Hosting.ICreateArgs
        {
            private string m_Name;
            ///<summary>
            /// Sets and gets the attribute name for the given object.
            /// </summary>
            ///<value>The ICreateArgs.@name.</value>
            public string name
            {
                get
                {
                    return this.m_Name;
                }
                set
                {
                    this.m_Name = value;
                }
            }
            
            /// <summary>
            /// Initialize a new CheckValveCreateArgs.
            /// </summary>
            public CheckValveCreateArgs()
            {
            }
        }
        #endregion
    }
}
