/*
 * Gives NamedItem objects a typed entry point onto the generic Accessor base. The host-bound
 * instance comes from GetFacadeAccessor, and the nested QueryCriteria feeds Query, QueryCount and
 * GetQuery, which forward to the base. NamedItem lists fifteen direct subtypes. Materialize itself
 * only produces the private NullNamedItem, and only when the implementation's IsGood flag is
 * false.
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
  [System.ComponentModel.Description("Facade accessor for NamedItem")]
  [ExcludeFromCodeCoverage]
  public class NamedItemAccessor : Accessor<NamedItem, IImplNamedItem>
  {
    #region const rgn
    #endregion
    #region static rgn
    #endregion
    #region vars rgn
    #endregion
    #region ctor rgn
    /// <summary>
    /// Private, so instances come only from Create; the host is passed to the base.
    /// </summary>
    private NamedItemAccessor(IDomainObjectHost host):base(host)
    {
    }
    /// <summary>
    /// The fifteen types that derive directly from NamedItem, from Borehole through
    /// LocalConstraintItem; a fresh array is built on each read, so adding a subtype means adding
    /// it to this list.
    /// </summary>
    protected override IList<Type> ImmediateSubtypes
    {
      get
      {
        return new Type[]{typeof(Borehole), typeof(BoundaryPair), typeof(RateConstraintItem), typeof(Equipment), typeof(FlowCorrelation), typeof(Fluid), typeof(MeasurementPoint), typeof(PerforationGun), typeof(PipeBase), typeof(SpecialSensObject), typeof(WellString), typeof(Zone), typeof(GISLayerProperty), typeof(GISBookmark), typeof(LocalConstraintItem)};
      }
    }
    /// <summary>
    /// Internal factory and the only outside route to the private constructor.
    /// </summary>
    internal static NamedItemAccessor Create(IDomainObjectHost host)
    {
      return new NamedItemAccessor(host);
    }
    #endregion
    #region prop rgn
    #region pub prop rgn
    /// <summary>
    /// Base lookup for this host, cast to this accessor type; the cast throws InvalidCastException
    /// if another accessor type comes back.
    /// </summary>
    public static NamedItemAccessor GetFacadeAccessor( IDomainObjectHost host )
    {
      return ((NamedItemAccessor)(Accessor<NamedItem, IImplNamedItem>.GetFacadeAccessor( host )));
    }
    #endregion
    #endregion
    #region meth rgn
    #region pub meth rgn
    /// <summary>
    /// Typed wrapper on the base GetQuery; the out bindings are produced by the base.
    /// </summary>
    public ISelectQuery GetQuery( INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings )
    {
      return base.GetQuery( dataSource, criteria, out parameterBindings );
    }

    /// <summary>
    /// When IsGood is false it returns a NullNamedItem bound to this accessor; when IsGood is true
    /// it throws InvalidOperationException instead.
    /// </summary>
    public override NamedItem Materialize( IImplNamedItem domainObjectImpl )
    {
      if ( domainObjectImpl.IsGood )
      {
        throw new InvalidOperationException( "" );
      }
      else
      {
        return new NullNamedItem( this, domainObjectImpl );
      }
    }

    /// <summary>
    /// Base query narrowed to this criteria type; the overload below also forwards propertyNames.
    /// </summary>
    public ICollection< NamedItem > Query( INuDataSource dataSource, QueryCriteria criteria )
    {
      return base.Query( dataSource, criteria );
    }

    public ICollection< NamedItem > Query( INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames )
    {
      return base.Query( dataSource, criteria, propertyNames );
    }

    /// <summary>
    /// Match count computed by the base from the same criteria.
    /// </summary>
    public int QueryCount( INuDataSource dataSource, QueryCriteria criteria )
    {
      return base.QueryCount( dataSource, criteria );
    }
    #endregion
    #endregion
    #region class rgn
    /// <summary>
    /// Adds no members; it gives Materialize a concrete NamedItem to construct, since the class
    /// itself is only built here.
    /// </summary>
    private class NullNamedItem : NamedItem
    {
      #region const rgn
      #endregion
      #region static rgn
      #endregion
      #region vars rgn
      #endregion
      #region ctor rgn
      [ExcludeFromCodeCoverage]
      public NullNamedItem(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl):base(accessor,domainObjectImpl)
      {
      }
      #endregion
      #region meth rgn
      #region pub meth rgn
      #endregion
      #region imp meth rgn
      #endregion
      #endregion
      #region class rgn
      #endregion
    }

    [ExcludeFromCodeCoverage()]
    public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
    {
      #region public data rgn
      /// <summary>
      /// Public fields for callers to set before querying; together with IsActive they extend the
      /// constraints inherited from ModelItemAccessor.QueryCriteria.
      /// </summary>
      public QueryConstraint<string> Name;

      public QueryConstraint<bool> IsActive;
      #endregion


    }//endof class<QueryCriteria>
    #endregion
  }//endof class<NamedItemAccessor>
}//endof namespace
