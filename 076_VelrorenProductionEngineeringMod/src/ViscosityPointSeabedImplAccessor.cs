/*
 * Maps ViscosityPoint entities onto the Seabed data store. The accessor creates and deletes
 * implementation objects and maps the Temperature, Viscosity and Black_oil_fluid_id properties to
 * stored attributes. Its nested QueryProcessor turns a QueryCriteria into conditions, orderings
 * and positional parameter bindings. Removal passes through a handler, registered in the
 * constructor, that lets the facade accessor veto the deletion. Instances are built through the
 * static Create factory, because the constructor is private.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Data.SqlTypes;
  using JetBrains.Annotations;
  using Velroren.Production.Engineering.Model.Infrastructure;
  using Velroren.Production.Engineering.Model.Infrastructure.Data;
  using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
  using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
  using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

  using Velroren.Production.Common;

  /// <summary>
  /// The class serves two roles: it is the typed ImplAccessor for IImplViscosityPoint, and it is a
  /// non-generic-looking IAbstractEntityImplAccessor&lt;IImplModelItem&gt;. The members for the
  /// second role are explicit interface implementations that forward to the typed members.
  /// </summary>
  [System.ComponentModel.Description("<b>ViscosityPointSeabedImplAccessor</b> is the implementation accessor for IImplViscosityPoint mapped to the Seabed data store.")]
  [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
  public class ViscosityPointSeabedImplAccessor : ImplAccessor<IImplViscosityPoint>, IAbstractEntityImplAccessor<IImplModelItem>
  {
    /// <summary>
    /// The data source is cast to IStructuredDataSource for the base constructor. The removal
    /// handler is attached here, so every instance carries it from the moment it exists.
    /// </summary>
    private ViscosityPointSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
    : base((IStructuredDataSource)dataSource, host, associationService)
    {
      // For each impl about to be removed, the handler finds its facade and asks the facade
      // accessor's OnFacadeDeleting whether deletion may go on. A false answer cancels the
      // removal. If no facade exists (ToFacade yields null), nothing is asked and removal
      // proceeds.
      this.ImplRemoving += (object sender, ImplDeletingEventArgs<IImplViscosityPoint> args) =>
      {
        ViscosityPoint aEntity = this.Host.Admin.ToFacade<ViscosityPoint>(args.Impl);
        // The facade accessor is fetched and cast before the null check on aEntity, so this cast
        // runs even when there is no facade.
        Accessor<ViscosityPoint, IImplViscosityPoint> facadeAccessor = (Accessor<ViscosityPoint, IImplViscosityPoint>)this.Host.Admin.GetFacadeAccessor(args.Impl);

        if ((aEntity != null) && (!facadeAccessor.OnFacadeDeleting(aEntity)))
        {
          args.SetCancelled();
        }
      };
    }

    /// <summary>
    /// This is a single static instance shared by every accessor of this type, and the
    /// DataModelType override returns it.
    /// </summary>
    private static StringDataModelType ms_DataModelType = new StringDataModelType("ViscosityPoint");
    protected override StringDataModelType DataModelType { get { return ms_DataModelType; } }

    /// <summary>
    /// Lets code in the same assembly trigger the protected base OnImplRemoving, which raises the
    /// ImplRemoving handling above, and passes its result back unchanged.
    /// </summary>
    internal bool DoImplRemoving(IImplViscosityPoint impl)
    {
      return base.OnImplRemoving(impl);
    }

    internal static ViscosityPointSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
    {
      return new ViscosityPointSeabedImplAccessor(dataSource, host, associationService);
    }

    /// <summary>
    /// Forwards to the typed GetImpl. The IImplViscosityPoint it returns is handed out as an
    /// IImplModelItem.
    /// </summary>
    IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
    {
      return this.GetImpl(id);
    }

    /// <summary>
    /// Each of the three known property names maps to one attribute of the same name, with a null
    /// part name, and returns true. For example, "Viscosity" gives partName null, attributeNames
    /// ["Viscosity"] and true. Any other name is resolved by the base class, including its out
    /// values.
    /// </summary>
    protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
    {
      if ("Temperature" == propertyName)
      {
        partName = null;
        attributeNames = new string[] { "Temperature" };
        return true;
      }

      if ("Viscosity" == propertyName)
      {
        partName = null;
        attributeNames = new string[] { "Viscosity" };
        return true;
      }

      if ("Black_oil_fluid_id" == propertyName)
      {
        partName = null;
        attributeNames = new string[] { "Black_oil_fluid_id" };
        return true;
      }

      return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
    }

    /// <summary>
    /// Resolves the ViscosityPoint entity and its table reference through the supplied delegate. It
    /// leaves every passed list as it was and returns an empty array, so this type contributes no
    /// part conditions or parameters.
    /// </summary>
    protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, ImplAccessor<IImplViscosityPoint>.GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
    {
      IEntityDefinition qEntity = metaModel.GetEntity("ViscosityPoint");
      ISimpleTableReference qTref = getSimpleTableReference("ViscosityPoint", qEntity);
      return new string[] { };
    }

    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
    {
      public QueryProcessor(IModel metaModel)
      : base(metaModel)
      {
      }

      protected override string RootEntityTypeName { get { return "ViscosityPoint"; } }

      /// <summary>
      /// Builds a condition on the Black_oil_fluid_id column from the operator in
      /// criteria.BlackOilFluid. Each parameter operand takes parameterBindings.Count as its index
      /// before the matching binding is appended, so operand and value line up. For example, with
      /// two bindings already present the operand gets index 2 and the fluid's Id becomes
      /// bindings[2]. Operators not handled here yield null.
      /// </summary>
      protected IConditional GetBlackOilFluid(ViscosityPointAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IEntityDefinition eDef = this.Model.GetEntity("ViscosityPoint");
        ISimpleTableReference tref0 = this.GetSimpleTableReference("ViscosityPoint", eDef);
        IModel model = this.Model;

        // IS_NULL and IS_NOT_NULL are unary predicates, so no parameter is bound and
        // parameterBindings keeps its count.
        if (criteria.BlackOilFluid.Operator == PredicateOperator.IS_NULL)
        {
          IConditional condition = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(eDef.GetAttribute("Black_oil_fluid_id"), tref0), PredicateOperator.IS_NULL);

          return condition;
        }
        else if (criteria.BlackOilFluid.Operator == PredicateOperator.IS_NOT_NULL)
        {
          IConditional condition = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(eDef.GetAttribute("Black_oil_fluid_id"), tref0), PredicateOperator.IS_NOT_NULL);

          return condition;
        }
        else if (criteria.BlackOilFluid.Operator == PredicateOperator.EQUAL_TO)
        {
          IConditional condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(eDef.GetAttribute("Black_oil_fluid_id"), tref0), PredicateOperator.EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "black_oil_fluid_id", 0));

          // The facade value is resolved to its BlackOilFluidSeabedImpl. The integer "Id" is read
          // from its root part with the Lazy option, and that key is bound as the comparison
          // value.
          parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(this.ToImpl<BlackOilFluidSeabedImpl>(criteria.BlackOilFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.Lazy).GetInt("Id"))));

          return condition;
        }
        else if (criteria.BlackOilFluid.Operator == PredicateOperator.NOT_EQUAL_TO)
        {
          IConditional condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(eDef.GetAttribute("Black_oil_fluid_id"), tref0), PredicateOperator.NOT_EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "black_oil_fluid_id", 0));

          parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(this.ToImpl<BlackOilFluidSeabedImpl>(criteria.BlackOilFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.Lazy).GetInt("Id"))));

          return condition;
        }
        else if (criteria.BlackOilFluid.Operator == PredicateOperator.IN)
        {
          IConditional condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(eDef.GetAttribute("Black_oil_fluid_id"), tref0), PredicateOperator.IN, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "black_oil_fluid_id", 0));

          // When a set is given, every fluid's Id is collected into an int array in set order and
          // bound as one value. For example, fluids with Ids 4 and 9 bind int[] {4, 9}. Without a
          // set, the singleton's Id is bound alone.
          if (criteria.BlackOilFluid.SetConstraintValues != null)
          {
            int[] fluidIds = new int[criteria.BlackOilFluid.SetConstraintValues.Count];
            for (int i = 0; i < criteria.BlackOilFluid.SetConstraintValues.Count; ++i)
            {
              fluidIds[i] = this.ToImpl<BlackOilFluidSeabedImpl>(criteria.BlackOilFluid.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Lazy).GetInt("Id");
            }
            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(fluidIds)));
          }
          else
            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(this.ToImpl<BlackOilFluidSeabedImpl>(criteria.BlackOilFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.Lazy).GetInt("Id"))));

          return condition;
        }
        else if (criteria.BlackOilFluid.Operator == PredicateOperator.NOT_IN)
        {
          // NOT_IN follows the same set-or-singleton binding as IN, with only the operator
          // reversed.
          IConditional condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(eDef.GetAttribute("Black_oil_fluid_id"), tref0), PredicateOperator.NOT_IN, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "black_oil_fluid_id", 0));

          if (criteria.BlackOilFluid.SetConstraintValues != null)
          {
            int[] fluidIds = new int[criteria.BlackOilFluid.SetConstraintValues.Count];
            for (int i = 0; i < criteria.BlackOilFluid.SetConstraintValues.Count; ++i)
            {
              fluidIds[i] = this.ToImpl<BlackOilFluidSeabedImpl>(criteria.BlackOilFluid.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Lazy).GetInt("Id");
            }
            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(fluidIds)));
          }
          else
            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(this.ToImpl<BlackOilFluidSeabedImpl>(criteria.BlackOilFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.Lazy).GetInt("Id"))));


          return condition;
        }
        // Any other operator, such as LESS_THAN, gives null, and MakeQueryFromCriteria then
        // returns false for the whole query.
        return null;
      }

      /// <summary>
      /// Only ViscosityPoint is listed, so queries cover that single concrete type.
      /// </summary>
      protected override string[] GetConcreteSubtypeNames()
      {
        return ms_ConcreteSubtypeNames;
      }

      #region AttributeQueries

      /// <summary>
      /// IS_NULL and IS_NOT_NULL become a unary predicate with no binding. BETWEEN and NOT_BETWEEN
      /// build nothing and return null, which the caller passes to AddIfNonNull. Every other
      /// operator becomes a binary predicate with a DOUBLE parameter at index
      /// parameterBindings.Count.
      /// </summary>
      protected IConditional GetTemperature(ViscosityPointAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional conditional0 = null;
        ISimpleTableReference tr = this.GetSimpleTableReference("ViscosityPoint", this.Model.GetEntity("ViscosityPoint"));

        if (criteria.Temperature.Operator == PredicateOperator.IS_NULL || criteria.Temperature.Operator == PredicateOperator.IS_NOT_NULL)
        {
          conditional0 = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tr.QueryEntity.GetAttribute("Temperature"), tr), criteria.Temperature.Operator);

          return conditional0;
        }
        else if (criteria.Temperature.Operator != PredicateOperator.BETWEEN && criteria.Temperature.Operator != PredicateOperator.NOT_BETWEEN)
        {
          conditional0 = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tr.QueryEntity.GetAttribute("Temperature"), tr), criteria.Temperature.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "temperature"));

          // A set of values is bound as one array. For example, IN with {20.0, 60.0} binds
          // double[] {20.0, 60.0}. Otherwise the singleton value is bound.
          if (criteria.Temperature.SetConstraintValues != null)
            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(System.Linq.Enumerable.ToArray(criteria.Temperature.SetConstraintValues))));
          else
            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.Temperature.SingletonConstraintValue)));
          return conditional0;
        }
        return conditional0;
      }

      /// <summary>
      /// Mirrors GetTemperature for the Viscosity attribute with the "viscosity" parameter. It has
      /// the same unary case, the same null result for BETWEEN and NOT_BETWEEN, and the same
      /// positional binding.
      /// </summary>
      protected IConditional GetViscosity(ViscosityPointAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional conditional0 = null;
        ISimpleTableReference tr = this.GetSimpleTableReference("ViscosityPoint", this.Model.GetEntity("ViscosityPoint"));

        if (criteria.Viscosity.Operator == PredicateOperator.IS_NULL || criteria.Viscosity.Operator == PredicateOperator.IS_NOT_NULL)
        {
          conditional0 = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tr.QueryEntity.GetAttribute("Viscosity"), tr), criteria.Viscosity.Operator);

          return conditional0;
        }
        else if (criteria.Viscosity.Operator != PredicateOperator.BETWEEN && criteria.Viscosity.Operator != PredicateOperator.NOT_BETWEEN)
        {
          conditional0 = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tr.QueryEntity.GetAttribute("Viscosity"), tr), criteria.Viscosity.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "viscosity"));

          if (criteria.Viscosity.SetConstraintValues != null)
            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(System.Linq.Enumerable.ToArray(criteria.Viscosity.SetConstraintValues))));
          else
            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.Viscosity.SingletonConstraintValue)));
          return conditional0;
        }
        return conditional0;
      }

      #endregion

      /// <summary>
      /// The primary key is the single Id attribute on the ViscosityPoint table reference.
      /// </summary>
      public override IOperand[] GetPrimaryKeyAttributes()
      {
        IEntityDefinition eDef = this.Model.GetEntity("ViscosityPoint");
        return new IOperand[] {AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(eDef.GetAttribute("Id"), GetSimpleTableReference("ViscosityPoint", eDef))};
      }

      /// <summary>
      /// Criteria are handled in a fixed order: Temperature, Viscosity, BlackOilFluid, then the
      /// base criteria. Because each parameter index is taken from parameterBindings.Count,
      /// reordering these steps changes which binding each operand refers to. Passing criteria of
      /// another type makes the cast throw InvalidCastException.
      /// </summary>
      public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
      {
        IStructuredQueryFactory qFactory = new StructuredQueryFactory();
        ViscosityPointAccessor.QueryCriteria criteria = (ViscosityPointAccessor.QueryCriteria)xcriteria;

        bool ret = true;
        #region BuildValueQueries
        if (criteria.Temperature != null)
        {
          // A null Operator means no filter on this attribute. The ordering below is still
          // applied, so a criterion can carry sorting alone.
          if (criteria.Temperature.Operator != null)
            AddIfNonNull(conditions, GetTemperature(criteria, parameterBindings));
          ISimpleTableReference tr = GetSimpleTableReference("ViscosityPoint", Model.GetEntity("ViscosityPoint"));
          // The ordering is registered with the criterion's Ordering and OrderRank, presumably
          // skipped when Ordering is NONE.
          AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tr.QueryEntity.GetAttribute("Temperature"), tr), criteria.Temperature.Ordering, criteria.Temperature.OrderRank);
        }
        if (criteria.Viscosity != null)
        {
          if (criteria.Viscosity.Operator != null)
            AddIfNonNull(conditions, GetViscosity(criteria, parameterBindings));
          ISimpleTableReference tr = GetSimpleTableReference("ViscosityPoint", Model.GetEntity("ViscosityPoint"));
          AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tr.QueryEntity.GetAttribute("Viscosity"), tr), criteria.Viscosity.Ordering, criteria.Viscosity.OrderRank);
        }
        #endregion
        #region BuildJoins
        // An unhandled operator makes this method return false at once, before the base criteria
        // run. By then any Temperature or Viscosity conditions and bindings have already been
        // added to the caller's lists. Ordering by the fluid throws NotSupportedException, after
        // its condition has been added.
        if (criteria.BlackOilFluid != null)
        {
          IConditional joinCond1 = GetBlackOilFluid(criteria, parameterBindings);
          if (joinCond1 != null)
          {
            AddIfNonNull(conditions, joinCond1);
          }
          else
          {
            return false;
          }
          if (criteria.BlackOilFluid.Ordering != Ordering.NONE)
          {
            throw new System.NotSupportedException("Ordering by BlackOilFluid is not supported.");
          }
        }
        #endregion
        // The base runs last, so its conditions and bindings come after those added above, and its
        // result becomes the return value.
        ret = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

        // After the base call, the "ViscosityPoint" entry in TableReferences is replaced with a
        // newly created simple table reference for the entity.
        TableReferences["ViscosityPoint"] = AbstractQueryProcessor.StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("ViscosityPoint"), "ViscosityPoint");
        #region BuildComplexTypeAttributeQueries
        IEntityDefinition eDef = Model.GetEntity("ViscosityPoint");
        ISimpleTableReference tref = GetSimpleTableReference("ViscosityPoint", eDef);

        #endregion
        return ret;
      }

      /// <summary>
      /// This is a static array shared by all processors and returned as is by
      /// GetConcreteSubtypeNames.
      /// </summary>
      static string[] ms_ConcreteSubtypeNames = new string[] {
        "ViscosityPoint"
      };
    }

    /// <summary>
    /// Builds a new impl from initialization pairs using this accessor's cache and data source.
    /// Unlike the root-part overload, it neither registers the impl in ImplCache nor creates a
    /// facade here.
    /// </summary>
    protected override IImplViscosityPoint MakeNewImpl(object[] initValuePairs)
    {
        return new ViscosityPointSeabedImpl(this.Cache, this, this.DataSource, initValuePairs);
    }

    /// <summary>
    /// Wraps an existing root part and registers the impl in ImplCache. It then calls ToFacade,
    /// discarding the result, so a facade exists for the impl before it is returned.
    /// </summary>
    protected override IImplViscosityPoint MakeNewImpl(IDictionaryObjectEx rootPart)
    {
      IImplViscosityPoint newImpl = new ViscosityPointSeabedImpl(this.Cache, this, this.DataSource, (IDictionaryObject)rootPart);
      this.ImplCache.Register(newImpl);
      this.Host.Admin.ToFacade<ViscosityPoint>(newImpl);
      return newImpl;
    }

    IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
    {
      return this.MakeNewImpl(rootPart);
    }

    /// <summary>
    /// The base obtains its QueryProcessor through this factory, which supplies the criteria
    /// translation defined above.
    /// </summary>
    protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
    {
      return new QueryProcessor(metaModel);
    }

    /// <summary>
    /// The checks short-circuit in order. An impl that is not IsGood returns false without deleting
    /// anything. If the Seabed impl's own Delete fails, base.DeleteImpl is not called. The cast
    /// throws InvalidCastException for an impl that is not a ViscosityPointSeabedImpl.
    /// </summary>
    public override bool DeleteImpl(IImplViscosityPoint impl)
    {
      return impl.IsGood && ((ViscosityPointSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
    }

    /// <summary>
    /// Forwards to the typed HasImpl for the same DurableId.
    /// </summary>
    bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
    {
      return this.HasImpl(id);
    }
  }
}
