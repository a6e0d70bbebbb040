/*
 * Maps the CompletionTestPoint entity onto the Seabed data store. The accessor creates, looks up
 * and deletes impl objects, and its nested QueryProcessor turns query criteria into conditions,
 * parameter bindings and orderings over the CompletionTestPoint table. Instances come only from
 * the static Create method. Each instance hooks its own ImplRemoving event, so a removal first
 * asks the facade accessor and is cancelled if that refuses. New impls are built as
 * CompletionTestPointSeabedImpl over the accessor's cache and data source, and the root-part
 * overload also registers them in the impl cache. Query translation appends conditions and values
 * in a fixed property order, and each parameter operand takes its index from the binding list's
 * current count, which keeps every operand paired with its value.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;
	using System.ServiceModel;

	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

	/// <summary>
	/// &lt;b&gt;CompletionTestPointSeabedImplAccessor&lt;/b&gt; is the implementation accessor for IImplCompletionTestPoint mapped to the Seabed data store.
	/// </summary>
	[System.ComponentModel.Description("<b>CompletionTestPointSeabedImplAccessor</b> is the implementation accessor for IImplCompletionTestPoint mapped to the Seabed data store.")]
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	public class CompletionTestPointSeabedImplAccessor
			:
				ImplAccessor<Velroren.Production.Engineering.Model.StandardDomain.IImplCompletionTestPoint>,
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<Velroren.Production.Engineering.Model.StandardDomain.IImplModelItem>
	{
        // A removal that a subscriber of ImplRemoving refuses is vetoed.
        internal bool CanDelete(IImplCompletionTestPoint impl)
        {
            // Delegates to the base OnImplRemoving, just as InvokeImplRemoving does. The handler
            // that the constructor adds to ImplRemoving is this accessor's own part in that
            // answer, and it refuses only when a facade exists and its accessor declines the
            // deletion.
            return OnImplRemoving(impl);
        }

		/// <summary>
		/// Hides the constructor to prevent direct instantiation of a concrete accessor.
		/// </summary>
		private CompletionTestPointSeabedImplAccessor(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource dataSource,
			Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host,
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectAssociationService<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject>
				associationService)
			:
				base(
					(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IStructuredDataSource)dataSource,
					host,
					associationService)
		{
			// Every instance goes through this private constructor, and within this class only
			// Create calls it, so each accessor gets the veto check. Without this subscription a
			// removal would never consult the facade accessor's OnFacadeDeleting. The handler is
			// never unsubscribed in this class, so it stays attached for the accessor's whole
			// lifetime.
			this.ImplRemoving += HandleImplRemoving;
		}

		/// <summary>
		/// Static, so all accessor instances share one StringDataModelType built from the entity
		/// name "CompletionTestPoint". The DataModelType override below returns this same object on
		/// every call instead of creating a new one.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType ms_DataModelType
			= new Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType("CompletionTestPoint");

		/// <summary>
		/// Provides the stream data model used to ensure type stability of DictionaryCache data.
		/// </summary>
		protected override Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType DataModelType
		{
			get
			{
				return ms_DataModelType;
			}
		}

		/// <summary>
		/// Exposes the protected base OnImplRemoving to other types in the assembly. For the same
		/// impl it returns the same value as CanDelete, because both make the identical base call.
		/// </summary>
		internal bool InvokeImplRemoving(
			Velroren.Production.Engineering.Model.StandardDomain.IImplCompletionTestPoint impl)
		{
			return base.OnImplRemoving(impl);
		}

		/// <summary>
		/// This is the only way to build an accessor, because the constructor is private. The
		/// OdtDataSource is cast to IStructuredDataSource in the constructor's base call, so a data
		/// source that doesn't implement that interface fails with InvalidCastException during
		/// construction. A null data source passes the cast as null.
		/// </summary>
		internal static Velroren.Production.Engineering.Model.StandardDomain.CompletionTestPointSeabedImplAccessor
		Create(
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource
				dataSource,
			Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost
				host,
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectAssociationService<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject>
				associationService)
		{
			return
				new CompletionTestPointSeabedImplAccessor(
					dataSource,
					host,
					associationService);
		}

		/// <summary>
		/// Explicit interface member that lets this accessor serve callers working with
		/// IImplModelItem. Inside an explicit implementation, the unqualified GetImpl resolves to
		/// the class's own inherited member, not back to this method, so there is no recursion. The
		/// typed IImplCompletionTestPoint result is returned through its IImplModelItem view.
		/// </summary>
		Velroren.Production.Engineering.Model.StandardDomain.IImplModelItem
		Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<Velroren.Production.Engineering.Model.StandardDomain.IImplModelItem>.GetImpl(
			Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId
				durableId)
		{
			return GetImpl(durableId);
		}

		/// <summary>
		/// Forwards to the inherited HasImpl with the same durable id, so the answer is identical
		/// whichever interface the caller holds.
		/// </summary>
		bool
		Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<Velroren.Production.Engineering.Model.StandardDomain.IImplModelItem>.HasImpl(
			Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId
				durableId)
		{
			return HasImpl(durableId);
		}

		/// <summary>
		/// Forwards to the protected MakeNewImpl(rootPart) override near the end of the class.
		/// Impls created through the IImplModelItem view are therefore registered in the impl cache
		/// and passed to the host admin, exactly like those created directly.
		/// </summary>
		Velroren.Production.Engineering.Model.StandardDomain.IImplModelItem
		Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<Velroren.Production.Engineering.Model.StandardDomain.IImplModelItem>.MakeNewImpl(
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx
				rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		/// <summary>
		/// Resolves a property name to where its value is stored. Every property listed here lives
		/// on the root part, which a null partName signals, and maps to exactly one attribute.
		/// Matching is ordinal and case-sensitive because it uses string ==. For example,
		/// "StaticResPressure" yields a null partName, attributeNames { "StaticResPressure" } and
		/// true. A name not listed here is handed to the base implementation, which sets both out
		/// values and decides the result.
		/// </summary>
		protected override bool
		GetPartAndAttributeForProperty(
			string
				propertyName,
			out string
				partName,
			out System.Collections.Generic.IList<string>
				attributeNames)
		{
			// In the first five checks the property name and attribute name are the same string.
			// These are the stored names, such as BhFlowingPressure, not the query-criteria names,
			// such as BottomHoleFlowingPressure, that QueryProcessor reads.
			if ("OilFlowRate" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "OilFlowRate" };
				return true;
			}
			if ("GasFlowRate" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "GasFlowRate" };
				return true;
			}
			if ("StaticResPressure" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "StaticResPressure" };
				return true;
			}
			if ("BhFlowingPressure" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "BhFlowingPressure" };
				return true;
			}
			if ("KeyElementKeyId" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "KeyElementKeyId" };
				return true;
			}
			// For this entry and the next three, the property name and the returned attribute name
			// differ. Callers must use the attribute from attributeNames, not the property name,
			// when reading storage.
			if ("UnreadableProperty938" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "UnreadableAttribute50336" };
				return true;
			}
			if ("UnreadableProperty25802" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "UnreadableAttribute64642" };
				return true;
			}
			if ("UnreadableProperty37841" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "UnreadableAttribute47889" };
				return true;
			}
			if ("UnreadableProperty62186" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "UnreadableAttribute19869" };
				return true;
			}
			// This last entry maps the name to an attribute spelled the same way, like the first
			// five.
			if ("UnreadableProperty60588" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "UnreadableProperty60588" };
				return true;
			}
			// Falling back to the base keeps inherited properties resolvable. C# requires both out
			// parameters to be assigned on every path, and this call assigns them for any
			// unmatched name.
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}

		/// <summary>
		/// Reports the extra part conditions needed to read a named part. For CompletionTestPoint
		/// the result is always an empty array, whatever partName is given. Nothing is added to
		/// conditions, joins, parameterBindings or otherAttributes, so reads involve only the
		/// entity's own table.
		/// </summary>
		protected override string[]
		GetPartConditionsAndParameters(
			string
				partName,
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel
				metaModel,
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory
				queryFactory,
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplAccessor<Velroren.Production.Engineering.Model.StandardDomain.IImplCompletionTestPoint>.GetSimpleTableReference
				getSimpleTableReference,
			System.Collections.Generic.IDictionary<string, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference>
				tableReferences,
			System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand>
				parameterBindings,
			System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional>
				conditions,
			System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IJoinedTableReference>
				joins,
			System.Collections.Generic.IList<string>
				otherAttributes)
		{
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition
				entity_CompletionTestPoint
				= metaModel.GetEntity("CompletionTestPoint");
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference
				_nonPropertyTable_CompletionTestPoint
				= getSimpleTableReference("CompletionTestPoint", entity_CompletionTestPoint);

			// An empty array rather than null, so callers can iterate the result without a null
			// check.
			return new string[0];
		}

		/// <summary>
		/// Runs for each ImplRemoving raised on this accessor. It converts the impl to its
		/// CompletionTestPoint facade, fetches the facade accessor for the same impl, and cancels
		/// the removal only when a facade exists and OnFacadeDeleting returns false. With a null
		/// facade the removal proceeds and the event args are left untouched.
		/// </summary>
		private void
		HandleImplRemoving(
			object
				sender,
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplDeletingEventArgs<Velroren.Production.Engineering.Model.StandardDomain.IImplCompletionTestPoint>
				e)
		{
			// e.Impl is cast to IDomainObjectImpl for the host admin calls. An impl that doesn't
			// implement that interface throws InvalidCastException here, before any veto is
			// decided.
			Velroren.Production.Engineering.Model.StandardDomain.CompletionTestPoint
				facade
				= this.Host.Admin.ToFacade<Velroren.Production.Engineering.Model.StandardDomain.CompletionTestPoint>(
					(Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl)e.Impl);
			// The cast goes through object first, so the returned accessor can be converted to the
			// concrete generic Accessor type even when the compiler sees no relation between the
			// two types. At run time the cast still throws if the host returns an accessor of
			// another type.
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<Velroren.Production.Engineering.Model.StandardDomain.CompletionTestPoint, Velroren.Production.Engineering.Model.StandardDomain.IImplCompletionTestPoint>
				facadeAccessor
				=
					(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<Velroren.Production.Engineering.Model.StandardDomain.CompletionTestPoint, Velroren.Production.Engineering.Model.StandardDomain.IImplCompletionTestPoint>)
					(object)this.Host.Admin.GetFacadeAccessor(
						(Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl)e.Impl);
			// Casting to object makes this a reference comparison with null, which bypasses any ==
			// operator the facade type might define. Because && short-circuits, OnFacadeDeleting
			// is called only when a facade exists.
			if ((object)facade != null && !facadeAccessor.OnFacadeDeleting(facade))
			{
				// Only this path changes e. An accepted removal leaves the args as they arrived.
				e.SetCancelled();
			}
		}

		/// <summary>
		/// Translates CompletionTestPointAccessor.QueryCriteria into conditions, parameter bindings
		/// and orderings over the CompletionTestPoint table. It then hands the same lists to the
		/// ModelItem query processor it extends, so inherited criteria are added after its own.
		/// Each per-property Get method builds one conditional or returns null. When the predicate
		/// takes a value, the method appends exactly one binding.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		internal class QueryProcessor
				:
					Velroren.Production.Engineering.Model.StandardDomain.ModelItemSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// Passes the metamodel straight to the base. The Model property and
			/// GetSimpleTableReference used throughout this class are inherited from there.
			/// </summary>
			public QueryProcessor(
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel)
				:
					base(
						metaModel)
			{
			}

			/// <summary>
			/// Provides the name of the root-level entity defined in the underlying enterprise model.
			/// </summary>
			protected override string RootEntityTypeName
			{
				get
				{
					// Same entity name that every Model.GetEntity and GetSimpleTableReference call
					// in this class uses, and the only entry in ms_ConcreteSubtypeNames.
					return "CompletionTestPoint";
				}
			}

			/// <summary>
			/// Provides a predicate that performs range-based filtering on the BottomHoleFlowingPressure property.
			/// </summary>
			/// <param name="criteria">
			/// Provides the query criteria that provides the filter for the predicate.
			/// </param>
			/// <param name="parameterBindings">
			/// Provides a list of parameters that the predicate expression depends on.
			/// </param>
			/// <returns>
			/// An IConditional comprising the predicate that implements the desired filtering.
			/// </returns>
			protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional
			GetBottomHoleFlowingPressure(
				Velroren.Production.Engineering.Model.StandardDomain.CompletionTestPointAccessor.QueryCriteria
					criteria,
				System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand>
					parameterBindings
				)
			{
				// Stays null for BETWEEN and NOT_BETWEEN, because neither branch below handles
				// those operators. In that case the method returns null and adds no binding.
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional
					conditional_retVal = null;

				// The criteria name BottomHoleFlowingPressure maps to the stored attribute
				// BhFlowingPressure, which is looked up through this table reference's
				// QueryEntity.
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference
					_nonPropertyTable_CompletionTestPoint
					= this.GetSimpleTableReference("CompletionTestPoint", this.Model.GetEntity("CompletionTestPoint"));

				// Null tests take no value. The predicate is built from the attribute and the
				// operator alone, and parameterBindings is left unchanged.
				if (
					criteria.BottomHoleFlowingPressure.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL
					||
					criteria.BottomHoleFlowingPressure.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL
					)
				{
					conditional_retVal
						=
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
									_nonPropertyTable_CompletionTestPoint.QueryEntity.GetAttribute("BhFlowingPressure"),
									_nonPropertyTable_CompletionTestPoint),
								criteria.BottomHoleFlowingPressure.Operator);
					return conditional_retVal;
				}
				// Every remaining operator except the two range forms becomes a binary comparison
				// against one DOUBLE parameter, including equality, ordering comparisons and IN.
				if (
					criteria.BottomHoleFlowingPressure.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN
					&&
					criteria.BottomHoleFlowingPressure.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN
					)
				{
					// The parameter index is read from parameterBindings.Count before the matching
					// value is added below, so the index and the value's position agree. With two
					// bindings already present, the operand gets index 2 and the value lands at
					// position 2. Adding the value first would make the operand point one slot
					// past its value.
					conditional_retVal
						=
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
									_nonPropertyTable_CompletionTestPoint.QueryEntity.GetAttribute("BhFlowingPressure"),
									_nonPropertyTable_CompletionTestPoint),
								criteria.BottomHoleFlowingPressure.Operator,
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
									parameterBindings.Count,
									Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE,
									"_nonPropertyTable_CompletionTestPoint"));

					// A value set, as used with IN, is cast to double[] and bound as one array
					// value. A set of any other runtime type throws InvalidCastException here.
					// Without a set, the single value is bound instead.
					if (criteria.BottomHoleFlowingPressure.SetConstraintValues != null)
					{
						parameterBindings.Add(
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
									(double[])criteria.BottomHoleFlowingPressure.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
									criteria.BottomHoleFlowingPressure.SingletonConstraintValue)));
					}
					return conditional_retVal;
				}

				return conditional_retVal;
			}

			/// <summary>
			/// One shared static array, naming CompletionTestPoint as the only concrete type this
			/// processor reports.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames =
				{
					"CompletionTestPoint"
				};

			protected override string[]
			GetConcreteSubtypeNames()
			{
				// Returns the static array itself, not a copy, so every caller receives the same
				// instance.
				return ms_ConcreteSubtypeNames;
			}

			/// <summary>
			/// Provides a predicate that performs range-based filtering on the FluidLink property.
			/// </summary>
			/// <param name="criteria">
			/// Provides the query criteria that provides the filter for the predicate.
			/// </param>
			/// <param name="parameterBindings">
			/// Provides a list of parameters that the predicate expression depends on.
			/// </param>
			/// <returns>
			/// An IConditional comprising the predicate that implements the desired filtering.
			/// </returns>
			protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional
			GetFluidLink(
				Velroren.Production.Engineering.Model.StandardDomain.CompletionTestPointAccessor.QueryCriteria
					criteria,
				System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand>
					parameterBindings
				)
			{
				// FluidLink refers to another entity. Its equality and set filters compare the
				// stored integer FluidLink attribute with the KeyElementKeyId read from the
				// referenced FluidLink, not with a value supplied directly. Unlike the scalar
				// filters, the attributes are looked up on the entity definition, not on the table
				// reference's QueryEntity.
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition
					entity_CompletionTestPoint
					= this.Model.GetEntity("CompletionTestPoint");

				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference
					_nonPropertyTable_CompletionTestPoint
					= this.GetSimpleTableReference("CompletionTestPoint", entity_CompletionTestPoint);

				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel
					temp_Model
					= this.Model;
				// A missing link matches when either ResId or FluidLink is null, with the two
				// tests combined by OR. Neither predicate takes a parameter, so no binding is
				// added.
				if (criteria.FluidLink.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL)
				{
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional
						xorfiltercond47
						=
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryConditional(
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
									Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
										entity_CompletionTestPoint.GetAttribute(
											"ResId"),
										_nonPropertyTable_CompletionTestPoint),
									Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL),
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.LogicalOperator.OR,
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
									Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
										entity_CompletionTestPoint.GetAttribute(
											"FluidLink"),
										_nonPropertyTable_CompletionTestPoint),
									Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL))
						;
					return xorfiltercond47;
				}
				// The converse requires both columns to be set, combined by AND, so IS_NULL and
				// IS_NOT_NULL are exact complements. A row with FluidLink set but ResId null
				// matches IS_NULL and not IS_NOT_NULL.
				if (criteria.FluidLink.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL)
				{
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional
						xorfiltercond48
						=
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryConditional(
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
									Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
										entity_CompletionTestPoint.GetAttribute(
											"ResId"),
										_nonPropertyTable_CompletionTestPoint),
									Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL),
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.LogicalOperator.AND,
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
									Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
										entity_CompletionTestPoint.GetAttribute(
											"FluidLink"),
										_nonPropertyTable_CompletionTestPoint),
									Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL))
						;
					return xorfiltercond48;
				}

				// Equality binds the key of the referenced link. ToImpl turns the FluidLink facade
				// into its FluidLinkSeabedImpl, the root part is read with
				// EntityCreateOption.Read, and GetInt("KeyElementKeyId") yields the integer
				// compared against the INTEGER parameter.
				if (criteria.FluidLink.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO)
				{
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional
						xorfiltercond49
						=
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
									entity_CompletionTestPoint.GetAttribute(
										"FluidLink"),
									_nonPropertyTable_CompletionTestPoint),
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO,
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
									parameterBindings.Count,
									Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER,
									"_nonPropertyTable_CompletionTestPoint",
									0));
					// The value is added after the operand captured parameterBindings.Count, which
					// keeps the operand's index equal to this value's position in the list.
					parameterBindings.Add(
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
								this.ToImpl<Velroren.Production.Engineering.Model.StandardDomain.FluidLinkSeabedImpl>(
									criteria.FluidLink.SingletonConstraintValue)
									.GetRootPart(
										Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.Read)
									.GetInt(
										"KeyElementKeyId"))));
					return xorfiltercond49;
				}
				else if (criteria.FluidLink.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_EQUAL_TO)
				{
					// Same as the equality branch apart from the operator. The key is resolved the
					// same way from SingletonConstraintValue.
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional
						xorfiltercond50
						=
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
									entity_CompletionTestPoint.GetAttribute(
										"FluidLink"),
									_nonPropertyTable_CompletionTestPoint),
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_EQUAL_TO,
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
									parameterBindings.Count,
									Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER,
									"_nonPropertyTable_CompletionTestPoint",
									0));
					parameterBindings.Add(
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
								this.ToImpl<Velroren.Production.Engineering.Model.StandardDomain.FluidLinkSeabedImpl>(
									criteria.FluidLink.SingletonConstraintValue)
									.GetRootPart(
										Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.Read)
									.GetInt(
										"KeyElementKeyId"))));
					return xorfiltercond50;
				}
				else if (criteria.FluidLink.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IN)
				{
					// IN is bound as a single INTEGER parameter. Depending on whether
					// SetConstraintValues is present, that parameter holds either an array of keys
					// or one key.
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional
						setpredicatecond51
						=
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
									entity_CompletionTestPoint.GetAttribute(
										"FluidLink"),
									_nonPropertyTable_CompletionTestPoint),
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IN,
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
									parameterBindings.Count,
									Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER,
									"_nonPropertyTable_CompletionTestPoint",
									0));

					if (criteria.FluidLink.SetConstraintValues != null)
					{
						// One slot per referenced link, each filled with that link's
						// KeyElementKeyId in list order: three links with keys 7, 12 and 30 give {
						// 7, 12, 30 }. SetConstraintValues is cast to IList<FluidLink> for
						// indexing, so it must hold FluidLink facades. An empty set produces an
						// empty array, which is still bound.
						int[]
						id_vectors52
							=
						new int[criteria.FluidLink.SetConstraintValues.Count];
						for (
							int vector_index_variable_cb = 0;
							vector_index_variable_cb < criteria.FluidLink.SetConstraintValues.Count;
							vector_index_variable_cb++)
						{
						id_vectors52[vector_index_variable_cb] =
						this.ToImpl<Velroren.Production.Engineering.Model.StandardDomain.FluidLinkSeabedImpl>(
							((System.Collections.Generic.IList<Velroren.Production.Engineering.Model.StandardDomain.FluidLink>)
							criteria.FluidLink.SetConstraintValues)[vector_index_variable_cb])
						.GetRootPart(
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.Read)
						.GetInt(
							"KeyElementKeyId");
						}
						// The whole array goes in as one binding, so the IN operand occupies
						// exactly one parameter index however many keys it carries.
						parameterBindings.Add(
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
									id_vectors52)));
					}
					else
					{
						// With no set given, the single referenced link supplies one key, which is
						// bound as a scalar rather than a one-element array.
						parameterBindings.Add(
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
									this.ToImpl<Velroren.Production.Engineering.Model.StandardDomain.FluidLinkSeabedImpl>(
										criteria.FluidLink.SingletonConstraintValue)
										.GetRootPart(
											Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.Read)
										.GetInt(
											"KeyElementKeyId"))));
					}
					return setpredicatecond51;
				}
				else if (criteria.FluidLink.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_IN)
				{
					// NOT_IN mirrors the IN branch step for step and differs only in the operator
					// passed to CreateBinaryPredicate.
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional
						setpredicatecond53
						=
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
									entity_CompletionTestPoint.GetAttribute(
										"FluidLink"),
									_nonPropertyTable_CompletionTestPoint),
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_IN,
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
									parameterBindings.Count,
									Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER,
									"_nonPropertyTable_CompletionTestPoint",
									0));

					if (criteria.FluidLink.SetConstraintValues != null)
					{
						int[]
						id_vectors54
							=
						new int[criteria.FluidLink.SetConstraintValues.Count];
						for (
							int vector_index_variable_cb = 0;
							vector_index_variable_cb < criteria.FluidLink.SetConstraintValues.Count;
							vector_index_variable_cb++)
						{
						id_vectors54[vector_index_variable_cb] =
						this.ToImpl<Velroren.Production.Engineering.Model.StandardDomain.FluidLinkSeabedImpl>(
							((System.Collections.Generic.IList<Velroren.Production.Engineering.Model.StandardDomain.FluidLink>)
							criteria.FluidLink.SetConstraintValues)[vector_index_variable_cb])
						.GetRootPart(
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.Read)
						.GetInt(
							"KeyElementKeyId");
						}
						parameterBindings.Add(
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
									id_vectors54)));
					}
					else
					{
						parameterBindings.Add(
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
									this.ToImpl<Velroren.Production.Engineering.Model.StandardDomain.FluidLinkSeabedImpl>(
										criteria.FluidLink.SingletonConstraintValue)
										.GetRootPart(
											Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.Read)
										.GetInt(
											"KeyElementKeyId"))));
					}
					return setpredicatecond53;
				}

				// Any other operator reaches this line with no binding added, including BETWEEN
				// and a null Operator, because every equality test above is false for null.
				// MakeQueryFromCriteria treats this null as an impossible query and returns false.
				return null;
			}

			/// <summary>
			/// Provides a predicate that performs range-based filtering on the GasFlowRate property.
			/// </summary>
			/// <param name="criteria">
			/// Provides the query criteria that provides the filter for the predicate.
			/// </param>
			/// <param name="parameterBindings">
			/// Provides a list of parameters that the predicate expression depends on.
			/// </param>
			/// <returns>
			/// An IConditional comprising the predicate that implements the desired filtering.
			/// </returns>
			protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional
			GetGasFlowRate(
				Velroren.Production.Engineering.Model.StandardDomain.CompletionTestPointAccessor.QueryCriteria
					criteria,
				System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand>
					parameterBindings
				)
			{
				// Same flow as GetBottomHoleFlowingPressure, applied to the GasFlowRate attribute.
				// Null tests bind nothing, BETWEEN and NOT_BETWEEN return null, and every other
				// operator binds one DOUBLE value or a double[] set.
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional
					conditional_retVal = null;

				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference
					_nonPropertyTable_CompletionTestPoint
					= this.GetSimpleTableReference("CompletionTestPoint", this.Model.GetEntity("CompletionTestPoint"));

				if (
					criteria.GasFlowRate.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL
					||
					criteria.GasFlowRate.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL
					)
				{
					conditional_retVal
						=
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
									_nonPropertyTable_CompletionTestPoint.QueryEntity.GetAttribute("GasFlowRate"),
									_nonPropertyTable_CompletionTestPoint),
								criteria.GasFlowRate.Operator);
					return conditional_retVal;
				}
				if (
					criteria.GasFlowRate.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN
					&&
					criteria.GasFlowRate.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN
					)
				{
					// As in the other scalar filters, the index comes from parameterBindings.Count
					// before the Add below, so the operand and its value share a position.
					conditional_retVal
						=
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
									_nonPropertyTable_CompletionTestPoint.QueryEntity.GetAttribute("GasFlowRate"),
									_nonPropertyTable_CompletionTestPoint),
								criteria.GasFlowRate.Operator,
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
									parameterBindings.Count,
									Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE,
									"_nonPropertyTable_CompletionTestPoint"));

					if (criteria.GasFlowRate.SetConstraintValues != null)
					{
						parameterBindings.Add(
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
									(double[])criteria.GasFlowRate.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
									criteria.GasFlowRate.SingletonConstraintValue)));
					}
					return conditional_retVal;
				}

				return conditional_retVal;
			}

			/// <summary>
			/// Provides a predicate that performs range-based filtering on the LiquidFlowRate property.
			/// </summary>
			/// <param name="criteria">
			/// Provides the query criteria that provides the filter for the predicate.
			/// </param>
			/// <param name="parameterBindings">
			/// Provides a list of parameters that the predicate expression depends on.
			/// </param>
			/// <returns>
			/// An IConditional comprising the predicate that implements the desired filtering.
			/// </returns>
			protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional
			GetLiquidFlowRate(
				Velroren.Production.Engineering.Model.StandardDomain.CompletionTestPointAccessor.QueryCriteria
					criteria,
				System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand>
					parameterBindings
				)
			{
				// Criteria named LiquidFlowRate are evaluated against the stored OilFlowRate
				// attribute. The mapping shown has no other flow column for it, and
				// GetPartAndAttributeForProperty lists OilFlowRate under its own name.
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional
					conditional_retVal = null;

				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference
					_nonPropertyTable_CompletionTestPoint
					= this.GetSimpleTableReference("CompletionTestPoint", this.Model.GetEntity("CompletionTestPoint"));

				if (
					criteria.LiquidFlowRate.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL
					||
					criteria.LiquidFlowRate.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL
					)
				{
					// OilFlowRate is used here, in the comparison branch and in the ordering that
					// MakeQueryFromCriteria adds, so filtering and sorting on LiquidFlowRate use
					// the same column.
					conditional_retVal
						=
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
									_nonPropertyTable_CompletionTestPoint.QueryEntity.GetAttribute("OilFlowRate"),
									_nonPropertyTable_CompletionTestPoint),
								criteria.LiquidFlowRate.Operator);
					return conditional_retVal;
				}
				if (
					criteria.LiquidFlowRate.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN
					&&
					criteria.LiquidFlowRate.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN
					)
				{
					conditional_retVal
						=
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
									_nonPropertyTable_CompletionTestPoint.QueryEntity.GetAttribute("OilFlowRate"),
									_nonPropertyTable_CompletionTestPoint),
								criteria.LiquidFlowRate.Operator,
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
									parameterBindings.Count,
									Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE,
									"_nonPropertyTable_CompletionTestPoint"));

					if (criteria.LiquidFlowRate.SetConstraintValues != null)
					{
						parameterBindings.Add(
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
									(double[])criteria.LiquidFlowRate.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
									criteria.LiquidFlowRate.SingletonConstraintValue)));
					}
					return conditional_retVal;
				}

				return conditional_retVal;
			}

			/// <summary>
			/// Provides a predicate that performs range-based filtering on the StaticReservoirPressure property.
			/// </summary>
			/// <param name="criteria">
			/// Provides the query criteria that provides the filter for the predicate.
			/// </param>
			/// <param name="parameterBindings">
			/// Provides a list of parameters that the predicate expression depends on.
			/// </param>
			/// <returns>
			/// An IConditional comprising the predicate that implements the desired filtering.
			/// </returns>
			protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional
			GetStaticReservoirPressure(
				Velroren.Production.Engineering.Model.StandardDomain.CompletionTestPointAccessor.QueryCriteria
					criteria,
				System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand>
					parameterBindings
				)
			{
				// The criteria name StaticReservoirPressure maps to the stored attribute
				// StaticResPressure. Otherwise the flow matches the other double filters,
				// including the null result for the two range operators.
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional
					conditional_retVal = null;

				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference
					_nonPropertyTable_CompletionTestPoint
					= this.GetSimpleTableReference("CompletionTestPoint", this.Model.GetEntity("CompletionTestPoint"));

				if (
					criteria.StaticReservoirPressure.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL
					||
					criteria.StaticReservoirPressure.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL
					)
				{
					conditional_retVal
						=
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
									_nonPropertyTable_CompletionTestPoint.QueryEntity.GetAttribute("StaticResPressure"),
									_nonPropertyTable_CompletionTestPoint),
								criteria.StaticReservoirPressure.Operator);
					return conditional_retVal;
				}
				if (
					criteria.StaticReservoirPressure.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN
					&&
					criteria.StaticReservoirPressure.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN
					)
				{
					conditional_retVal
						=
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
									_nonPropertyTable_CompletionTestPoint.QueryEntity.GetAttribute("StaticResPressure"),
									_nonPropertyTable_CompletionTestPoint),
								criteria.StaticReservoirPressure.Operator,
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
									parameterBindings.Count,
									Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE,
									"_nonPropertyTable_CompletionTestPoint"));

					// For a set operator such as IN, the values become one double[] binding. For
					// equality or a comparison, the single value is bound as it is.
					if (criteria.StaticReservoirPressure.SetConstraintValues != null)
					{
						parameterBindings.Add(
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
									(double[])criteria.StaticReservoirPressure.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
									criteria.StaticReservoirPressure.SingletonConstraintValue)));
					}
					return conditional_retVal;
				}

				return conditional_retVal;
			}

			/// <summary>
			/// Provides an array of operands that correspond with the primary key attributes defined for CompletionTestPoint.
			/// </summary>
			/// <returns>
			/// An array of IOperand containing the primary key types for CompletionTestPoint.
			/// </returns>
			public override Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[]
			GetPrimaryKeyAttributes()
			{
				// The primary key is the single attribute KeyElementKeyId on the
				// CompletionTestPoint table, so the returned array always has length one.
				// FluidLink filters read an attribute of the same name from the referenced
				// FluidLink, not from this table.
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition
					entity_CompletionTestPoint
					= this.Model.GetEntity("CompletionTestPoint")
					;
				return
					new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[]
						{
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
								entity_CompletionTestPoint.GetAttribute("KeyElementKeyId"),
								this.GetSimpleTableReference("CompletionTestPoint", entity_CompletionTestPoint))
						};
			}

			/// <summary>
			/// Translates the query criteria hanlded by this impl accessor into the metamodel form needed to execute
			/// a query on the enterprise model backing the impl classes.
			/// </summary>
			/// <param name="xcriteria">
			/// Provides the query criteria to be used as the basis for the translation.
			/// </param>
			/// <param name="conditions">
			/// Provides storage for conditions derived from the criteria, if any.
			/// </param>
			/// <param name="parameterBindings">
			/// Provides storage for the criteria parameters, if any.
			/// </param>
			public override bool
			MakeQueryFromCriteria(
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryCriteria
					xcriteria,
				System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional>
					conditions,
				System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand>
					parameterBindings
				)
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory
					queryFactory
					=
						new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl.StructuredQueryFactory();

				// The cast requires a CompletionTestPointAccessor.QueryCriteria. Any other
				// AbstractQueryCriteria throws InvalidCastException before anything is added to
				// conditions or parameterBindings.
				Velroren.Production.Engineering.Model.StandardDomain.CompletionTestPointAccessor.QueryCriteria
					criteria
					=
				(Velroren.Production.Engineering.Model.StandardDomain.CompletionTestPointAccessor.QueryCriteria)xcriteria;

				bool
				queryPossible
					=
						true;
				// Properties are handled in a fixed order: LiquidFlowRate, GasFlowRate,
				// StaticReservoirPressure, BottomHoleFlowingPressure, then FluidLink, then the
				// base criteria. Because parameter indices come from parameterBindings.Count, this
				// order decides which index each value gets, and reordering the blocks renumbers
				// every later parameter.
				if (criteria.LiquidFlowRate != null)
				{
					// A criterion with a null Operator still contributes its ordering, so a caller
					// can sort by a property without filtering on it.
					if (criteria.LiquidFlowRate.Operator != null)
					{
						this.AddIfNonNull(
							conditions,
							GetLiquidFlowRate(criteria, parameterBindings));
					}
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference
						_nonPropertyTable_CompletionTestPoint
						= this.GetSimpleTableReference("CompletionTestPoint", this.Model.GetEntity("CompletionTestPoint"));
					// The criterion's Ordering and OrderRank are passed with the OilFlowRate
					// column to AddOrderingIfNotNone, matching the column that the LiquidFlowRate
					// filter uses.
					this.AddOrderingIfNotNone(
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
							_nonPropertyTable_CompletionTestPoint.QueryEntity.GetAttribute("OilFlowRate"),
							_nonPropertyTable_CompletionTestPoint),
						criteria.LiquidFlowRate.Ordering,
						criteria.LiquidFlowRate.OrderRank);
				}

				if (criteria.GasFlowRate != null)
				{
					if (criteria.GasFlowRate.Operator != null)
					{
						this.AddIfNonNull(
							conditions,
							GetGasFlowRate(criteria, parameterBindings));
					}
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference
						_nonPropertyTable_CompletionTestPoint
						= this.GetSimpleTableReference("CompletionTestPoint", this.Model.GetEntity("CompletionTestPoint"));
					// Sorting uses the same GasFlowRate column as the filter built just above.
					this.AddOrderingIfNotNone(
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
							_nonPropertyTable_CompletionTestPoint.QueryEntity.GetAttribute("GasFlowRate"),
							_nonPropertyTable_CompletionTestPoint),
						criteria.GasFlowRate.Ordering,
						criteria.GasFlowRate.OrderRank);
				}

				if (criteria.StaticReservoirPressure != null)
				{
					if (criteria.StaticReservoirPressure.Operator != null)
					{
						this.AddIfNonNull(
							conditions,
							GetStaticReservoirPressure(criteria, parameterBindings));
					}
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference
						_nonPropertyTable_CompletionTestPoint
						= this.GetSimpleTableReference("CompletionTestPoint", this.Model.GetEntity("CompletionTestPoint"));
					// Sorting uses the StaticResPressure column, the stored name behind the
					// StaticReservoirPressure criterion.
					this.AddOrderingIfNotNone(
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
							_nonPropertyTable_CompletionTestPoint.QueryEntity.GetAttribute("StaticResPressure"),
							_nonPropertyTable_CompletionTestPoint),
						criteria.StaticReservoirPressure.Ordering,
						criteria.StaticReservoirPressure.OrderRank);
				}

				if (criteria.BottomHoleFlowingPressure != null)
				{
					if (criteria.BottomHoleFlowingPressure.Operator != null)
					{
						this.AddIfNonNull(
							conditions,
							GetBottomHoleFlowingPressure(criteria, parameterBindings));
					}
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference
						_nonPropertyTable_CompletionTestPoint
						= this.GetSimpleTableReference("CompletionTestPoint", this.Model.GetEntity("CompletionTestPoint"));
					// Sorting uses BhFlowingPressure, the stored name behind the
					// BottomHoleFlowingPressure criterion.
					this.AddOrderingIfNotNone(
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
							_nonPropertyTable_CompletionTestPoint.QueryEntity.GetAttribute("BhFlowingPressure"),
							_nonPropertyTable_CompletionTestPoint),
						criteria.BottomHoleFlowingPressure.Ordering,
						criteria.BottomHoleFlowingPressure.OrderRank);
				}

				// FluidLink is handled differently from the scalar properties. GetFluidLink is
				// called even when Operator is null, and a null result makes the whole method
				// return false at once. Conditions and bindings added by the earlier blocks remain
				// in the caller's lists.
				if (criteria.FluidLink != null)
				{
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional
						whereCondition = GetFluidLink(criteria, parameterBindings);
					if (whereCondition != null)
					{
						this.AddIfNonNull(conditions, whereCondition);
					}
					else
					{
						// Returning here skips base.MakeQueryFromCriteria and the table-reference
						// assignment below.
						return false;
					}

					if (
						criteria.FluidLink.Ordering
						!=
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Ordering.None)
					{
						throw new System.NotImplementedException();
					}
				}

				// The base processor appends its own conditions and bindings after the ones added
				// above. Its answer becomes this method's result.
				queryPossible = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

				// Assigned after the base call, so this new reference for CompletionTestPoint
				// replaces any entry already stored under that key.
				this.TableReferences["CompletionTestPoint"]
					=
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateSimpleTableReference(
							this.Model.GetEntity("CompletionTestPoint"),
							"CompletionTestPoint");
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition
					entity_CompletionTestPoint = this.Model.GetEntity("CompletionTestPoint");
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference
					tableReference_CompletionTestPoint
					= this.GetSimpleTableReference("CompletionTestPoint", entity_CompletionTestPoint);

				return queryPossible;
			}
		}

		protected override Velroren.Production.Engineering.Model.StandardDomain.IImplCompletionTestPoint
		MakeNewImpl(
			object[] initValuePairs)
		{
			// Builds an impl from initValuePairs over the accessor's cache and data source. Unlike
			// the root-part overload, it neither registers the impl in ImplCache nor passes it to
			// the host admin.
			return new CompletionTestPointSeabedImpl(this.Cache, this, this.DataSource, initValuePairs);
		}

		protected override Velroren.Production.Engineering.Model.StandardDomain.IImplCompletionTestPoint
		MakeNewImpl(
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx
				rootPart)
		{
			// Wraps an existing root part. The cast goes through DataObject to IDictionaryObject,
			// so a root part of another runtime type throws InvalidCastException before any impl
			// exists.
			Velroren.Production.Engineering.Model.StandardDomain.IImplCompletionTestPoint
			impl =
				new CompletionTestPointSeabedImpl(
					this.Cache,
					this,
					this.DataSource,
					(Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject)
						(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.DataObject)rootPart);

			// Registration comes before the ToFacade call, so the impl is already in ImplCache
			// when the host admin receives it.
			this.ImplCache.Register(impl);
			this.Host.Admin.ToFacade<Velroren.Production.Engineering.Model.StandardDomain.CompletionTestPoint>(impl);

			return impl;
		}

		protected override Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor
		MakeQueryProcessor(
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel
				metaModel)
		{
			// Each call creates a new QueryProcessor over the given metamodel. Nothing is cached
			// here.
			return new QueryProcessor(metaModel);
		}

		public override bool
		DeleteImpl(
			Velroren.Production.Engineering.Model.StandardDomain.IImplCompletionTestPoint
				impl)
		{
			// The three steps run left to right and stop at the first false. An impl whose IsGood
			// is false is neither cast nor touched. A failed Delete on the Seabed impl skips the
			// base removal. Only when both succeed does base.DeleteImpl run and decide the result.
			// The cast throws InvalidCastException for a good impl that isn't a
			// CompletionTestPointSeabedImpl.
			return
				impl.IsGood
				&&
				((Velroren.Production.Engineering.Model.StandardDomain.CompletionTestPointSeabedImpl)impl).Delete()
				&&
				base.DeleteImpl(impl);
		}
	}
}
