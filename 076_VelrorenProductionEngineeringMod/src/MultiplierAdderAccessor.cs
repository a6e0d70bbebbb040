/*
 * Exposes MultiplierAdder objects through the generic Accessor base. GetFacadeAccessor returns the
 * host's shared instance, and the nested QueryCriteria, which extends
 * EquipmentAccessor.QueryCriteria, drives Query, QueryCount and GetQuery, all forwarded to the
 * base. Materialize wraps every implementation directly, since there are no subtypes to route to.
 * The Created, Deleted and Changed events forward subscriptions to the base class.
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
  [System.ComponentModel.Description("Facade accessor for MultiplierAdder")]
  [ExcludeFromCodeCoverage]
  public class MultiplierAdderAccessor : Accessor<MultiplierAdder, IImplMultiplierAdder>
  {
    #region const rgn
    #endregion
    #region static rgn
    #endregion
    #region vars rgn
    #endregion
    #region ctor rgn
    /// <summary>
    /// Private constructor, reachable only through Create; the host goes to the base.
    /// </summary>
    private MultiplierAdderAccessor(IDomainObjectHost host):base(host)
    {
    }
    /// <summary>
    /// This type has no direct subtypes, so an empty array is returned.
    /// </summary>
    protected override IList<Type> ImmediateSubtypes
    {
      get
      {
        return new Type[]{};
      }
    }
    /// <summary>
    /// Internal factory for the private constructor.
    /// </summary>
    internal static MultiplierAdderAccessor Create(IDomainObjectHost host)
    {
      return new MultiplierAdderAccessor(host);
    }
    #endregion
    #region prop rgn
    #region pub prop rgn
    /// <summary>
    /// Casts the base lookup result for this host to this type; the cast throws
    /// InvalidCastException if the stored accessor is of another type.
    /// </summary>
    public static MultiplierAdderAccessor GetFacadeAccessor( IDomainObjectHost host )
    {
      return ((MultiplierAdderAccessor)(Accessor<MultiplierAdder, IImplMultiplierAdder>.GetFacadeAccessor( host )));
    }
    #endregion
    #endregion
    #region meth rgn
    #region pub meth rgn
    /// <summary>
    /// Base GetQuery restricted to this criteria type; parameterBindings is set by the base call.
    /// </summary>
    public ISelectQuery GetQuery( INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings )
    {
      return base.GetQuery( dataSource, criteria, out parameterBindings );
    }

    /// <summary>
    /// Builds a new MultiplierAdder for each implementation passed in, without checking IsGood.
    /// </summary>
    public override MultiplierAdder Materialize( IImplMultiplierAdder domainObjectImpl )
    {
      return new MultiplierAdder( this, domainObjectImpl );
    }

    /// <summary>
    /// Typed pass-through to the base query; the next overload also forwards the requested
    /// propertyNames.
    /// </summary>
    public ICollection< MultiplierAdder > Query( INuDataSource dataSource, QueryCriteria criteria )
    {
      return base.Query( dataSource, criteria );
    }

    public ICollection< MultiplierAdder > Query( INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames )
    {
      return base.Query( dataSource, criteria, propertyNames );
    }

    /// <summary>
    /// Match count from the base for these criteria.
    /// </summary>
    public int QueryCount( INuDataSource dataSource, QueryCriteria criteria )
    {
      return base.QueryCount( dataSource, criteria );
    }
    #endregion
    #endregion
    #region events rgn
    /// <summary>
    /// Handlers are added to and removed from the base Created event, so every subscription lives
    /// in the base.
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
    /// Same forwarding to the base Deleted event.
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
    /// Same forwarding to the base Changed event.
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
    public partial class QueryCriteria : EquipmentAccessor.QueryCriteria
    {
      #region public data rgn
      /// <summary>
      /// Public constraints on this type's own values, extending those inherited from
      /// EquipmentAccessor.QueryCriteria; callers assign them directly.
      /// </summary>
      public QueryConstraint<double> Adder;

      public QueryConstraint<double> Scaler;

      public QueryConstraint<bool> UseAsMultiplier;

      /// <summary>
      /// A constraint on the FlowRateType enumeration value, separate from the numeric AddedLiquid,
      /// AddedGas and AddedMass constraints below.
      /// </summary>
      public QueryConstraint<FlowRateType> AdderRateType;

      public QueryConstraint<double> AddedLiquid;

      public QueryConstraint<double> AddedGas;

      public QueryConstraint<double> AddedMass;
      #endregion


    }//endof class<QueryCriteria>
    #endregion
  }//endof class<MultiplierAdderAccessor>
}//endof namespace
