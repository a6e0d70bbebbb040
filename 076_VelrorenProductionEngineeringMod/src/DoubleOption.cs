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
    public class DoubleOption : DoubleOptionBase, IDoubleOption
    {
        #region Fields
        #endregion
        #region Constructors
        /// <summary>
        /// Create a DoubleOption from its Implementation. This constructor is for internal use only.
        /// </summary>
        /// <param name="accessor">The Facade accessor.</param>
        /// <param name="domainObjectImpl">The DomainObjectImpl of this DomainObject.</param>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("DomainObjectSpecificationParser.T4", "0.1")]
        [ExcludeFromCodeCoverage]
        internal DoubleOption(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) :
                base(accessor, domainObjectImpl)        {
        }
        /// <summary>
        /// Create a DoubleOption from its Implementation. This constructor is for internal use only.
        /// </summary>
        /// <param name="domainObjectImpl">the DomainObjectImpl of this DomainObject.</param>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("DomainObjectSpecificationParser.T4", "0.1")]
        [ExcludeFromCodeCoverage]
        internal DoubleOption( IDomainObjectImpl domainObjectImpl ) : 
                base(null, domainObjectImpl)        { }
        #endregion
        #region Properties
        /// <summary>
        /// Implementation.
        /// </summary>
        private IImplDoubleOption Impl
        {
            get
            {
                return (IImplDoubleOption)Implementation;
            }
        }
        /// <summary>
        /// Returns the InterfaceType of the Implementation in the BusinessObject layer. This is useful if you create/delete bridge managers in your extensions
        /// </summary>
        public new static System.Type InterfaceType
        {
            get
            {
                return typeof(IImplDoubleOption);
            }
        }
        /// <summary>
        /// Getter for null object of type DoubleOption.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("DomainObjectSpecificationParser.T4", "0.1")]
        public virtual DoubleOption NullObject
        {
            get
            {
                return (DoubleOption)base.FacadeAccessor.Host.Admin.ToFacade<DoubleOption>(null);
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
            if( !dict.ContainsKey("odt_durable_id") )
            {
                dict.Add("odt_durable_id",  me => (me as DoubleOption).DurableId);
            }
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
            base.SetAttributeValue(dict);
        }
        /// <summary>
        /// Utility function to compare two DoubleOptions. Override GetHashCode if you override Equals!
        /// If you need a comparison mechanism
        /// different from default implementation (GUID in the db) you need to override this method.
        /// </summary>
        /// <param name="o"> the object to compare this object to </param>
        [DebuggerStepThrough]  
        [DebuggerHidden] // Don't allow all Infrastructure methods in stack of exceptions
        public override bool Equals(Object o)
        {
            DoubleOption other = o as DoubleOption;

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
        public static bool operator !=(DoubleOption doubleOption1, DoubleOption doubleOption2) 
        {
            return !(doubleOption1 == doubleOption2);
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("DomainObjectSpecificationParser.T4", "0.1")]
        public static bool operator ==(DoubleOption doubleOption1, DoubleOption doubleOption2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper(doubleOption1, doubleOption2);
        }
        #endregion
        #region Inner types
                [ExcludeFromCodeCoverage]
                public class DoubleOptionCreateArgs : ICreateArgs
                    {
                        public string name { get; set; }
                    }
        #endregion
    }
}
