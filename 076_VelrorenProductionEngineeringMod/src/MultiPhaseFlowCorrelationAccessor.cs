/*
 * Exposes MultiPhaseFlowCorrelation objects through the generic Accessor base. Callers get the
 * host's shared instance via GetFacadeAccessor, fill the nested QueryCriteria and pass it to
 * Query, QueryCount or GetQuery, which all forward to the base. Materialize wraps every
 * implementation directly in a MultiPhaseFlowCorrelation. The Created, Deleted and Changed events
 * re-expose the base class events, so subscribing here is the same as subscribing on the base.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
  [System.ComponentModel.Description("Facade accessor for MultiPhaseFlowCorrelation")]
  [ExcludeFromCodeCoverage]
  public class MultiPhaseFlowCorrelationAccessor : Accessor<MultiPhaseFlowCorrelation, IImplMultiPhaseFlowCorrelation>
  {
    #region const rgn
    #endregion
    #region static rgn
    #endregion
    #region vars rgn
    #endregion
    #region ctor rgn
    /// <summary>
    /// Private, so the Create factory is the only way to build one; the host goes straight to the
    /// base constructor.
    /// </summary>
    private MultiPhaseFlowCorrelationAccessor(IDomainObjectHost host):base(host)
    {
    }
    /// <summary>
    /// Empty array: this type declares no direct subtypes.
    /// </summary>
    protected override IList<Type> ImmediateSubtypes
    {
      get
      {
        return new Type[]{};
      }
    }
    /// <summary>
    /// Internal factory wrapping the private constructor.
    /// </summary>
    internal static MultiPhaseFlowCorrelationAccessor Create(IDomainObjectHost host)
    {
      return new MultiPhaseFlowCorrelationAccessor(host);
    }
    #endregion
    #region prop rgn
    #region pub prop rgn
    /// <summary>
    /// Generic base lookup for this host, cast to this accessor type; the explicit cast throws
    /// InvalidCastException if the stored accessor is of another type.
    /// </summary>
    public static MultiPhaseFlowCorrelationAccessor GetFacadeAccessor( IDomainObjectHost host )
    {
      return ((MultiPhaseFlowCorrelationAccessor)(Accessor<MultiPhaseFlowCorrelation, IImplMultiPhaseFlowCorrelation>.GetFacadeAccessor( host )));
    }
    #endregion
    #endregion
    #region meth rgn
    #region pub meth rgn
    /// <summary>
    /// Restricts the base GetQuery to this type's QueryCriteria; parameterBindings is set by the
    /// base.
    /// </summary>
    public ISelectQuery GetQuery( INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings )
    {
      return base.GetQuery( dataSource, criteria, out parameterBindings );
    }

    /// <summary>
    /// Builds a MultiPhaseFlowCorrelation around the implementation on every call, with no IsGood
    /// check, because this type has no subtypes to route to.
    /// </summary>
    public override MultiPhaseFlowCorrelation Materialize( IImplMultiPhaseFlowCorrelation domainObjectImpl )
    {
      return new MultiPhaseFlowCorrelation( this, domainObjectImpl );
    }

    /// <summary>
    /// Typed pass-through to the base query; the next overload also forwards propertyNames.
    /// </summary>
    public ICollection< MultiPhaseFlowCorrelation > Query( INuDataSource dataSource, QueryCriteria criteria )
    {
      return base.Query( dataSource, criteria );
    }

    public ICollection< MultiPhaseFlowCorrelation > Query( INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames )
    {
      return base.Query( dataSource, criteria, propertyNames );
    }

    /// <summary>
    /// Match count from the base for the same criteria.
    /// </summary>
    public int QueryCount( INuDataSource dataSource, QueryCriteria criteria )
    {
      return base.QueryCount( dataSource, criteria );
    }
    #endregion
    #endregion
    #region events rgn
    /// <summary>
    /// Explicit add and remove forward each handler to the base event, so handlers attached through
    /// this accessor are held by the base; removing one that was never added goes to the base the
    /// same way.
    /// </summary>
    public event EventHandler< DomainObjectEventGroup > Created
    {
      add
      {
        base.Created += value;
      }
      remove
      {
        base.Created -= value;
      }
    }
    /// <summary>
    /// Forwards handlers to the base Deleted event in the same way as Created.
    /// </summary>
    public event EventHandler< DomainObjectEventGroup > Deleted
    {
      add
      {
        base.Deleted += value;
      }
      remove
      {
        base.Deleted -= value;
      }
    }
    /// <summary>
    /// Forwards handlers to the base Changed event in the same way.
    /// </summary>
    public event EventHandler< DomainObjectEventGroup > Changed
    {
      add
      {
        base.Changed += value;
      }
      remove
      {
        base.Changed -= value;
      }
    }
    #endregion
    #region class rgn
    [ExcludeFromCodeCoverage()]
    public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
    {
      #region public data rgn
      /// <summary>
      /// Constraints on this type's own values, added to those inherited from
      /// ModelItemAccessor.QueryCriteria and set by callers directly as public fields.
      /// </summary>
      public QueryConstraint<string> CorrelationSource;

      public QueryConstraint<string> Correlation;

      public QueryConstraint<double> FrictionFactor;

      public QueryConstraint<double> HoldupFactor;

      public QueryConstraint<System.IO.Stream> BlobData;

      /// <summary>
      /// This field and HModelCalibrationOperation are separate constraints of the same type, so
      /// each can be set independently.
      /// </summary>
      public QueryConstraint<ModelCalibrationOperation> VModelCalibrationOperation;

      public QueryConstraint<ModelCalibrationOperation> HModelCalibrationOperation;
      #endregion


    }//endof class<QueryCriteria>
    #endregion
  }//endof class<MultiPhaseFlowCorrelationAccessor>
}//endof namespace
