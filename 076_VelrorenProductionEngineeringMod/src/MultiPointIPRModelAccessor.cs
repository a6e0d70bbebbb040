/*
 * Exposes MultiPointIPRModel objects through the generic Accessor base. The host-bound instance
 * comes from GetFacadeAccessor. The nested QueryCriteria carries the constraints that Query,
 * QueryCount and GetQuery forward unchanged to the base. Materialize wraps each implementation
 * directly because the type has no subtypes. The Created, Deleted and Changed events pass
 * subscriptions through to the base class events.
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
  [System.ComponentModel.Description("Facade accessor for MultiPointIPRModel")]
  [ExcludeFromCodeCoverage]
  public class MultiPointIPRModelAccessor : Accessor<MultiPointIPRModel, IImplMultiPointIPRModel>
  {
    #region const rgn
    #endregion
    #region static rgn
    #endregion
    #region vars rgn
    #endregion
    #region ctor rgn
    /// <summary>
    /// Private, so construction goes through Create; the host is handed to the base.
    /// </summary>
    private MultiPointIPRModelAccessor(IDomainObjectHost host):base(host)
    {
    }
    /// <summary>
    /// No direct subtypes, so an empty array is returned.
    /// </summary>
    protected override IList<Type> ImmediateSubtypes
    {
      get
      {
        return new Type[]{};
      }
    }
    /// <summary>
    /// Internal factory that calls the private constructor.
    /// </summary>
    internal static MultiPointIPRModelAccessor Create(IDomainObjectHost host)
    {
      return new MultiPointIPRModelAccessor(host);
    }
    #endregion
    #region prop rgn
    #region pub prop rgn
    /// <summary>
    /// Fetches the accessor held for this host via the generic base and casts it here; the cast
    /// throws InvalidCastException if the base returns an accessor of another type.
    /// </summary>
    public static MultiPointIPRModelAccessor GetFacadeAccessor( IDomainObjectHost host )
    {
      return ((MultiPointIPRModelAccessor)(Accessor<MultiPointIPRModel, IImplMultiPointIPRModel>.GetFacadeAccessor( host )));
    }
    #endregion
    #endregion
    #region meth rgn
    #region pub meth rgn
    /// <summary>
    /// Typed wrapper on the base GetQuery; the out bindings come from the base.
    /// </summary>
    public ISelectQuery GetQuery( INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings )
    {
      return base.GetQuery( dataSource, criteria, out parameterBindings );
    }

    /// <summary>
    /// Always returns a new MultiPointIPRModel around the given implementation, with no IsGood
    /// check.
    /// </summary>
    public override MultiPointIPRModel Materialize( IImplMultiPointIPRModel domainObjectImpl )
    {
      return new MultiPointIPRModel( this, domainObjectImpl );
    }

    /// <summary>
    /// Base query narrowed to this criteria type; the overload below also hands propertyNames to
    /// the base.
    /// </summary>
    public ICollection< MultiPointIPRModel > Query( INuDataSource dataSource, QueryCriteria criteria )
    {
      return base.Query( dataSource, criteria );
    }

    public ICollection< MultiPointIPRModel > Query( INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames )
    {
      return base.Query( dataSource, criteria, propertyNames );
    }

    /// <summary>
    /// Number of matches, computed by the base from the same criteria.
    /// </summary>
    public int QueryCount( INuDataSource dataSource, QueryCriteria criteria )
    {
      return base.QueryCount( dataSource, criteria );
    }
    #endregion
    #endregion
    #region events rgn
    /// <summary>
    /// Each handler is added to or removed from the base Created event, so this accessor keeps no
    /// handler list of its own.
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
    /// Same pass-through to the base Deleted event.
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
    /// Same pass-through to the base Changed event.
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
    public partial class QueryCriteria : CompletionModelAccessor.QueryCriteria
    {
      #region public data rgn
      /// <summary>
      /// The one constraint added on top of CompletionModelAccessor.QueryCriteria, so criteria
      /// built here also carry every inherited constraint.
      /// </summary>
      public QueryConstraint<IPRModelDataPoint> InflowData;
      #endregion


    }//endof class<QueryCriteria>
    #endregion
  }//endof class<MultiPointIPRModelAccessor>
}//endof namespace
