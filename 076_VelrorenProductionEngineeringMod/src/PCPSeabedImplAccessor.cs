/*
 * Maps the PCP entity onto the Seabed data store. The outer accessor creates, looks up and deletes
 * PCP implementation objects, and it lets a PCP facade veto a removal. The nested QueryProcessor
 * turns a PCPAccessor.QueryCriteria into query conditions, parameter bindings and orderings on the
 * table reference named "mainEntity". Instances come only from Create, and the constructor hooks
 * the removal event before the accessor is handed out. The accessor also serves the Equipment,
 * NamedItem and ModelItem abstractions by forwarding those interface calls to its PCP-typed
 * members. MakeQueryFromCriteria visits the criteria in a fixed order; each builder appends its
 * value to parameterBindings right after creating a placeholder indexed by the list's count, and
 * the same lists then go to the Equipment-level processor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <b>PCPSeabedImplAccessor</b> is the implementation accessor for IImplPCP mapped to the Seabed data store.
	/// </summary>
	[ExcludeFromCodeCoverage]
	[Description(@"<b>PCPSeabedImplAccessor</b> is the implementation accessor for IImplPCP mapped to the Seabed data store.")]
	public class PCPSeabedImplAccessor: ImplAccessor<IImplPCP>,  IAbstractEntityImplAccessor<IImplEquipment>,  IAbstractEntityImplAccessor<IImplNamedItem>,  IAbstractEntityImplAccessor<IImplModelItem>
	{
		/// <summary>
		/// Private, so every instance comes from Create. The data source, host and association
		/// service are passed unchanged to the ImplAccessor base, which the rest of the class
		/// reaches through Host, Cache, ImplCache and DataSource.
		/// </summary>
		private PCPSeabedImplAccessor(OdtDataSource dataSource, Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
			: base(dataSource, host, associationService)
		{
			// Subscribes the facade-veto handler while the accessor is being built, before any
			// impl can be removed through it. Removals signalled through ImplRemoving therefore
			// reach OnProgressiveCavityPumpImplRemoving. Without this subscription a facade's
			// OnFacadeDeleting would never be asked, and no removal could be cancelled from the
			// facade side.
			this.ImplRemoving += new EventHandler<ImplDeletingEventArgs<IImplPCP>>(OnProgressiveCavityPumpImplRemoving);
		}

		/// <summary>
		/// Returns the single shared static instance built from "PCP" instead of creating a new
		/// object on each call, so every read yields the same reference.
		/// </summary>
		protected override StringDataModelType DataModelType
		{
			get
			{
				return ms_DataModelType;
			}
		}

		/// <summary>
		/// Lets other types in the assembly reach the protected OnImplRemoving for a PCP impl. The
		/// bool result is passed back unchanged, and implus is forwarded as is, with no null check
		/// here.
		/// </summary>
		internal bool OnProgressiveCavityPumpImplRemove(IImplPCP implus)
		{
			return this.OnImplRemoving(implus);
		}

		/// <summary>
		/// Created once when the class is initialised and shared by all instances; DataModelType
		/// returns this same object every time.
		/// </summary>
		private static StringDataModelType ms_DataModelType = new StringDataModelType("PCP");

		/// <summary>
		/// The only way to construct the accessor, because the constructor is private. Each call
		/// builds a new instance that has its own ImplRemoving subscription, so two accessors
		/// created from the same arguments are still separate objects.
		/// </summary>
		internal static PCPSeabedImplAccessor Create(OdtDataSource dataSource, Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			return new PCPSeabedImplAccessor(dataSource, host, associationService);
		}

		/// <summary>
		/// Explicit interface members like this one let the PCP accessor stand in where an accessor
		/// for a more general item type is needed. The PCP-typed GetImpl does the lookup by
		/// DurableId, and its IImplPCP result is returned as IImplModelItem. This compiles only
		/// because IImplPCP converts implicitly to that interface.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId objDid)
		{
			return GetImpl(objDid);
		}

		/// <summary>
		/// Same forwarding for the NamedItem view. The lookup is the PCP one, so whatever this
		/// returns comes from the PCP-typed GetImpl for the same DurableId.
		/// </summary>
		IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId objDid)
		{
			return GetImpl(objDid);
		}

		/// <summary>
		/// Same forwarding for the Equipment view of a PCP, again through the PCP-typed GetImpl.
		/// </summary>
		IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.GetImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId objDid)
		{
			return GetImpl(objDid);
		}

		/// <summary>
		/// Resolves a facade property name to where it is stored. Each PCP property listed below
		/// lives on the root part, shown by a null partName, under an attribute of the same name.
		/// For example "Power" yields partName null, attributeNames {"Power"} and true. The
		/// comparisons use the string == operator, which is ordinal and case-sensitive. So "power"
		/// is not matched here; like any name not listed, it goes to the base implementation, which
		/// then sets both out values and the result.
		/// </summary>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
		{
			if ("NominalFlowRate" == propertyName)
			{
				// A null part name marks an attribute of the root part rather than of a named
				// sub-part.
				partName = null;
				// A fresh one-element array is built on each call, so two calls never share the
				// same attributeNames instance.
				attributeNames = new[] { "NominalFlowRate" };
				return true;
			}
			if ("CasingID" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "CasingID" };
				return true;
			}
			if ("OperatingProductionRate" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "OperatingProductionRate" };
				return true;
			}
			if ("OperatingSpeed" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "OperatingSpeed" };
				return true;
			}
			// Numeric properties such as Diameter need no conversion in this mapping; type
			// handling is left to the query builders of the nested processor.
			if ("Diameter" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "Diameter" };
				return true;
			}
			if ("FlowrateFactor" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "FlowrateFactor" };
				return true;
			}
			if ("GasSeparatorEfficiency" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "GasSeparatorEfficiency" };
				return true;
			}
			// Boolean properties such as HasGasSeparator map the same way. The bool-to-integer
			// conversion happens only in the query builders below, not in this name mapping.
			if ("HasGasSeparator" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "HasGasSeparator" };
				return true;
			}
			if ("HeadFactor" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "HeadFactor" };
				return true;
			}
			// IsTopDrive, like the other flags here, maps to a root attribute of its own name.
			if ("IsTopDrive" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "IsTopDrive" };
				return true;
			}
			if ("Power" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "Power" };
				return true;
			}
			if ("PowerCorrection" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "PowerCorrection" };
				return true;
			}
			if ("PowerFactor" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "PowerFactor" };
				return true;
			}
			if ("RecombineGas" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "RecombineGas" };
				return true;
			}
			// The text properties Manufacturer and Model follow the same one-to-one rule.
			// Case-insensitive matching is handled in GetManufacturer and GetModel, not here.
			if ("Manufacturer" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "Manufacturer" };
				return true;
			}
			if ("Model" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "Model" };
				return true;
			}
			if ("RodDiameter" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "RodDiameter" };
				return true;
			}
			if ("SlipFactor" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "SlipFactor" };
				return true;
			}
			if ("BaseSpeed" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "BaseSpeed" };
				return true;
			}
			if ("SpeedFactor" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "SpeedFactor" };
				return true;
			}
			if ("UsePower" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "UsePower" };
				return true;
			}
			if ("UseViscosityCorrection" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "UseViscosityCorrection" };
				return true;
			}
			// CatalogData holds a reference to a catalog object, yet it is mapped like the scalar
			// properties, to a root-part attribute of its own name.
			if ("CatalogData" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "CatalogData" };
				return true;
			}
			// "index" and "$id" are matched literally, including the leading dollar sign. "$id" is
			// also the attribute that GetPrimaryKeyAttributes returns as the key.
			if ("index" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "index" };
				return true;
			}
			if ("$id" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "$id" };
				return true;
			}
			// The coefficient properties run from A to H and then K; each maps to an attribute of
			// the same name on the root part.
			if ("CoefficientA" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "CoefficientA" };
				return true;
			}
			if ("CoefficientB" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "CoefficientB" };
				return true;
			}
			if ("CoefficientC" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "CoefficientC" };
				return true;
			}
			if ("CoefficientD" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "CoefficientD" };
				return true;
			}
			if ("CoefficientE" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "CoefficientE" };
				return true;
			}
			if ("CoefficientF" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "CoefficientF" };
				return true;
			}
			if ("CoefficientG" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "CoefficientG" };
				return true;
			}
			if ("CoefficientH" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "CoefficientH" };
				return true;
			}
			if ("CoefficientK" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "CoefficientK" };
				return true;
			}
			// Any name not matched above, including one that differs only in letter case, is
			// resolved by the base accessor. The base call also assigns both out parameters on
			// that path.
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}

		/// <summary>
		/// Returns an empty array whether partName is null, empty or any other value. None of the
		/// lists passed in (parameterBindings, conditions, joins, otherAttributes) is changed by
		/// this method, so PCP contributes no part-specific conditions or attribute names here.
		/// </summary>
		protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
		{
			IEntityDefinition xdef = metaModel.GetEntity("PCP");
			ISimpleTableReference xtbl = getSimpleTableReference("mainEntity", xdef);
			if (string.IsNullOrEmpty(partName))
			{
				return new string[] {};
			}
			return new string[] {};
		}
		/// <summary>
		/// HasImpl for the Equipment view; the answer comes from the PCP-typed HasImpl for the same
		/// DurableId.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplEquipment>.HasImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId objDid)
		{
			return HasImpl(objDid);
		}

		/// <summary>
		/// Same forwarding for the NamedItem view.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId objDid)
		{
			return HasImpl(objDid);
		}

		/// <summary>
		/// Same forwarding for the ModelItem view.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId objDid)
		{
			return HasImpl(objDid);
		}

		/// <summary>
		/// Handles ImplRemoving. It maps the impl being removed to its PCP facade and asks the
		/// facade's accessor whether deletion may go ahead. A false answer from OnFacadeDeleting
		/// cancels the removal through e.SetCancelled. When no facade is obtained, nothing is
		/// cancelled here, and the removal goes on as far as this handler is concerned.
		/// </summary>
		private void OnProgressiveCavityPumpImplRemoving(object sender, ImplDeletingEventArgs<IImplPCP> e)
		{
			PCP facade = this.Host.Admin.ToFacade<PCP>(e.Impl);
			// The cast to Accessor<PCP, IImplPCP> is checked at run time. It throws
			// InvalidCastException if the host returns a non-null accessor of another type. It
			// runs before the facade null check below, so it applies even when no facade exists.
			Accessor<PCP, IImplPCP> accessor = (Accessor<PCP, IImplPCP>) this.Host.Admin.GetFacadeAccessor(e.Impl);
			// The order of the && operands matters. The facade is checked first, so
			// OnFacadeDeleting is only called with a real facade, and accessor is never used when
			// facade is null.
			if (facade != null && !accessor.OnFacadeDeleting(facade))
			{
				e.SetCancelled();
			}
			return;
		}

		/// <summary>
		/// Builds a PCP impl around an existing root data object. It registers the impl in
		/// ImplCache and then asks the host for its facade, so the impl is cached and has a facade
		/// before it is returned. The cast to DataObject throws InvalidCastException when rootPart
		/// is a non-null IDictionaryObjectEx of another class.
		/// </summary>
		protected override IImplPCP MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			IImplPCP impl = new PCPSeabedImpl(base.Cache, this, base.DataSource, (DataObject) rootPart);
			// Registration comes before ToFacade, so the impl is already in the cache while its
			// facade is being obtained.
			base.ImplCache.Register(impl);

			// The returned facade is not kept; the call is made only for its effect on the host.
			this.Host.Admin.ToFacade<PCP>(impl);

			return impl;
		}

		/// <summary>
		/// The Equipment view's MakeNewImpl goes through the root-part overload above, so its
		/// result is also registered in ImplCache and given a facade.
		/// </summary>
		IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		/// <summary>
		/// Same forwarding for the NamedItem view, with the same registration and facade steps.
		/// </summary>
		IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		/// <summary>
		/// Builds a PCP impl from initValuePairs. Unlike the root-part overload, this method does
		/// not itself register the impl in ImplCache or request its facade.
		/// </summary>
		protected override IImplPCP MakeNewImpl(object[] initValuePairs)
		{
			return new PCPSeabedImpl(base.Cache, this, base.DataSource, initValuePairs);
		}

		/// <summary>
		/// Same forwarding for the ModelItem view, through the root-part overload.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		/// <summary>
		/// Returns a new QueryProcessor bound to the given meta-model on each call, so no processor
		/// instance is shared between calls.
		/// </summary>
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			return new QueryProcessor(metaModel);
		}


		/// <summary>
		/// Deletion runs three steps joined by &amp;&amp;. First the impl must report IsGood. Then
		/// the Seabed impl deletes its own data. Only if that succeeds does the base accessor
		/// delete it. A false from any step skips the rest and is returned. The cast assumes a
		/// PCPSeabedImpl, which both MakeNewImpl overloads create, and throws InvalidCastException
		/// for any other impl class.
		/// </summary>
		public override bool DeleteImpl(IImplPCP impl)
		{
			return impl.IsGood && ((PCPSeabedImpl) impl).Delete() && base.DeleteImpl(impl);
		}

		/// <summary>
		/// Query processor for PCP. It adds PCP-specific conditions and orderings on top of the
		/// Equipment processor it derives from, and every column it uses is qualified by the table
		/// reference named "mainEntity".
		/// </summary>
		[ExcludeFromCodeCoverage]
		internal class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// Only passes the meta-model to the Equipment processor; the builders below read it
			/// back through Model.
			/// </summary>
			public QueryProcessor(IModel metaModel)
				: base(metaModel)
			{
			}

			/// <summary>
			/// Names "PCP" as the root entity, the same entity name that every GetEntity lookup in
			/// this class uses.
			/// </summary>
			protected override string RootEntityTypeName
			{
				get
				{
					return "PCP";
				}
			}

			/// <summary>
			/// Builds the BaseSpeed condition from the criterion's operator. IS_NULL and
			/// IS_NOT_NULL give a unary predicate and bind nothing. BETWEEN and NOT_BETWEEN give
			/// null, which AddIfNonNull drops. Any other operator gives a binary predicate whose
			/// right side is a DOUBLE parameter at index parameterBindings.Count, and its value is
			/// appended straight after, so placeholder and value share an index. With two bindings
			/// already present, the placeholder gets index 2 and the value becomes element 2.
			/// </summary>
			protected IConditional GetBaseSpeed(PCPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional returning = null;
				// Fetches the "mainEntity" reference for PCP. The attribute is then taken from
				// that reference's QueryEntity, so the column is qualified by the same reference
				// the query uses.
				ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
				// Null tests need no value, so they return before anything is added to
				// parameterBindings.
				if ((criteria.BaseSpeed.Operator == PredicateOperator.IS_NULL) || (criteria.BaseSpeed.Operator == PredicateOperator.IS_NOT_NULL))
				{
					returning = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("BaseSpeed"), xttr), criteria.BaseSpeed.Operator);

					return returning;
				}
				if ((criteria.BaseSpeed.Operator != PredicateOperator.BETWEEN) && (criteria.BaseSpeed.Operator != PredicateOperator.NOT_BETWEEN))
				{
					// The parameter operand must be created before the Add below. It takes the
					// current count as its index, and adding first would shift that index by one
					// away from its value.
					returning = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("BaseSpeed"), xttr), criteria.BaseSpeed.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "SPEED"));
					// A non-null set takes precedence over the single value and is bound as one
					// array parameter. The cast succeeds only if the stored set really is a
					// double[]; otherwise it throws InvalidCastException.
					if (criteria.BaseSpeed.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.BaseSpeed.SetConstraintValues)));
					}
					else
					{
						// Otherwise the single value is bound. Either way, exactly one binding is
						// added on this path.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.BaseSpeed.SingletonConstraintValue)));
					}

					return returning;
				}

				// Reached only for BETWEEN and NOT_BETWEEN, with returning still null.
				return returning;
			}

			/// <summary>
			/// CasingID uses the numeric scheme of GetBaseSpeed. Null tests add a unary predicate
			/// with no parameter, and BETWEEN and NOT_BETWEEN add no condition. Any other operator
			/// adds a DOUBLE placeholder at the current count, followed by one binding taken from
			/// the set when present, else from the single value.
			/// </summary>
			protected IConditional GetCasingID(PCPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional returning = null;
				ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
				if ((criteria.CasingID.Operator == PredicateOperator.IS_NULL) || (criteria.CasingID.Operator == PredicateOperator.IS_NOT_NULL))
				{
					returning = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("CasingID"), xttr), criteria.CasingID.Operator);

					return returning;
				}
				if ((criteria.CasingID.Operator != PredicateOperator.BETWEEN) && (criteria.CasingID.Operator != PredicateOperator.NOT_BETWEEN))
				{
					// The placeholder index is read from parameterBindings.Count before the value
					// is appended below.
					returning = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("CasingID"), xttr), criteria.CasingID.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "SPEED"));
					if (criteria.CasingID.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.CasingID.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CasingID.SingletonConstraintValue)));
					}

					return returning;
				}

				return returning;
			}

			/// <summary>
			/// Builds the catalog-reference condition by comparing the PCP row's
			/// "$as_PCP_id_forward" integer with the "$id" of the referenced catalog object's root
			/// part. IS_NULL and IS_NOT_NULL test the link column without a parameter. EQUAL_TO and
			/// NOT_EQUAL_TO bind one integer. IN and NOT_IN bind an int array when a set is given,
			/// else one integer. Any other operator, a null operator included, returns null, and
			/// MakeQueryFromCriteria then returns false.
			/// </summary>
			protected IConditional GetCatalogData(PCPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Here the attribute is taken from the entity definition rather than from the
				// reference's QueryEntity; the "mainEntity" reference still qualifies it.
				IEntityDefinition xconstrainedEntityDef = this.Model.GetEntity("PCP");
				ISimpleTableReference xmainEntityTableRef = this.GetSimpleTableReference("mainEntity", xconstrainedEntityDef);
				IModel xmodel = this.Model;
				// Null tests need no catalog object, so the criterion's values are not read on
				// these two paths.
				if (criteria.CatalogData.Operator == PredicateOperator.IS_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(xconstrainedEntityDef.GetAttribute("$as_PCP_id_forward"), xmainEntityTableRef), PredicateOperator.IS_NULL);
				}
				if (criteria.CatalogData.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(xconstrainedEntityDef.GetAttribute("$as_PCP_id_forward"), xmainEntityTableRef), PredicateOperator.IS_NOT_NULL);
				}
				if (criteria.CatalogData.Operator == PredicateOperator.EQUAL_TO)
				{
					// The INTEGER placeholder takes index parameterBindings.Count, and the id is
					// appended on the next line, which keeps placeholder and value aligned.
					IConditional xrel = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(xconstrainedEntityDef.GetAttribute("$as_PCP_id_forward"), xmainEntityTableRef), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "id", 0));
					// The catalog object is turned into its Seabed impl, and its root part is read
					// with EntityCreateOption.NoAllocation. The "$id" integer read at build time
					// is the value that gets bound.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<PCPCatalogDataSeabedImpl>(criteria.CatalogData.SingletonConstraintValue).GetRootPart(EntityCreateOption.NoAllocation).GetInt("$id"))));
					return xrel;
				}
				if (criteria.CatalogData.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					// NOT_EQUAL_TO mirrors EQUAL_TO, with the same single-id binding.
					IConditional xrel = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(xconstrainedEntityDef.GetAttribute("$as_PCP_id_forward"), xmainEntityTableRef), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "id", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<PCPCatalogDataSeabedImpl>(criteria.CatalogData.SingletonConstraintValue).GetRootPart(EntityCreateOption.NoAllocation).GetInt("$id"))));
					return xrel;
				}
				if (criteria.CatalogData.Operator == PredicateOperator.IN)
				{
					// IN accepts either a set, bound as an int array of ids, or a single object,
					// bound as one integer.
					IConditional xrel = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(xconstrainedEntityDef.GetAttribute("$as_PCP_id_forward"), xmainEntityTableRef), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "id", 0));
					if (criteria.CatalogData.SetConstraintValues != null)
					{
						// One slot per catalog object. Ids are filled in list order and duplicates
						// are kept, so three objects give an array of their three "$id" values at
						// indexes 0 to 2.
						int[] xtmpCollectionIds = new int[criteria.CatalogData.SetConstraintValues.Count];
						for (int i = 0; (i < criteria.CatalogData.SetConstraintValues.Count); i++)
						{
							xtmpCollectionIds[i] = ToImpl<PCPCatalogDataSeabedImpl>(criteria.CatalogData.SetConstraintValues[i]).GetRootPart(EntityCreateOption.NoAllocation).GetInt("$id");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[]) xtmpCollectionIds)));
					}
					else
					{
						// Without a set, the single catalog object's id is bound, so IN then has
						// exactly one candidate.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<PCPCatalogDataSeabedImpl>(criteria.CatalogData.SingletonConstraintValue).GetRootPart(EntityCreateOption.NoAllocation).GetInt("$id"))));
					}
					return xrel;
				}
				if (criteria.CatalogData.Operator == PredicateOperator.NOT_IN)
				{
					// NOT_IN mirrors IN: the same id array or single id, with the negated
					// operator.
					IConditional xrel = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(xconstrainedEntityDef.GetAttribute("$as_PCP_id_forward"), xmainEntityTableRef), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "id", 0));
					if (criteria.CatalogData.SetConstraintValues != null)
					{
						int[] xtmpCollectionIds = new int[criteria.CatalogData.SetConstraintValues.Count];
						for (int i = 0; (i < criteria.CatalogData.SetConstraintValues.Count); i++)
						{
							xtmpCollectionIds[i] = ToImpl<PCPCatalogDataSeabedImpl>(criteria.CatalogData.SetConstraintValues[i]).GetRootPart(EntityCreateOption.NoAllocation).GetInt("$id");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[]) xtmpCollectionIds)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<PCPCatalogDataSeabedImpl>(criteria.CatalogData.SingletonConstraintValue).GetRootPart(EntityCreateOption.NoAllocation).GetInt("$id"))));
					}
					return xrel;
				}
				// Every operator not handled above ends here, including BETWEEN-style operators
				// and a null operator.
				return null;
			}

			/// <summary>
			/// CoefficientA follows the numeric scheme. Null tests bind nothing, BETWEEN and
			/// NOT_BETWEEN yield no condition, and any other operator adds one DOUBLE binding,
			/// taken from the set when present, else from the single value.
			/// </summary>
			protected IConditional GetCoefficientA(PCPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional returning = null;
				ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
				if ((criteria.CoefficientA.Operator == PredicateOperator.IS_NULL) || (criteria.CoefficientA.Operator == PredicateOperator.IS_NOT_NULL))
				{
					returning = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("CoefficientA"), xttr), criteria.CoefficientA.Operator);

					return returning;
				}
				if ((criteria.CoefficientA.Operator != PredicateOperator.BETWEEN) && (criteria.CoefficientA.Operator != PredicateOperator.NOT_BETWEEN))
				{
					returning = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("CoefficientA"), xttr), criteria.CoefficientA.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "SPEED"));
					if (criteria.CoefficientA.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.CoefficientA.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CoefficientA.SingletonConstraintValue)));
					}

					return returning;
				}

				return returning;
			}

			/// <summary>
			/// CoefficientB, with the same numeric scheme and the same single binding per
			/// condition.
			/// </summary>
			protected IConditional GetCoefficientB(PCPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional returning = null;
				ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
				if ((criteria.CoefficientB.Operator == PredicateOperator.IS_NULL) || (criteria.CoefficientB.Operator == PredicateOperator.IS_NOT_NULL))
				{
					returning = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("CoefficientB"), xttr), criteria.CoefficientB.Operator);

					return returning;
				}
				if ((criteria.CoefficientB.Operator != PredicateOperator.BETWEEN) && (criteria.CoefficientB.Operator != PredicateOperator.NOT_BETWEEN))
				{
					returning = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("CoefficientB"), xttr), criteria.CoefficientB.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "SPEED"));
					if (criteria.CoefficientB.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.CoefficientB.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CoefficientB.SingletonConstraintValue)));
					}

					return returning;
				}

				return returning;
			}

			/// <summary>
			/// Diameter, numeric scheme. A set is bound whole as one double[] parameter, not as one
			/// binding per element.
			/// </summary>
			protected IConditional GetDiameter(PCPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional returning = null;
				ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
				if ((criteria.Diameter.Operator == PredicateOperator.IS_NULL) || (criteria.Diameter.Operator == PredicateOperator.IS_NOT_NULL))
				{
					returning = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("Diameter"), xttr), criteria.Diameter.Operator);

					return returning;
				}
				if ((criteria.Diameter.Operator != PredicateOperator.BETWEEN) && (criteria.Diameter.Operator != PredicateOperator.NOT_BETWEEN))
				{
					returning = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("Diameter"), xttr), criteria.Diameter.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "SPEED"));
					if (criteria.Diameter.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.Diameter.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Diameter.SingletonConstraintValue)));
					}

					return returning;
				}

				return returning;
			}

			/// <summary>
			/// FlowrateFactor, numeric scheme. The placeholder index is always the binding count at
			/// the moment of the call.
			/// </summary>
			protected IConditional GetFlowrateFactor(PCPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional returning = null;
				ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
				if ((criteria.FlowrateFactor.Operator == PredicateOperator.IS_NULL) || (criteria.FlowrateFactor.Operator == PredicateOperator.IS_NOT_NULL))
				{
					returning = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("FlowrateFactor"), xttr), criteria.FlowrateFactor.Operator);

					return returning;
				}
				if ((criteria.FlowrateFactor.Operator != PredicateOperator.BETWEEN) && (criteria.FlowrateFactor.Operator != PredicateOperator.NOT_BETWEEN))
				{
					returning = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("FlowrateFactor"), xttr), criteria.FlowrateFactor.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "SPEED"));
					if (criteria.FlowrateFactor.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.FlowrateFactor.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.FlowrateFactor.SingletonConstraintValue)));
					}

					return returning;
				}

				return returning;
			}

			/// <summary>
			/// GasSeparatorEfficiency, numeric scheme, compared as a DOUBLE parameter.
			/// </summary>
			protected IConditional GetGasSeparatorEfficiency(PCPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional returning = null;
				ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
				if ((criteria.GasSeparatorEfficiency.Operator == PredicateOperator.IS_NULL) || (criteria.GasSeparatorEfficiency.Operator == PredicateOperator.IS_NOT_NULL))
				{
					returning = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("GasSeparatorEfficiency"), xttr), criteria.GasSeparatorEfficiency.Operator);

					return returning;
				}
				if ((criteria.GasSeparatorEfficiency.Operator != PredicateOperator.BETWEEN) && (criteria.GasSeparatorEfficiency.Operator != PredicateOperator.NOT_BETWEEN))
				{
					returning = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("GasSeparatorEfficiency"), xttr), criteria.GasSeparatorEfficiency.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "SPEED"));
					if (criteria.GasSeparatorEfficiency.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.GasSeparatorEfficiency.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GasSeparatorEfficiency.SingletonConstraintValue)));
					}

					return returning;
				}

				return returning;
			}

			/// <summary>
			/// Boolean criterion for HasGasSeparator. The column is compared through an INTEGER
			/// parameter, so each bool is first converted by
			/// NamedItemSeabedImpl.ConvertToInt32Internal. Null tests bind nothing, and BETWEEN and
			/// NOT_BETWEEN give null. Every other operator binds one converted value, or one int
			/// array when a set is given.
			/// </summary>
			protected IConditional GetHasGasSeparator(PCPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional returning = null;
				ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
				if ((criteria.HasGasSeparator.Operator == PredicateOperator.IS_NULL) || (criteria.HasGasSeparator.Operator == PredicateOperator.IS_NOT_NULL))
				{
					returning = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("HasGasSeparator"), xttr), criteria.HasGasSeparator.Operator);

					return returning;
				}
				if ((criteria.HasGasSeparator.Operator != PredicateOperator.BETWEEN) && (criteria.HasGasSeparator.Operator != PredicateOperator.NOT_BETWEEN))
				{
					returning = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("HasGasSeparator"), xttr), criteria.HasGasSeparator.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "id"));
					if (criteria.HasGasSeparator.SetConstraintValues != null)
					{
						// The set is converted into a new int array, so the criterion's own list
						// of bools is left as it was. The cast to IList<bool> throws
						// InvalidCastException if the set holds another element type.
						int[] xtmpCollectionIds = new int[criteria.HasGasSeparator.SetConstraintValues.Count];
						IList<bool> xmyConstraintValue = (IList<bool>) criteria.HasGasSeparator.SetConstraintValues;
						for (int i = 0; (i < criteria.HasGasSeparator.SetConstraintValues.Count); i++)
						{
							// Conversion keeps list order, so element i of the bound array
							// corresponds to element i of the set.
							xtmpCollectionIds[i] = NamedItemSeabedImpl.ConvertToInt32Internal(xmyConstraintValue[i]);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[]) xtmpCollectionIds)));
					}
					else
					{
						// A single bool is converted the same way before it is bound.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.HasGasSeparator.SingletonConstraintValue))));
					}

					return returning;
				}

				return returning;
			}

			/// <summary>
			/// HeadFactor, numeric scheme with a DOUBLE parameter.
			/// </summary>
			protected IConditional GetHeadFactor(PCPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional returning = null;
				ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
				if ((criteria.HeadFactor.Operator == PredicateOperator.IS_NULL) || (criteria.HeadFactor.Operator == PredicateOperator.IS_NOT_NULL))
				{
					returning = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("HeadFactor"), xttr), criteria.HeadFactor.Operator);

					return returning;
				}
				if ((criteria.HeadFactor.Operator != PredicateOperator.BETWEEN) && (criteria.HeadFactor.Operator != PredicateOperator.NOT_BETWEEN))
				{
					returning = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("HeadFactor"), xttr), criteria.HeadFactor.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "SPEED"));
					if (criteria.HeadFactor.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.HeadFactor.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.HeadFactor.SingletonConstraintValue)));
					}

					return returning;
				}

				return returning;
			}

			/// <summary>
			/// IsTopDrive, boolean scheme: values go through ConvertToInt32Internal and are bound
			/// as INTEGER, singly or as an int array.
			/// </summary>
			protected IConditional GetIsTopDrive(PCPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional returning = null;
				ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
				if ((criteria.IsTopDrive.Operator == PredicateOperator.IS_NULL) || (criteria.IsTopDrive.Operator == PredicateOperator.IS_NOT_NULL))
				{
					returning = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("IsTopDrive"), xttr), criteria.IsTopDrive.Operator);

					return returning;
				}
				if ((criteria.IsTopDrive.Operator != PredicateOperator.BETWEEN) && (criteria.IsTopDrive.Operator != PredicateOperator.NOT_BETWEEN))
				{
					returning = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("IsTopDrive"), xttr), criteria.IsTopDrive.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "id"));
					if (criteria.IsTopDrive.SetConstraintValues != null)
					{
						int[] xtmpCollectionIds = new int[criteria.IsTopDrive.SetConstraintValues.Count];
						IList<bool> xmyConstraintValue = (IList<bool>) criteria.IsTopDrive.SetConstraintValues;
						for (int i = 0; (i < criteria.IsTopDrive.SetConstraintValues.Count); i++)
						{
							xtmpCollectionIds[i] = NamedItemSeabedImpl.ConvertToInt32Internal(xmyConstraintValue[i]);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[]) xtmpCollectionIds)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.IsTopDrive.SingletonConstraintValue))));
					}

					return returning;
				}

				return returning;
			}

			/// <summary>
			/// Text criterion for Manufacturer, bound as NVARCHAR. With IsCaseInsensitive set, the
			/// column is wrapped in the UPPER scalar function and each value is upper-cased with
			/// string.ToUpper, so "pcx" and "PCX" both compare as "PCX". Without it, column and
			/// values are compared as given. Null tests bind nothing, and BETWEEN and NOT_BETWEEN
			/// give null.
			/// </summary>
			protected IConditional GetManufacturer(PCPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional returning = null;
				ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
				if ((criteria.Manufacturer.Operator == PredicateOperator.IS_NULL) || (criteria.Manufacturer.Operator == PredicateOperator.IS_NOT_NULL))
				{
					returning = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("Manufacturer"), xttr), criteria.Manufacturer.Operator);

					return returning;
				}
				if ((criteria.Manufacturer.Operator != PredicateOperator.BETWEEN) && (criteria.Manufacturer.Operator != PredicateOperator.NOT_BETWEEN))
				{
					if (criteria.Manufacturer.IsCaseInsensitive)
					{
						// Both sides are upper-cased so that the comparison ignores case;
						// upper-casing only the column would fail to match lower-case search
						// values.
						returning = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, new[] { StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("Manufacturer"), xttr) }), criteria.Manufacturer.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "EQUIPMENTNAME"));
						if (criteria.Manufacturer.SetConstraintValues != null)
						{
							// Values are copied into a new array before upper-casing, so the
							// criterion's own list keeps the caller's casing.
							string[] xupperConstraintValues = new string[criteria.Manufacturer.SetConstraintValues.Count];
							((IList<string>) criteria.Manufacturer.SetConstraintValues).CopyTo(xupperConstraintValues, 0);
							for (int xi = 0; xi < xupperConstraintValues.Length; xi++)
							{
								// ToUpper uses the current culture, and each element must be
								// non-null, since a null element throws NullReferenceException
								// here.
								xupperConstraintValues[xi] = xupperConstraintValues[xi].ToUpper();
							}
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[]) xupperConstraintValues)));
						}
						else
						{
							// The single value must be non-null on this path, because ToUpper is
							// called on it directly.
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Manufacturer.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
						returning = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("Manufacturer"), xttr), criteria.Manufacturer.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "EQUIPMENTNAME"));
						if (criteria.Manufacturer.SetConstraintValues != null)
						{
							// Case-sensitive path: the set is bound unchanged, and the cast
							// succeeds only if it is a string[].
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[]) criteria.Manufacturer.SetConstraintValues)));
						}
						else
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Manufacturer.SingletonConstraintValue)));
						}
					}

					return returning;
				}

				return returning;
			}

			/// <summary>
			/// Model uses the same text scheme as GetManufacturer. UPPER is applied to the column
			/// and ToUpper to the values only when IsCaseInsensitive is set, and the value is bound
			/// as NVARCHAR.
			/// </summary>
			protected IConditional GetModel(PCPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional returning = null;
				ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
				if ((criteria.Model.Operator == PredicateOperator.IS_NULL) || (criteria.Model.Operator == PredicateOperator.IS_NOT_NULL))
				{
					returning = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("Model"), xttr), criteria.Model.Operator);

					return returning;
				}
				if ((criteria.Model.Operator != PredicateOperator.BETWEEN) && (criteria.Model.Operator != PredicateOperator.NOT_BETWEEN))
				{
					if (criteria.Model.IsCaseInsensitive)
					{
						returning = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, new[] { StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("Model"), xttr) }), criteria.Model.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "EQUIPMENTNAME"));
						if (criteria.Model.SetConstraintValues != null)
						{
							// A copy again protects the criterion's list from the upper-casing
							// below.
							string[] xupperConstraintValues = new string[criteria.Model.SetConstraintValues.Count];
							((IList<string>) criteria.Model.SetConstraintValues).CopyTo(xupperConstraintValues, 0);
							for (int xi = 0; xi < xupperConstraintValues.Length; xi++)
							{
								xupperConstraintValues[xi] = xupperConstraintValues[xi].ToUpper();
							}
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[]) xupperConstraintValues)));
						}
						else
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Model.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
						returning = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("Model"), xttr), criteria.Model.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "EQUIPMENTNAME"));
						if (criteria.Model.SetConstraintValues != null)
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[]) criteria.Model.SetConstraintValues)));
						}
						else
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Model.SingletonConstraintValue)));
						}
					}

					return returning;
				}

				return returning;
			}

			/// <summary>
			/// NominalFlowRate, numeric scheme: one DOUBLE binding for any operator other than the
			/// null tests and BETWEEN or NOT_BETWEEN.
			/// </summary>
			protected IConditional GetNominalFlowRate(PCPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional returning = null;
				ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
				if ((criteria.NominalFlowRate.Operator == PredicateOperator.IS_NULL) || (criteria.NominalFlowRate.Operator == PredicateOperator.IS_NOT_NULL))
				{
					returning = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("NominalFlowRate"), xttr), criteria.NominalFlowRate.Operator);

					return returning;
				}
				if ((criteria.NominalFlowRate.Operator != PredicateOperator.BETWEEN) && (criteria.NominalFlowRate.Operator != PredicateOperator.NOT_BETWEEN))
				{
					returning = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("NominalFlowRate"), xttr), criteria.NominalFlowRate.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "SPEED"));
					if (criteria.NominalFlowRate.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.NominalFlowRate.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.NominalFlowRate.SingletonConstraintValue)));
					}

					return returning;
				}

				return returning;
			}

			/// <summary>
			/// OperatingProductionRate, numeric scheme, set preferred over the single value.
			/// </summary>
			protected IConditional GetOperatingProductionRate(PCPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional returning = null;
				ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
				if ((criteria.OperatingProductionRate.Operator == PredicateOperator.IS_NULL) || (criteria.OperatingProductionRate.Operator == PredicateOperator.IS_NOT_NULL))
				{
					returning = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("OperatingProductionRate"), xttr), criteria.OperatingProductionRate.Operator);

					return returning;
				}
				if ((criteria.OperatingProductionRate.Operator != PredicateOperator.BETWEEN) && (criteria.OperatingProductionRate.Operator != PredicateOperator.NOT_BETWEEN))
				{
					returning = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("OperatingProductionRate"), xttr), criteria.OperatingProductionRate.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "SPEED"));
					if (criteria.OperatingProductionRate.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.OperatingProductionRate.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OperatingProductionRate.SingletonConstraintValue)));
					}

					return returning;
				}

				return returning;
			}

			/// <summary>
			/// OperatingSpeed, numeric scheme with a DOUBLE placeholder at the current binding
			/// count.
			/// </summary>
			protected IConditional GetOperatingSpeed(PCPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional returning = null;
				ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
				if ((criteria.OperatingSpeed.Operator == PredicateOperator.IS_NULL) || (criteria.OperatingSpeed.Operator == PredicateOperator.IS_NOT_NULL))
				{
					returning = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("OperatingSpeed"), xttr), criteria.OperatingSpeed.Operator);

					return returning;
				}
				if ((criteria.OperatingSpeed.Operator != PredicateOperator.BETWEEN) && (criteria.OperatingSpeed.Operator != PredicateOperator.NOT_BETWEEN))
				{
					returning = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("OperatingSpeed"), xttr), criteria.OperatingSpeed.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "SPEED"));
					if (criteria.OperatingSpeed.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.OperatingSpeed.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OperatingSpeed.SingletonConstraintValue)));
					}

					return returning;
				}

				return returning;
			}

			/// <summary>
			/// Power, numeric scheme, with no condition for BETWEEN or NOT_BETWEEN.
			/// </summary>
			protected IConditional GetPower(PCPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional returning = null;
				ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
				if ((criteria.Power.Operator == PredicateOperator.IS_NULL) || (criteria.Power.Operator == PredicateOperator.IS_NOT_NULL))
				{
					returning = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("Power"), xttr), criteria.Power.Operator);

					return returning;
				}
				if ((criteria.Power.Operator != PredicateOperator.BETWEEN) && (criteria.Power.Operator != PredicateOperator.NOT_BETWEEN))
				{
					returning = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("Power"), xttr), criteria.Power.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "SPEED"));
					if (criteria.Power.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.Power.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Power.SingletonConstraintValue)));
					}

					return returning;
				}

				return returning;
			}

			/// <summary>
			/// PowerCorrection is handled as a boolean. Its values are read as bools, converted by
			/// ConvertToInt32Internal and bound as INTEGER, and a set becomes one int array in list
			/// order.
			/// </summary>
			protected IConditional GetPowerCorrection(PCPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional returning = null;
				ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
				if ((criteria.PowerCorrection.Operator == PredicateOperator.IS_NULL) || (criteria.PowerCorrection.Operator == PredicateOperator.IS_NOT_NULL))
				{
					returning = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("PowerCorrection"), xttr), criteria.PowerCorrection.Operator);

					return returning;
				}
				if ((criteria.PowerCorrection.Operator != PredicateOperator.BETWEEN) && (criteria.PowerCorrection.Operator != PredicateOperator.NOT_BETWEEN))
				{
					returning = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("PowerCorrection"), xttr), criteria.PowerCorrection.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "id"));
					if (criteria.PowerCorrection.SetConstraintValues != null)
					{
						int[] xtmpCollectionIds = new int[criteria.PowerCorrection.SetConstraintValues.Count];
						IList<bool> xmyConstraintValue = (IList<bool>) criteria.PowerCorrection.SetConstraintValues;
						for (int i = 0; (i < criteria.PowerCorrection.SetConstraintValues.Count); i++)
						{
							xtmpCollectionIds[i] = NamedItemSeabedImpl.ConvertToInt32Internal(xmyConstraintValue[i]);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[]) xtmpCollectionIds)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.PowerCorrection.SingletonConstraintValue))));
					}

					return returning;
				}

				return returning;
			}

			/// <summary>
			/// PowerFactor, numeric scheme with a DOUBLE parameter.
			/// </summary>
			protected IConditional GetPowerFactor(PCPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional returning = null;
				ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
				if ((criteria.PowerFactor.Operator == PredicateOperator.IS_NULL) || (criteria.PowerFactor.Operator == PredicateOperator.IS_NOT_NULL))
				{
					returning = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("PowerFactor"), xttr), criteria.PowerFactor.Operator);

					return returning;
				}
				if ((criteria.PowerFactor.Operator != PredicateOperator.BETWEEN) && (criteria.PowerFactor.Operator != PredicateOperator.NOT_BETWEEN))
				{
					returning = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("PowerFactor"), xttr), criteria.PowerFactor.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "SPEED"));
					if (criteria.PowerFactor.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.PowerFactor.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.PowerFactor.SingletonConstraintValue)));
					}

					return returning;
				}

				return returning;
			}

			/// <summary>
			/// RecombineGas, boolean scheme: bools are converted to integers before binding, singly
			/// or as one array.
			/// </summary>
			protected IConditional GetRecombineGas(PCPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional returning = null;
				ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
				if ((criteria.RecombineGas.Operator == PredicateOperator.IS_NULL) || (criteria.RecombineGas.Operator == PredicateOperator.IS_NOT_NULL))
				{
					returning = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("RecombineGas"), xttr), criteria.RecombineGas.Operator);

					return returning;
				}
				if ((criteria.RecombineGas.Operator != PredicateOperator.BETWEEN) && (criteria.RecombineGas.Operator != PredicateOperator.NOT_BETWEEN))
				{
					returning = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("RecombineGas"), xttr), criteria.RecombineGas.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "id"));
					if (criteria.RecombineGas.SetConstraintValues != null)
					{
						int[] xtmpCollectionIds = new int[criteria.RecombineGas.SetConstraintValues.Count];
						IList<bool> xmyConstraintValue = (IList<bool>) criteria.RecombineGas.SetConstraintValues;
						for (int i = 0; (i < criteria.RecombineGas.SetConstraintValues.Count); i++)
						{
							xtmpCollectionIds[i] = NamedItemSeabedImpl.ConvertToInt32Internal(xmyConstraintValue[i]);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[]) xtmpCollectionIds)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.RecombineGas.SingletonConstraintValue))));
					}

					return returning;
				}

				return returning;
			}

			/// <summary>
			/// RodDiameter, numeric scheme; a set must be a double[] for the cast to succeed.
			/// </summary>
			protected IConditional GetRodDiameter(PCPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional returning = null;
				ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
				if ((criteria.RodDiameter.Operator == PredicateOperator.IS_NULL) || (criteria.RodDiameter.Operator == PredicateOperator.IS_NOT_NULL))
				{
					returning = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("RodDiameter"), xttr), criteria.RodDiameter.Operator);

					return returning;
				}
				if ((criteria.RodDiameter.Operator != PredicateOperator.BETWEEN) && (criteria.RodDiameter.Operator != PredicateOperator.NOT_BETWEEN))
				{
					returning = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("RodDiameter"), xttr), criteria.RodDiameter.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "SPEED"));
					if (criteria.RodDiameter.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.RodDiameter.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.RodDiameter.SingletonConstraintValue)));
					}

					return returning;
				}

				return returning;
			}

			/// <summary>
			/// SlipFactor, numeric scheme, with one binding per condition.
			/// </summary>
			protected IConditional GetSlipFactor(PCPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional returning = null;
				ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
				if ((criteria.SlipFactor.Operator == PredicateOperator.IS_NULL) || (criteria.SlipFactor.Operator == PredicateOperator.IS_NOT_NULL))
				{
					returning = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("SlipFactor"), xttr), criteria.SlipFactor.Operator);

					return returning;
				}
				if ((criteria.SlipFactor.Operator != PredicateOperator.BETWEEN) && (criteria.SlipFactor.Operator != PredicateOperator.NOT_BETWEEN))
				{
					returning = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("SlipFactor"), xttr), criteria.SlipFactor.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "SPEED"));
					if (criteria.SlipFactor.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.SlipFactor.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.SlipFactor.SingletonConstraintValue)));
					}

					return returning;
				}

				return returning;
			}

			/// <summary>
			/// SpeedFactor, numeric scheme; null tests add a predicate without touching
			/// parameterBindings.
			/// </summary>
			protected IConditional GetSpeedFactor(PCPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional returning = null;
				ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
				if ((criteria.SpeedFactor.Operator == PredicateOperator.IS_NULL) || (criteria.SpeedFactor.Operator == PredicateOperator.IS_NOT_NULL))
				{
					returning = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("SpeedFactor"), xttr), criteria.SpeedFactor.Operator);

					return returning;
				}
				if ((criteria.SpeedFactor.Operator != PredicateOperator.BETWEEN) && (criteria.SpeedFactor.Operator != PredicateOperator.NOT_BETWEEN))
				{
					returning = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("SpeedFactor"), xttr), criteria.SpeedFactor.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "SPEED"));
					if (criteria.SpeedFactor.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.SpeedFactor.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.SpeedFactor.SingletonConstraintValue)));
					}

					return returning;
				}

				return returning;
			}

			/// <summary>
			/// UsePower, boolean scheme with an INTEGER parameter.
			/// </summary>
			protected IConditional GetUsePower(PCPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional returning = null;
				ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
				if ((criteria.UsePower.Operator == PredicateOperator.IS_NULL) || (criteria.UsePower.Operator == PredicateOperator.IS_NOT_NULL))
				{
					returning = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("UsePower"), xttr), criteria.UsePower.Operator);

					return returning;
				}
				if ((criteria.UsePower.Operator != PredicateOperator.BETWEEN) && (criteria.UsePower.Operator != PredicateOperator.NOT_BETWEEN))
				{
					returning = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("UsePower"), xttr), criteria.UsePower.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "id"));
					if (criteria.UsePower.SetConstraintValues != null)
					{
						int[] xtmpCollectionIds = new int[criteria.UsePower.SetConstraintValues.Count];
						IList<bool> xmyConstraintValue = (IList<bool>) criteria.UsePower.SetConstraintValues;
						for (int i = 0; (i < criteria.UsePower.SetConstraintValues.Count); i++)
						{
							xtmpCollectionIds[i] = NamedItemSeabedImpl.ConvertToInt32Internal(xmyConstraintValue[i]);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[]) xtmpCollectionIds)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.UsePower.SingletonConstraintValue))));
					}

					return returning;
				}

				return returning;
			}

			/// <summary>
			/// UseViscosityCorrection, boolean scheme. The set is cast to IList&lt;bool&gt; and
			/// converted element by element into a new int array.
			/// </summary>
			protected IConditional GetUseViscosityCorrection(PCPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional returning = null;
				ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
				if ((criteria.UseViscosityCorrection.Operator == PredicateOperator.IS_NULL) || (criteria.UseViscosityCorrection.Operator == PredicateOperator.IS_NOT_NULL))
				{
					returning = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("UseViscosityCorrection"), xttr), criteria.UseViscosityCorrection.Operator);

					return returning;
				}
				if ((criteria.UseViscosityCorrection.Operator != PredicateOperator.BETWEEN) && (criteria.UseViscosityCorrection.Operator != PredicateOperator.NOT_BETWEEN))
				{
					returning = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("UseViscosityCorrection"), xttr), criteria.UseViscosityCorrection.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "id"));
					if (criteria.UseViscosityCorrection.SetConstraintValues != null)
					{
						int[] xtmpCollectionIds = new int[criteria.UseViscosityCorrection.SetConstraintValues.Count];
						IList<bool> xmyConstraintValue = (IList<bool>) criteria.UseViscosityCorrection.SetConstraintValues;
						for (int i = 0; (i < criteria.UseViscosityCorrection.SetConstraintValues.Count); i++)
						{
							xtmpCollectionIds[i] = NamedItemSeabedImpl.ConvertToInt32Internal(xmyConstraintValue[i]);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[]) xtmpCollectionIds)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.UseViscosityCorrection.SingletonConstraintValue))));
					}

					return returning;
				}

				return returning;
			}

			/// <summary>
			/// The key is the single "$id" attribute of PCP, qualified by the "mainEntity"
			/// reference, so the returned array always holds exactly one operand.
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				IEntityDefinition xdef = this.Model.GetEntity("PCP");
				return new IOperand[] {StarfishQueryFactory.CreateAttributeOperand(xdef.GetAttribute("$id"), this.GetSimpleTableReference("mainEntity", xdef))};
			}

			/// <summary>
			/// Only "PCP" itself is listed as a concrete subtype. The same static array is returned
			/// to every caller, so it must be treated as read-only, because a change would be seen
			/// by every processor.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames = new string[] {"PCP"};

			protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}

			/// <summary>
			/// Translates PCP criteria into conditions, parameter bindings and orderings.
			/// Properties are visited in the fixed order below, and each builder appends to
			/// parameterBindings as it goes, so this order decides parameter indexes. With an empty
			/// list on entry and EQUAL_TO values on both BaseSpeed and Power, BaseSpeed's value
			/// takes index 0 and Power's a later one. CatalogData comes last among the PCP
			/// properties, and then the same lists go to the Equipment processor.
			/// </summary>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				IStructuredQueryFactory xfactory = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl.StructuredQueryFactory();
				// The cast throws InvalidCastException if a criteria object of another type is
				// passed in.
				PCPAccessor.QueryCriteria criteria = (PCPAccessor.QueryCriteria) xcriteria;

				// Overwritten by the base call at the end; the only other possible result is the
				// early false from the CatalogData block.
				bool returning = true;

				// A null criterion means the property takes no part in the query: no condition and
				// no ordering.
				if(criteria.BaseSpeed != null)
				{
					// A criterion may carry only an ordering, so the condition is built only when
					// an operator is set.
					if(criteria.BaseSpeed.Operator != null)
					{
						// AddIfNonNull drops the null returned for BETWEEN and NOT_BETWEEN, so
						// such a criterion adds no condition.
						base.AddIfNonNull(conditions, GetBaseSpeed(criteria, parameterBindings));
					}
					ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
					// The ordering step runs for every non-null criterion, with or without an
					// operator, passing its Ordering and OrderRank on the same "mainEntity"
					// column.
					base.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("BaseSpeed"), xttr), criteria.BaseSpeed.Ordering, criteria.BaseSpeed.OrderRank);
				}
				if(criteria.CasingID != null)
				{
					if(criteria.CasingID.Operator != null)
					{
						base.AddIfNonNull(conditions, GetCasingID(criteria, parameterBindings));
					}
					ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
					base.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("CasingID"), xttr), criteria.CasingID.Ordering, criteria.CasingID.OrderRank);
				}
				if(criteria.OperatingProductionRate != null)
				{
					if(criteria.OperatingProductionRate.Operator != null)
					{
						base.AddIfNonNull(conditions, GetOperatingProductionRate(criteria, parameterBindings));
					}
					ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
					base.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("OperatingProductionRate"), xttr), criteria.OperatingProductionRate.Ordering, criteria.OperatingProductionRate.OrderRank);
				}
				if(criteria.OperatingSpeed != null)
				{
					if(criteria.OperatingSpeed.Operator != null)
					{
						base.AddIfNonNull(conditions, GetOperatingSpeed(criteria, parameterBindings));
					}
					ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
					base.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("OperatingSpeed"), xttr), criteria.OperatingSpeed.Ordering, criteria.OperatingSpeed.OrderRank);
				}
				if(criteria.Diameter != null)
				{
					if(criteria.Diameter.Operator != null)
					{
						base.AddIfNonNull(conditions, GetDiameter(criteria, parameterBindings));
					}
					ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
					base.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("Diameter"), xttr), criteria.Diameter.Ordering, criteria.Diameter.OrderRank);
				}
				if(criteria.GasSeparatorEfficiency != null)
				{
					if(criteria.GasSeparatorEfficiency.Operator != null)
					{
						base.AddIfNonNull(conditions, GetGasSeparatorEfficiency(criteria, parameterBindings));
					}
					ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
					base.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("GasSeparatorEfficiency"), xttr), criteria.GasSeparatorEfficiency.Ordering, criteria.GasSeparatorEfficiency.OrderRank);
				}
				// Boolean criteria take part in the same sequence; their converted integers are
				// appended at this point in the order.
				if(criteria.HasGasSeparator != null)
				{
					if(criteria.HasGasSeparator.Operator != null)
					{
						base.AddIfNonNull(conditions, GetHasGasSeparator(criteria, parameterBindings));
					}
					ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
					base.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("HasGasSeparator"), xttr), criteria.HasGasSeparator.Ordering, criteria.HasGasSeparator.OrderRank);
				}
				if(criteria.HeadFactor != null)
				{
					if(criteria.HeadFactor.Operator != null)
					{
						base.AddIfNonNull(conditions, GetHeadFactor(criteria, parameterBindings));
					}
					ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
					base.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("HeadFactor"), xttr), criteria.HeadFactor.Ordering, criteria.HeadFactor.OrderRank);
				}
				// For the text criteria, the ordering is on the plain column, even when the
				// condition compares upper-cased values.
				if(criteria.Manufacturer != null)
				{
					if(criteria.Manufacturer.Operator != null)
					{
						base.AddIfNonNull(conditions, GetManufacturer(criteria, parameterBindings));
					}
					ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
					base.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("Manufacturer"), xttr), criteria.Manufacturer.Ordering, criteria.Manufacturer.OrderRank);
				}
				if(criteria.NominalFlowRate != null)
				{
					if(criteria.NominalFlowRate.Operator != null)
					{
						base.AddIfNonNull(conditions, GetNominalFlowRate(criteria, parameterBindings));
					}
					ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
					base.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("NominalFlowRate"), xttr), criteria.NominalFlowRate.Ordering, criteria.NominalFlowRate.OrderRank);
				}
				if(criteria.Model != null)
				{
					if(criteria.Model.Operator != null)
					{
						base.AddIfNonNull(conditions, GetModel(criteria, parameterBindings));
					}
					ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
					base.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("Model"), xttr), criteria.Model.Ordering, criteria.Model.OrderRank);
				}
				// UseViscosityCorrection is visited here, before Power, so when both carry values
				// its binding comes first.
				if(criteria.UseViscosityCorrection != null)
				{
					if(criteria.UseViscosityCorrection.Operator != null)
					{
						base.AddIfNonNull(conditions, GetUseViscosityCorrection(criteria, parameterBindings));
					}
					ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
					base.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("UseViscosityCorrection"), xttr), criteria.UseViscosityCorrection.Ordering, criteria.UseViscosityCorrection.OrderRank);
				}
				if(criteria.Power != null)
				{
					if(criteria.Power.Operator != null)
					{
						base.AddIfNonNull(conditions, GetPower(criteria, parameterBindings));
					}
					ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
					base.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("Power"), xttr), criteria.Power.Ordering, criteria.Power.OrderRank);
				}
				if(criteria.UsePower != null)
				{
					if(criteria.UsePower.Operator != null)
					{
						base.AddIfNonNull(conditions, GetUsePower(criteria, parameterBindings));
					}
					ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
					base.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("UsePower"), xttr), criteria.UsePower.Ordering, criteria.UsePower.OrderRank);
				}
				if(criteria.SpeedFactor != null)
				{
					if(criteria.SpeedFactor.Operator != null)
					{
						base.AddIfNonNull(conditions, GetSpeedFactor(criteria, parameterBindings));
					}
					ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
					base.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("SpeedFactor"), xttr), criteria.SpeedFactor.Ordering, criteria.SpeedFactor.OrderRank);
				}
				if(criteria.SlipFactor != null)
				{
					if(criteria.SlipFactor.Operator != null)
					{
						base.AddIfNonNull(conditions, GetSlipFactor(criteria, parameterBindings));
					}
					ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
					base.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("SlipFactor"), xttr), criteria.SlipFactor.Ordering, criteria.SlipFactor.OrderRank);
				}
				if(criteria.FlowrateFactor != null)
				{
					if(criteria.FlowrateFactor.Operator != null)
					{
						base.AddIfNonNull(conditions, GetFlowrateFactor(criteria, parameterBindings));
					}
					ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
					base.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("FlowrateFactor"), xttr), criteria.FlowrateFactor.Ordering, criteria.FlowrateFactor.OrderRank);
				}
				if(criteria.PowerFactor != null)
				{
					if(criteria.PowerFactor.Operator != null)
					{
						base.AddIfNonNull(conditions, GetPowerFactor(criteria, parameterBindings));
					}
					ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
					base.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("PowerFactor"), xttr), criteria.PowerFactor.Ordering, criteria.PowerFactor.OrderRank);
				}
				if(criteria.IsTopDrive != null)
				{
					if(criteria.IsTopDrive.Operator != null)
					{
						base.AddIfNonNull(conditions, GetIsTopDrive(criteria, parameterBindings));
					}
					ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
					base.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("IsTopDrive"), xttr), criteria.IsTopDrive.Ordering, criteria.IsTopDrive.OrderRank);
				}
				if(criteria.RodDiameter != null)
				{
					if(criteria.RodDiameter.Operator != null)
					{
						base.AddIfNonNull(conditions, GetRodDiameter(criteria, parameterBindings));
					}
					ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
					base.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("RodDiameter"), xttr), criteria.RodDiameter.Ordering, criteria.RodDiameter.OrderRank);
				}
				if(criteria.PowerCorrection != null)
				{
					if(criteria.PowerCorrection.Operator != null)
					{
						base.AddIfNonNull(conditions, GetPowerCorrection(criteria, parameterBindings));
					}
					ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
					base.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("PowerCorrection"), xttr), criteria.PowerCorrection.Ordering, criteria.PowerCorrection.OrderRank);
				}
				if(criteria.CoefficientA != null)
				{
					if(criteria.CoefficientA.Operator != null)
					{
						base.AddIfNonNull(conditions, GetCoefficientA(criteria, parameterBindings));
					}
					ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
					base.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("CoefficientA"), xttr), criteria.CoefficientA.Ordering, criteria.CoefficientA.OrderRank);
				}
				if(criteria.CoefficientB != null)
				{
					if(criteria.CoefficientB.Operator != null)
					{
						base.AddIfNonNull(conditions, GetCoefficientB(criteria, parameterBindings));
					}
					ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
					base.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("CoefficientB"), xttr), criteria.CoefficientB.Ordering, criteria.CoefficientB.OrderRank);
				}
				if(criteria.RecombineGas != null)
				{
					if(criteria.RecombineGas.Operator != null)
					{
						base.AddIfNonNull(conditions, GetRecombineGas(criteria, parameterBindings));
					}
					ISimpleTableReference xttr = this.GetSimpleTableReference("mainEntity", this.Model.GetEntity("PCP"));
					base.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xttr.QueryEntity.GetAttribute("RecombineGas"), xttr), criteria.RecombineGas.Ordering, criteria.RecombineGas.OrderRank);
				}
				// CatalogData differs from the other criteria. Its builder runs even without an
				// operator, and a null result ends the whole translation with false before the
				// base processor is called. Conditions and bindings already added for earlier
				// properties stay in the lists.
				if(criteria.CatalogData != null)
				{
					IConditional xrel = GetCatalogData(criteria, parameterBindings);
					if(xrel != null)
					{
						base.AddIfNonNull(conditions, xrel);
					}
					else
					{
						return false;
					}
					// Ordering by the catalog reference is not supported here. Any Ordering other
					// than None throws NotImplementedException, and by then the catalog condition
					// is already in conditions.
					if(criteria.CatalogData.Ordering != Ordering.None)
					{
						throw new NotImplementedException();
					}
				}

				// The base processor gets the same lists, already holding the PCP entries, and its
				// result becomes the return value.
				returning = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
				// After the base call, the "mainEntity" entry in TableReferences is replaced by a
				// newly created simple table reference for PCP under the same alias.
				base.TableReferences["mainEntity"] = AbstractQueryProcessor.StarfishQueryFactory.CreateSimpleTableReference(this.Model.GetEntity("PCP"), "mainEntity");
				IEntityDefinition xdef = this.Model.GetEntity("PCP");
				ISimpleTableReference xtbl = this.GetSimpleTableReference("mainEntity", xdef);
				return returning;
			}
		}
	}
}
