/*
 * Gives ModelProperty objects a typed entry point onto the generic Accessor base. Callers get the
 * host's shared instance through GetFacadeAccessor, fill the nested QueryCriteria and hand it to
 * Query, QueryCount or GetQuery, and each of these forwards unchanged to the base. ModelProperty
 * lists NetworkDiagramLayerProperty as its one direct subtype. Materialize only builds the private
 * NullModelProperty wrapper, and only for implementations whose IsGood flag is false.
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
  [System.ComponentModel.Description("Facade accessor for ModelProperty")]
  [ExcludeFromCodeCoverage]
  public class ModelPropertyAccessor : Accessor<ModelProperty, IImplModelProperty>
  {
    #region const rgn
    #endregion
    #region static rgn
    #endregion
    #region vars rgn
    #endregion
    #region ctor rgn
    /// <summary>
    /// Private, so instances come only from Create; the host is handed straight to the base
    /// accessor.
    /// </summary>
    private ModelPropertyAccessor(IDomainObjectHost host):base(host)
    {
    }
    /// <summary>
    /// Types that derive directly from ModelProperty, here a one-element array holding
    /// NetworkDiagramLayerProperty; a new array is built on every read.
    /// </summary>
    protected override IList<Type> ImmediateSubtypes
    {
      get
      {
        return new Type[]{typeof(NetworkDiagramLayerProperty)};
      }
    }
    /// <summary>
    /// Internal factory and the only route to the private constructor from outside the class.
    /// </summary>
    internal static ModelPropertyAccessor Create(IDomainObjectHost host)
    {
      return new ModelPropertyAccessor(host);
    }
    #endregion
    #region prop rgn
    #region pub prop rgn
    /// <summary>
    /// Looks up the accessor held for this host through the generic base method and casts it to
    /// this type; the explicit cast throws InvalidCastException if the base returns an accessor of
    /// another type.
    /// </summary>
    public static ModelPropertyAccessor GetFacadeAccessor( IDomainObjectHost host )
    {
      return ((ModelPropertyAccessor)(Accessor<ModelProperty, IImplModelProperty>.GetFacadeAccessor( host )));
    }
    #endregion
    #endregion
    #region meth rgn
    #region pub meth rgn
    /// <summary>
    /// Narrows the base GetQuery to this type's QueryCriteria; parameterBindings is assigned by the
    /// base call.
    /// </summary>
    public ISelectQuery GetQuery( INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings )
    {
      return base.GetQuery( dataSource, criteria, out parameterBindings );
    }

    /// <summary>
    /// When IsGood is false it returns a NullModelProperty bound to this accessor and the
    /// implementation; when IsGood is true it throws InvalidOperationException instead of returning
    /// an object.
    /// </summary>
    public override ModelProperty Materialize( IImplModelProperty domainObjectImpl )
    {
      if ( domainObjectImpl.IsGood )
      {
        throw new InvalidOperationException( "" );
      }
      else
      {
        return new NullModelProperty( this, domainObjectImpl );
      }
    }

    /// <summary>
    /// Typed pass-through to the base query; the overload below also passes propertyNames on to the
    /// base.
    /// </summary>
    public ICollection< ModelProperty > Query( INuDataSource dataSource, QueryCriteria criteria )
    {
      return base.Query( dataSource, criteria );
    }

    public ICollection< ModelProperty > Query( INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames )
    {
      return base.Query( dataSource, criteria, propertyNames );
    }

    /// <summary>
    /// Counts matches through the base with the same criteria that Query accepts.
    /// </summary>
    public int QueryCount( INuDataSource dataSource, QueryCriteria criteria )
    {
      return base.QueryCount( dataSource, criteria );
    }
    #endregion
    #endregion
    #region class rgn
    /// <summary>
    /// Adds no members of its own; Materialize uses it to get a concrete ModelProperty tied to this
    /// accessor and the given implementation.
    /// </summary>
    private class NullModelProperty : ModelProperty
    {
      #region const rgn
      #endregion
      #region static rgn
      #endregion
      #region vars rgn
      #endregion
      #region ctor rgn
      [ExcludeFromCodeCoverage]
      public NullModelProperty(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl):base(accessor,domainObjectImpl)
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
      /// Public fields that callers set directly before passing the criteria on; together with
      /// PropertyType and Model they extend the constraints inherited from
      /// ModelItemAccessor.QueryCriteria.
      /// </summary>
      public QueryConstraint<string> Name;
      public QueryConstraint<ModelPropertyType> PropertyType;
      public QueryConstraint<Model> Model;
      #endregion


    }//endof class<QueryCriteria>
    #endregion
  }//endof class<ModelPropertyAccessor>
}//endof namespace
