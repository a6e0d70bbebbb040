/*
 * Provides the facade accessor for PCP domain objects, built on the generic Accessor base.
 * Deleting a PCP first removes its catalog performance-curve records in a separate committed
 * transaction, then deletes the PCP itself through the base class. The Created, Deleted and
 * Changed events, the query methods and the instance lookup all forward to the base Accessor, with
 * query criteria cast to AbstractQueryCriteria. Materialize wraps a raw implementation object in a
 * PCP bound to this accessor.
 */
using System.ComponentModel;

using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	//########################################
	// PCPAccessor
	//########################################

	/// <summary>
	/// Facade accessor for PCP
	/// </summary>
	[Description("Facade accessor for PCP")]
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	public class PCPAccessor : Accessor<PCP, IImplPCP> 
    {
        public override bool Delete(PCP obj)
        {
            // Curve records are deleted and committed before the base delete runs, so they are
            // already gone when the PCP row is removed.
            DeleteCurveData(obj);
            return base.Delete(obj);
        }

        #region DeleteCurveData
        public static void DeleteCurveData(PCP pcp)
        {
            // A null PCP returns before any service lookup or transaction is opened.
            if (pcp == null)
            {
                return;
            }

            // The host is needed only to get the CurveData facade accessor inside the loop.
            IDomainObjectHost host = Infrastructure.Basics.ServiceDirectory.GetService<IDomainObjectHost>();
            // ToList takes a fixed copy, so the loop does not walk the live PerformanceCurve
            // sequence while its items are being deleted.
            var curveData = pcp.CatalogData.PerformanceCurve.ToList<CurveData>();
            using (var tr = Infrastructure.Data.NuDataManager.NewTransaction())
            {
                foreach (var d in curveData)
                {
                    // Each curve is locked in the transaction before its accessor deletes it.
                    tr.Lock(d);
                    CurveDataAccessor.GetFacadeAccessor(host).Delete(d);
                }
                // Commit comes only after every curve is deleted, so a curve delete that throws
                // leaves the using block without reaching this line.
                tr.Commit();
            }
        }
        #endregion

        #region Event

	    /// <summary>
	    /// Notify listener when any PCP instance is created.
	    /// </summary>
	    public event System.EventHandler<DomainObjectEventGroup> Created
	    {
	        // Subscribing here attaches the handler to the base Created event, so the base class
	        // decides when it fires; Deleted and Changed below work the same way.
	        add { base.Created += value; }
	        remove { base.Created -= value; }
	    }

	    /// <summary>
	    /// Notify listener when any PCP instance is deleted.
	    /// </summary>
	    public event System.EventHandler<DomainObjectEventGroup> Deleted
	    {
	        add { base.Deleted += value; }
	        remove { base.Deleted -= value; }
	    }

	    /// <summary>
	    /// Notify listener when any PCP instance is changed.
	    /// </summary>
	    public event System.EventHandler<DomainObjectEventGroup> Changed
	    {
	        add { base.Changed += value; }
	        remove { base.Changed -= value; }
	    }

	    #endregion

	    #region Private Constructor
	
	    private PCPAccessor(IDomainObjectHost host)
		    : base(host)
	    {
            // Nothing here
        }
	
	    #endregion
	
	    #region Partial Implementation
	
	    /// <summary>
	    /// An empty array means PCP has no immediate subtypes for the base class to consider.
	    /// </summary>
	    protected override System.Collections.Generic.IList<System.Type> ImmediateSubtypes
	    {
	        get { return new System.Type[] { }; }
	    }

	    #endregion

	    #region Create

	    /// <summary>
	    /// The constructor is private, so this internal factory is the only way to build an
	    /// instance.
	    /// </summary>
	    internal static PCPAccessor Create(IDomainObjectHost host)
	    {
		    return new PCPAccessor(host);
	    }

	    #endregion
    
	    #region Get Facade Accessor
	
	    public static PCPAccessor GetFacadeAccessor(IDomainObjectHost host)
	    {
		    // The cast throws InvalidCastException if the base hands back an accessor registered
		    // for this host that is not a PCPAccessor.
		    return (PCPAccessor) Accessor<PCP, IImplPCP>.GetFacadeAccessor(host);
	    }
        
	    #endregion

	    #region Query Object

	    /// <summary>
	    /// Defines query criteria for PCP instances 
	    /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public partial class QueryCriteria : EquipmentAccessor.QueryCriteria
    	{
			/// <summary>
			/// Adds one constraint per PCP property to the inherited equipment criteria.
			/// </summary>
			public QueryConstraint<double> BaseSpeed;
			public QueryConstraint<double> CasingID;
			public QueryConstraint<double> OperatingProductionRate;
			public QueryConstraint<double> OperatingSpeed;
			public QueryConstraint<double> Diameter;
			public QueryConstraint<double> GasSeparatorEfficiency;
			public QueryConstraint<bool> HasGasSeparator;
			public QueryConstraint<double> HeadFactor;
            public QueryConstraint<string> Manufacturer;
            public QueryConstraint<double> NominalFlowRate;
            public QueryConstraint<string> Model;
			public QueryConstraint<bool> UseViscosityCorrection;
			public QueryConstraint<double> Power;
			public QueryConstraint<bool> UsePower;
			public QueryConstraint<double> SpeedFactor;
			public QueryConstraint<double> SlipFactor;
			public QueryConstraint<double> FlowrateFactor;
			public QueryConstraint<double> PowerFactor;
			public QueryConstraint<bool> IsTopDrive;
			public QueryConstraint<double> RodDiameter;
			public QueryConstraint<bool> PowerCorrection;
			public QueryConstraint<double> CoefficientA;
			public QueryConstraint<double> CoefficientB;
			public QueryConstraint<bool> RecombineGas;
            public QueryConstraint<PCPCatalogData> CatalogData;

        }

        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // The upcast to AbstractQueryCriteria makes the call bind to the base overload instead
            // of this method.
            return base.GetQuery(dataSource, (AbstractQueryCriteria)criteria, out parameterBindings);
        }

        public ICollection<PCP> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, (AbstractQueryCriteria)criteria);
        }

        public ICollection<PCP> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, (AbstractQueryCriteria)criteria, propertyNames);
        }

        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, (AbstractQueryCriteria)criteria);
        }

        #endregion
        /// <summary>
        /// Base code calls this to turn a raw implementation into a PCP domain object tied to this
        /// accessor.
        /// </summary>
        public override PCP Materialize(IImplPCP domainObjectImpl)
        {
            // The value is cast through object to IDomainObjectImpl for the PCP constructor, and
            // that cast throws if the implementation does not support the interface.
            return new PCP(this, (IDomainObjectImpl)(object)domainObjectImpl);
        }
    }

}
