/*
 * Links the SystemPerformanceOperation entity to the Seabed data store. An accessor creates, looks
 * up and deletes implementation objects, and a nested query processor turns query criteria into
 * structured-query conditions and parameter bindings. Instances are built only through the static
 * Create factory, and the constructor hooks the removal event so that a facade can veto a
 * deletion. Explicit interface members let the same accessor serve callers that ask for
 * IImplOperation or IImplModelItem by forwarding to the typed methods. The query processor handles
 * the ISPERMUTEDSENSITIVITY filter and ordering itself, then hands the inherited criteria to the
 * parent operation processor.
 */
#pragma warning disable 0436
#pragma warning restore 0436
#pragma warning disable 1591

using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

using Velroren.Production.Engineering.Model.StandardDomain;

using System;

using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain {
  /// <summary>
  /// <b>SystemPerformanceOperationSeabedImplAccessor</b> is the implementation accessor for IImplSystemPerformanceOperation mapped to the Seabed data store.
  /// </summary>
  [System.ComponentModel.Description("<b>SystemPerformanceOperationSeabedImplAccessor</b> is the implementation accessor for IImplSystemPerformanceOperation mapped to the Seabed data store.")]
  [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
  public partial class SystemPerformanceOperationSeabedImplAccessor : ImplAccessor<IImplSystemPerformanceOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem> {
    /// <summary>
    /// The constructor is private, so Create is the way to get an instance. Subscribing here sends
    /// every removal through HandleImplRemoving before it completes.
    /// </summary>
    private SystemPerformanceOperationSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) : base(dataSource, host, associationService       ) {
      this.ImplRemoving += new System.EventHandler<ImplDeletingEventArgs<IImplSystemPerformanceOperation>>(HandleImplRemoving);
    }
    /// <summary>
    /// The field is static, so all accessor instances share one type name, which DataModelType
    /// returns to identify the entity.
    /// </summary>
    private static StringDataModelType ms_EntityTypeName = new StringDataModelType("SystemPerformanceOperation");
    protected override StringDataModelType DataModelType { get { return ms_EntityTypeName; } }
    // THESE METHODS PROVIDE ACCESS TO PAL METHODS USED BY EXTERNAL PARTS OF THE FACADE IMPLEMENTATION.
    internal bool InvokeOnImplRemoving(IImplSystemPerformanceOperation impl) { return base.OnImplRemoving(impl); }
    /// <summary>
    /// Factory wrapper around the private constructor; the arguments are passed through unchanged.
    /// </summary>
    internal static SystemPerformanceOperationSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationSvc) {
      return new SystemPerformanceOperationSeabedImplAccessor(dataSource, host, associationSvc);
    }
    /// <summary>
    /// Forwards to the typed GetImpl, and the result is implicitly converted to the requested base
    /// interface. The IImplOperation overload below does the same.
    /// </summary>
    IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id) { return GetImpl(id); }
    IImplOperation IAbstractEntityImplAccessor<IImplOperation>.GetImpl(DurableId id) { return GetImpl(id); }

    /// <summary>
    /// Maps a property name to its stored attribute names. Each case here sets a null part name and
    /// a single attribute, and the first match wins. Comparison uses C# string equality, which is
    /// ordinal and case-sensitive, so for example "localid" does not match and falls to the base
    /// mapping.
    /// </summary>
    protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
    {
      // For this property the property name and the attribute name are the same literal, so
      // "ISPERMUTEDSENSITIVITY" maps to ["ISPERMUTEDSENSITIVITY"].
      if ("ISPERMUTEDSENSITIVITY" == propertyName)
      {
        partName = null;
        attributeNames = new string[] { "ISPERMUTEDSENSITIVITY" };
        return true;
      }
      if (Propname_LASTMODIFIEDBY == propertyName)
      {
        partName = null;
        attributeNames = new string[] { Attrname_LASTMODIFIEDBY };
        return true;
      }
      if (Propname_LASTMODIFIEDDATE == propertyName)
      {
        partName = null;
        attributeNames = new string[] { Attrname_LASTMODIFIEDDATE };
        return true;
      }
      if (Propname_MEAS_BOPD == propertyName)
      {
        partName = null;
        attributeNames = new string[] { Attrname_MEAS_BOPD };
        return true;
      }
      if (Propname_MEAS_BPD == propertyName)
      {
        partName = null;
        attributeNames = new string[] { Attrname_MEAS_BPD };
        return true;
      }
      if (Propname_MEAS_THP == propertyName)
      {
        partName = null;
        attributeNames = new string[] { Attrname_MEAS_THP };
        return true;
      }
      if (Propname_MEAS_THT == propertyName)
      {
        partName = null;
        attributeNames = new string[] { Attrname_MEAS_THT };
        return true;
      }
      if (Propname_OPERATION == propertyName)
      {
        partName = null;
        attributeNames = new string[] { Attrname_OPERATION };
        return true;
      }
      if ("LOCALID" == propertyName)
      {
        partName = null;
        attributeNames = new string[] { "LOCALID" };
        return true;
      }
      // From here on, literal property names such as "VersionIdentifier" or "OwnershipPartition"
      // map to attribute constants with different names, so the property spelling must be matched
      // exactly.
      if ("VersionIdentifier" == propertyName)
      {
        partName = null;
        attributeNames = new string[] { Attrname_VERSIONIDENTIFIER };
        return true;
      }
      if ("OwnershipPartition" == propertyName)
      {
        partName = null;
        attributeNames = new string[] { Attrname_PARTITION };
        return true;
      }
      if ("RemoteId" == propertyName)
      {
        partName = null;
        attributeNames = new string[] { Attrname_REMOTEID };
        return true;
      }
      if ("MasterId" == propertyName)
      {
        partName = null;
        attributeNames = new string[] { Attrname_MASTERID };
        return true;
      }
      if (Propname_THEORETICALID == propertyName)
      {
        partName = null;
        attributeNames = new string[] { Attrname_THEORETICALID };
        return true;
      }
      if (Propname_INTERVALSTART == propertyName)
      {
        partName = null;
        attributeNames = new string[] { Attrname_INTERVALSTART };
        return true;
      }
      if (Propname_INTERVALEND == propertyName)
      {
        partName = null;
        attributeNames = new string[] { Attrname_INTERVALEND };
        return true;
      }
      if (Propname_WELLBOREID == propertyName)
      {
        partName = null;
        attributeNames = new string[] { Attrname_WELLBOREID };
        return true;
      }
      // Any name not matched above is resolved by the base class, which sets the out values and
      // the return result.
      return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
    }

    protected override string[] GetPartConditionsAndParameters(string partName, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory, ImplAccessor<IImplSystemPerformanceOperation>.GetSimpleTableReference getSimpleTableReference, IDictionary<string,Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference> tableReferences, IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings, IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional> conditions, IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IJoinedTableReference> joins, IList<string> otherAttributes )
    {
      Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition rootEntity= metaModel.GetEntity("SystemPerformanceOperation");
      Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableRef = getSimpleTableReference.Invoke(Rootname_TABLEREF_1, rootEntity);

      return new string[0];
    }

    /// <summary>
    /// Both HasImpl overloads forward to the typed HasImpl, so existence checks give the same
    /// answer whichever interface is used.
    /// </summary>
    bool IAbstractEntityImplAccessor<IImplOperation>.HasImpl(DurableId id) { return HasImpl(id); }

    bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id) { return HasImpl(id); }

    /// <summary>
    /// Runs on every removal of an implementation object. It finds the facade and its accessor, and
    /// cancels the removal only when a facade exists and OnFacadeDeleting returns false. When
    /// ToFacade yields null, the removal is not cancelled.
    /// </summary>
    private void HandleImplRemoving(object sender, ImplDeletingEventArgs<IImplSystemPerformanceOperation> ev )
    {
      SystemPerformanceOperation f = Host.Admin.ToFacade<SystemPerformanceOperation>(ev.Impl );
      // The cast throws InvalidCastException if the returned facade accessor is not the
      // SystemPerformanceOperation accessor type.
      Accessor<SystemPerformanceOperation, IImplSystemPerformanceOperation> fa = (Accessor<SystemPerformanceOperation, IImplSystemPerformanceOperation>)Host.Admin.GetFacadeAccessor(ev.Impl );
      if (f != null && !fa.OnFacadeDeleting (f )) { ev.SetCancelled();  }
    }

    /// <summary>
    /// Routes creation from a root data part through the protected overload, so the new object is
    /// registered and given a facade exactly as with typed creation.
    /// </summary>
    IImplOperation IAbstractEntityImplAccessor<IImplOperation>.MakeNewImpl(IDictionaryObjectEx rootPart) {
      return this.MakeNewImpl(rootPart);
    }

    /// <summary>
    /// Builds an implementation from initial value pairs. Unlike the root-part overload, this path
    /// does not itself register in ImplCache or request a facade.
    /// </summary>
    protected override IImplSystemPerformanceOperation MakeNewImpl (object[] initValuePairs ) {
      return new SystemPerformanceOperationSeabedImpl (Cache, this, DataSource, initValuePairs );
    }

    IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart) {
      return this.MakeNewImpl(rootPart);
    }

    /// <summary>
    /// The cast to DataObject throws InvalidCastException for any other IDictionaryObjectEx
    /// implementation.
    /// </summary>
    protected override IImplSystemPerformanceOperation MakeNewImpl (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart ) {
      IImplSystemPerformanceOperation impl = new SystemPerformanceOperationSeabedImpl (Cache, this, DataSource, (DataObject)rootPart );
      // The object is registered in ImplCache before the facade is requested, so the cache holds
      // it by the time ToFacade runs.
      ImplCache.Register (impl );

      // The returned facade is discarded; the call is made only so that Host.Admin produces a
      // facade for the new implementation.
      this.Host.Admin.ToFacade<SystemPerformanceOperation>(impl);

      return impl;
    }

	/// <summary>
	/// Supplies the nested processor, so queries on this accessor get the
	/// SystemPerformanceOperation filters and root entity.
	/// </summary>
	protected override AbstractQueryProcessor MakeQueryProcessor(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel) {
		return new QueryProcessor(metaModel);
	}

    /// <summary>
    /// The &amp;&amp; operators short-circuit. An object whose IsGood is false returns false
    /// without touching the store. If the object's own Delete fails, base.DeleteImpl is never
    /// called. The cast requires a SystemPerformanceOperationSeabedImpl.
    /// </summary>
    public override bool DeleteImpl(IImplSystemPerformanceOperation impl) {
      return impl.IsGood && ((SystemPerformanceOperationSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
    }

    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    internal partial class QueryProcessor : OperationSeabedImplAccessor.QueryProcessor {
	    /// <summary>
	    /// Passes the metamodel to the parent processor, which supplies Model, table references and
	    /// query factory use.
	    /// </summary>
	    public QueryProcessor(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel) : base(metaModel) {}

		/// <summary>
		/// Root entity name used to resolve the table that holds this type's rows.
		/// </summary>
		protected override string RootEntityTypeName { get { return "SystemPerformanceOperation"; } }

		protected override string[] GetConcreteSubtypeNames() {
			return ms_ConcreteSubtypeNames;
		}
		/// <summary>
		/// Only one concrete subtype is listed, the entity itself, so queries are not widened to
		/// other types.
		/// </summary>
		private static string[] ms_ConcreteSubtypeNames = new string[] { "SystemPerformanceOperation" };

		/// <summary>
		/// Builds the condition for the IsPermutedSensitivity criterion. IS_NULL and IS_NOT_NULL
		/// produce a unary predicate and bind no parameter. For BETWEEN and NOT_BETWEEN, crit stays
		/// null, and the caller passes that null to AddIfNonNull.
		/// </summary>
		protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetIsPermutedSensitivity(SystemPerformanceOperationAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings) {
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional crit = null;
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableRef = GetSimpleTableReference(Rootname_TABLEREF_1, Model.GetEntity ("SystemPerformanceOperation"));
			if (criteria.IsPermutedSensitivity.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || criteria.IsPermutedSensitivity.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL) {
				crit = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("ISPERMUTEDSENSITIVITY"), tableRef), criteria.IsPermutedSensitivity.Operator);
			} else if (criteria.IsPermutedSensitivity.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && criteria.IsPermutedSensitivity.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN) {
				// The parameter operand takes parameterBindings.Count as its index before the
				// value is added. For example, with two bindings already present, the operand
				// refers to index 2, and the value added below becomes element 2. Booleans are
				// compared as INTEGER values.
				crit = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("ISPERMUTEDSENSITIVITY"), tableRef), criteria.IsPermutedSensitivity.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER ,EmitQueryParms.DEBUG.CRITERIA_ISPERMUTEDSENSITIVITY));
				// With a set constraint (for example [true, false]), each boolean goes through
				// ConvertToInt32Internal into an int array bound as one value. The cast throws if
				// SetConstraintValues is not a List<bool>. Otherwise the single converted value is
				// bound.
				if (criteria.IsPermutedSensitivity.SetConstraintValues != null) {
					int[] sets = new int[criteria.IsPermutedSensitivity.SetConstraintValues.Count];
					for (int i = 0; i < criteria.IsPermutedSensitivity.SetConstraintValues.Count; i++) {
						sets[i] = (int)(OperationSeabedImpl.ConvertToInt32Internal(((System.Collections.Generic.List<System.Boolean>)criteria.IsPermutedSensitivity.SetConstraintValues)[i]));
					}
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(sets)));
				} else {
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(OperationSeabedImpl.ConvertToInt32Internal(criteria.IsPermutedSensitivity.SingletonConstraintValue))));
				}
				return crit;
			}
			return crit;
		}

		/// <summary>
		/// The primary key is the LOCALID attribute on the root table reference under
		/// Rootname_TABLEREF_1.
		/// </summary>
		public override Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] GetPrimaryKeyAttributes() {
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition rootEntity= Model.GetEntity ("SystemPerformanceOperation");
			return new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] {
				StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute("LOCALID"), GetSimpleTableReference(Rootname_TABLEREF_1, rootEntity)),
			};
		}

    /// <summary>
    /// The cast throws InvalidCastException for criteria of another type. The own condition and its
    /// parameter are appended before the base call adds inherited ones, and each parameter index
    /// comes from the list count at that moment, so the indices stay in step with binding order.
    /// </summary>
    public override bool MakeQueryFromCriteria (AbstractQueryCriteria xcriteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional> conditions, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings) {
      Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactoryLOCAL = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl.StructuredQueryFactory();
      SystemPerformanceOperationAccessor.QueryCriteria criteria = (SystemPerformanceOperationAccessor.QueryCriteria) xcriteria;
            bool orderingAdded = true;

            // Ordering is added whenever the criterion object exists, even with a null operator. A
            // criterion can therefore sort without filtering.
            if (criteria.IsPermutedSensitivity != null) { 
		if (criteria.IsPermutedSensitivity.Operator != null) {
        AddIfNonNull(conditions, GetIsPermutedSensitivity(criteria, parameterBindings));
		}
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableRef = GetSimpleTableReference(Rootname_TABLEREF_1, Model.GetEntity ("SystemPerformanceOperation"));
                AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("ISPERMUTEDSENSITIVITY"), tableRef), criteria.IsPermutedSensitivity.Ordering, criteria.IsPermutedSensitivity.OrderRank);
            }
      
      // The base processor handles the inherited operation criteria, and its return value becomes
      // this method's result.
      orderingAdded = base.MakeQueryFromCriteria (xcriteria, conditions, parameterBindings);
      // Assigns a fresh root table reference under the Rootname_TABLEREF_1 key after the base
      // call, replacing whatever was stored under that key.
      TableReferences[Rootname_TABLEREF_1] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity ("SystemPerformanceOperation"), Rootname_TABLEREF_1);
      Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition rootEntity= Model.GetEntity ("SystemPerformanceOperation");
      Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference rootTableRef = GetSimpleTableReference(Rootname_TABLEREF_1, rootEntity);

      return orderingAdded;
    }
  }
  }
}
