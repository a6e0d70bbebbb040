namespace Velroren.Production.Engineering.Model.StandardDomain {
    using System.Diagnostics.CodeAnalysis;
    using System.Collections.Generic;
    using System.Collections;
    using System.ComponentModel;
    using System.Linq;
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    
    
    /// <summary>
    /// Defines the facade class to access the infrastructure for Pipe object.
    /// </summary>
    [SerializableAttribute()]
    [DescriptionAttribute("")]
    [ExcludeFromCodeCoverage]
    public class Pipe : PipeBase, IPipe
    {
        
        private static readonly IDictionary<string, ICollection<Type>> ParentRuleByPath = new Dictionary<string, ICollection<Type>>
        {
            { "Network", new HashSet<Type>
                {
                    typeof(WorkspaceDataRoot),
                    typeof(Model),
                    typeof(Network),
                }
            },
        };

        private Flowline m_ParentFlowline;

        /// <inherited/>
        public override void Initialize(bool isCreate, bool isClone)
        {
            base.Initialize(isCreate, isClone);

            if (isCreate && !isClone)
            {
                HeatTransfer = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<PipeHeatTransfer>(DataSource);
            }

        }

        /// <summary>
        /// Applies the model's default options to this pipe.
        /// </summary>
        public void InitializeDefaults(Model model)
        {
            var thermalConductivity = model.GetDefaultOption(OdtStrings.ThermalConductivity);
            if (thermalConductivity != null)
            {
                NuDataManager.TransactionManager.GetCurrent(NuDataManager.TransactionManager.DefaultTransactionContext).Lock(HeatTransfer);
                HeatTransfer.PipeConductivity = (double)thermalConductivity;
            }

            var roughness = model.GetDefaultOption(OdtStrings.Roughness);
            if (roughness != null)
            {
                Roughness = (double)roughness;
            }

            var thickness = model.GetDefaultOption(OdtStrings.Thickness);
            if (thickness != null)
            {
                WallThickness = (double)thickness;
                OuterPipeWallThickness = (double)thickness;
            }
        }

        /// <inherited />
        public override ChasingTechnique GetChasingTechnique(string propertyName, object cloningContext)
        {
            return GetChasingTechniqueFromRules(propertyName, cloningContext, ParentRuleByPath, null);
        }

        /// <inherited/>
        public override bool IsValidationContextItem()
        {
            return IsActive;
        }

        /// <summary>
        /// Flowline that owns this pipe.
        /// </summary>
        public Flowline ParentFlowline
        {
            get
            {
                return m_ParentFlowline;
            }
            set
            {
                m_ParentFlowline = value;
            }
        }
        
        #region Constructors

        /// <summary>
        /// Creates the facade with the given accessor and implementation.
        /// </summary>
        internal Pipe(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) 
            : base(accessor, domainObjectImpl)
        {

        }
        /// <summary>
        /// This constructor is called from the FacadeAccessor Create&lt;T&gt;() method.
        /// </summary>
        internal Pipe(IDomainObjectImpl domainObjectImpl) 
            : base(null, domainObjectImpl)
        {

        }
        #endregion
        private IImplPipe Impl
        {
            get
            {
                return (IImplPipe)Implementation;
            }
        }

        /// <summary>
        /// InterfaceType is used by FacadeAccessor Create&lt;T&gt; (String name) method
        /// to indentify the concrete type to create.
        /// Without InterfaceType, Facade.Create&lt;T&gt;() cannot create Pipe facade without name parameter
        /// because Cache may contain many Pipe or drived classes.
        /// </summary>
        public static Type InterfaceType
        {
            get
            {
                return typeof(IImplPipe);
            }
        }

        #region Properties
        #region Attribute EnterOD

        /// <summary>
        /// Calculate thickness from inner and outer diameter
        /// </summary>
        [DescriptionAttribute("Calculate thickness from inner and outer diameter")]
        public bool EnterOD
        {

            get
            {
                return Impl.EnterOD;
            }
            set
            {
                Util.WriteAccess(this);
                Impl.EnterOD = value;
            }
        }
        #endregion


        #region Property Network

        /// <summary>
        /// Network is the domain object parent
        /// </summary>
		[DescriptionAttribute("")]
        public Network Network
        {
            get
            {
                return FacadeAccessor.Host.Admin.ToFacade<Network>(Impl.Network);
            }
            set
            {
                Util.WriteAccess(this);
                                Impl.Network = (IImplNetwork)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }
        #endregion


        #region Null pattern
        /// <summary>
        /// Returns predefined Pipe NullObject.
        /// </summary>
        /// <remarks>
		/// The Null Object Pattern provides a default implementation for Domain Objects.
		/// A predefined NullObject allows client code to avoid null reference checking.
        /// </remarks>
        public virtual Pipe NullObject
        {
            get
            {
                return FacadeAccessor.Host.Admin.ToFacade<Pipe>(null);
            }
        }

        #endregion
        #endregion

        #region Attribute associativity
        /// <summary>
        /// Get value of identified attribute
        /// </summary>
        /// <param name="dict">key-string identifies attribute to </param>
        protected override void GetAttributeValue(IDictionary<string, Getter> dict)
        {
            dict.Add("EnterOD", delegate (object me) { return (object)(me as Pipe).EnterOD; });
            dict.Add("Network", delegate (object me) { return (me as Pipe).Network; });
            if (!dict.ContainsKey("DurableId"))
                dict.Add("DurableId", delegate (object me) { return ((OdtDomainObjectBase)(me as Pipe)).DurableId; });
            base.GetAttributeValue(dict);
        }
        /// <summary>
        /// Invalidate cached results when object is uncached.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
        }

        /// <summary>
        /// Set value of identified attribute
        /// </summary>
        /// <param name="dict">key-string identifies attribute</param>
        protected override void SetAttributeValue(IDictionary<string, Setter> dict)
        {
            dict["EnterOD"] = delegate (object me, object value) { (me as Pipe).EnterOD = (bool)value; };
            dict["Network"] = delegate (object me, object value) { (me as Pipe).Network = (Network)value; };
            base.SetAttributeValue(dict);
        }
        #endregion

        /// <summary>
        /// Comparing two objects by their data source. 
        /// They are equal when they are pointing to the same data source. 
        /// They shouldn't use the internal Implementation because we need to get the cached version to compare.
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public override bool Equals(Object o)
        {
            Pipe p = o as Pipe;
            if ((o != null) && ((object)p == null))
            {
                return false;
            }
            return this == p;
        }

        /// <summary>
        /// Concrete class extended Equals(), to make sure we have not break GetHashCode().
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }

        /// <summary>
        /// Returns whether two references are different, they are =different when they are not both nulls and their implementations are different.
        /// </summary>
        /// <remarks>
        /// This method is necessary to compare with the generated domain objects.
        /// Detail usage:
        /// foo != null
        /// foo != bar
        /// </remarks>
        /// <param name="pipe1"></param>
        /// <param name="pipe2"></param>
        /// <returns></returns>
        public static bool operator !=(Pipe pipe1, Pipe pipe2)
        {
            return !(pipe1 == pipe2);
        }
        /// <summary>
        /// Returns whether two references are equal, they are equal when either of the following is true, they are both nulls or not nulls and their implememtations are same.
        /// </summary>
        /// <remarks>
        /// This method is necessary to compare with the generated domain objects.
        /// Detail usage:
        /// foo != null
        /// foo != bar
        /// </remarks>
        /// <param name="pipe1"></param>
        /// <param name="pipe2"></param>
        /// <returns></returns>
        public static bool operator ==(Pipe pipe1, Pipe pipe2)
        {
            return OperatorEqualEqualHelper(pipe1, pipe2);
        }

        #region Nested type: PipeCreateArgs
        /// <summary>
        /// Pipe info to create
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class PipeCreateArgs : ICreateArgs 
        {
            private string m_Name;
            /// <inheritdoc/>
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
        }

        #endregion
    }
}
