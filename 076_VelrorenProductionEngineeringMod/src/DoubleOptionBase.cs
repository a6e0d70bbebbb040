namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ComponentModel;

    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis; // to exclude from code coverage
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public abstract class DoubleOptionBase : Option, IDoubleOptionBase
    {
        #region Fields
        #endregion
        #region Constructors
        /// <summary>
        /// Create a DoubleOptionBase from its Implementation. This constructor is for internal use only.
        /// </summary>
        /// <param name="accessor">The Facade accessor.</param>
        /// <param name="domainObjectImpl">The DomainObjectImpl of this DomainObject.</param>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("DomainObjectSpecificationParser.T4", "0.1")]
        [ExcludeFromCodeCoverage]
        internal DoubleOptionBase(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) :
                base(accessor, domainObjectImpl)        {
        }
        /// <summary>
        /// Create a DoubleOptionBase from its Implementation. This constructor is for internal use only.
        /// </summary>
        /// <param name="domainObjectImpl">the DomainObjectImpl of this DomainObject.</param>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("DomainObjectSpecificationParser.T4", "0.1")]
        [ExcludeFromCodeCoverage]
        internal DoubleOptionBase( IDomainObjectImpl domainObjectImpl ) : 
                base(null, domainObjectImpl)        { }
        #endregion
        #region Properties
        /// <summary>
        /// Implementation.
        /// </summary>
        private IImplDoubleOptionBase Impl
        {
            get
            {
                return (IImplDoubleOptionBase)Implementation;
            }
        }
        /// <summary>
        /// Getter for null object of type DoubleOptionBase.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("DomainObjectSpecificationParser.T4", "0.1")]
        private DoubleOptionBase NullObject => base.FacadeAccessor.Host.Admin.ToFacade<DoubleOptionBase>(null);
        /// <summary>
        /// Returns the InterfaceType of the Implementation in the BusinessObject layer. This is useful if you create/delete bridge managers in your extensions
        /// </summary>
        public new static System.Type InterfaceType => typeof(IImplDoubleOptionBase);
        [System.CodeDom.Compiler.GeneratedCodeAttribute("DomainObjectSpecificationParser.T4", "0.1")]
        [Description("")]
        public double Value
            {
               [System.Diagnostics.DebuggerStepThrough()]
               [System.Diagnostics.DebuggerHidden()]
               get
               {
                 return Impl.Value;
               }
               [System.Diagnostics.DebuggerStepThrough()]
               [System.Diagnostics.DebuggerHidden()]
               set 
               {
                 Util.WriteAccess(this);
                 Impl.Value = value;
               }
            }
        #endregion
        #region Public methods
        /// <summary>
        /// Retrieves the attribute values in a dictionary holding getter lambdas
        /// that matches packaging names and getter actions.
        /// </summary>
        /// <param name="dict"> the dictionary to retrieve the values from </param>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("DomainObjectSpecificationParser.T4", "0.1")]
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add("odt_DoubleOptionBase_Value",  me => (me as DoubleOptionBase).Value);
            base.GetAttributeValue(dict);
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("DomainObjectSpecificationParser.T4", "0.1")]
        protected override void OnUncache()
        {
            // if you want to clean up data linked to this object, you should override OnUncache()
            base.OnUncache();
        }
        /// <summary>
        /// Sets the attribute values in a dictionary holding setter lambdas
        /// that matches packaging names and setter actions.
        /// </summary>
        /// <param name="dict"> the dictionary to retrieve the values from </param>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("DomainObjectSpecificationParser.T4", "0.1")]
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            dict["odt_DoubleOptionBase_Value"] = (me, value) => { (me as DoubleOptionBase).Value = (Double)value; };
            base.SetAttributeValue(dict);
        }
        /// <summary>
        /// Utility function to compare two DoubleOptionBases. Override GetHashCode if you override Equals!
        /// If you need a comparison mechanism
        /// different from default implementation (GUID in the db) you need to override this method.
        /// </summary>
        /// <param name="o"> the object to compare this object to </param>
        [DebuggerStepThrough]  
        [DebuggerHidden] // Don't allow all Infrastructure methods in stack of exceptions
        public override bool Equals(Object o)
        {
            DoubleOptionBase other = o as DoubleOptionBase;

            if( o != null && other == null ) return false;

            return this == other;
        }
        /// <summary>
        /// Gets the hashcode. This method computes the hashcode for DurableId.
        /// </summary>
        /// <returns>the hashcode for DurableId.</returns>
        public override int GetHashCode()
        {
            return this.DurableId.GetHashCode();
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("DomainObjectSpecificationParser.T4", "0.1")]
        public static bool operator !=(DoubleOptionBase doubleOptionBase1, DoubleOptionBase doubleOptionBase2) 
        {
            return !(doubleOptionBase1 == doubleOptionBase2);
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("DomainObjectSpecificationParser.T4", "0.1")]
        public static bool operator ==(DoubleOptionBase doubleOptionBase1, DoubleOptionBase doubleOptionBase2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper(doubleOptionBase1, doubleOptionBase2);
        }
        #endregion
        #region Inner types
        #endregion
    }
}
