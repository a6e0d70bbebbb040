/*
 * Maps the abstract seaFluid entity onto five concrete fluid accessors and builds query conditions
 * for fluid criteria. MakeNewImpl, CreateImpl, GetImpl and HasImpl do no fluid storage work of
 * their own: each takes a type name from a root part or a durable id, finds the matching concrete
 * accessors in a dictionary built on first use, and returns the first result one of them gives.
 * Property names are mapped to root-part attributes for the base class, and deletion runs the
 * impl's own Delete before the base removal. The nested QueryProcessor turns each criterion that
 * is set into a conditional over table alias t0. It appends each bound value to parameterBindings
 * right after handing out the placeholder index for it, then passes the same lists to the
 * named-item processor for the remaining criteria.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <b>FluidSeabedImplAccessor</b> is the implementation accessor for IImplFluid mapped to the Seabed data store.
	/// </summary>
	[Description("<b>FluidSeabedImplAccessor</b> is the implementation accessor for IImplFluid mapped to the Seabed data store.")]
	[ExcludeFromCodeCoverage]
	public partial class FluidSeabedImplAccessor : ImplAccessor<IImplFluid>, IAbstractEntityImplAccessor<IImplFluid>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
	{
        // A removal that a subscriber of ImplRemoving refuses is vetoed.
        internal bool CheckAssociationsForDeleting(IImplFluid impl)
        {
            // Gives the same result as ImplIsRemoving below, since both only forward to
            // OnImplRemoving, so either name yields the same decision for the same impl.
            return OnImplRemoving(impl);
        }

		#region Construction and Initialization
		/// <summary>
		/// Private, so instances come only through Create. All three arguments go straight to the
		/// ImplAccessor base, which supplies the DataSource and Host that SelectEntityImplAccessors
		/// later uses to reach the concrete fluid accessors.
		/// </summary>
		private FluidSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
			: base(dataSource, host, associationService)
		{
		}
		#endregion

		#region Properties
		/// <summary>
		/// Reports the seaFluid data model type to the base class.
		/// </summary>
		protected override StringDataModelType DataModelType
		{
			get
			{
				// The value comes from a static field, so every instance of this accessor returns
				// the same StringDataModelType object.
				return s_DataModelType;
			}
		}
		#endregion

		#region Private Methods
		#endregion
		#region Internal Methods
		/// <summary>
		/// Forwards to OnImplRemoving exactly as CheckAssociationsForDeleting does and returns its
		/// Boolean unchanged; nothing on this accessor is read or written here.
		/// </summary>
		internal Boolean ImplIsRemoving( IImplFluid impl )
		{
			return OnImplRemoving( impl );
		}

		/// <summary>
		/// The only way to build this accessor from outside, since the constructor is private.
		/// Nothing is cached, so each call returns a new instance whose concrete accessor
		/// dictionary is still empty until first use.
		/// </summary>
		internal static FluidSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			return new FluidSeabedImplAccessor(dataSource, host, associationService);
		}

		#endregion 
		#region Other Methods
		// the fully qualified type name for an impl is determined by the model type's Concrete Subtype
		// so the function returns the set of ImplAccessors for concrete subtypes of the model type
		private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplFluid>>> m_EntityImplAccessors
		{
			// The dictionary is built on first read and then reused. m_entityImplAccessors starts
			// null and is set only in this getter.
			get
			{
				if (m_entityImplAccessors == null)
				{
					// SelectEntityImplAccessors runs before CompareExchange because it is an
					// argument. Two threads that both see null therefore each build a dictionary,
					// but only the first one stored is kept and the other is dropped. After that
					// every caller reads the stored instance, so all threads work from one
					// dictionary.
					Interlocked.CompareExchange
					(
						ref m_entityImplAccessors,
						SelectEntityImplAccessors(),
						null
					);
				}
				// Returns the field rather than a local, so a thread that lost the CompareExchange
				// race still gets the dictionary the winner stored.
				return m_entityImplAccessors;
			}
		}

		/// <summary>
		/// Builds the lookup that every dispatch method uses. Each key is the root part type name
		/// of a concrete fluid, and each value is a one-element list holding the accessor the host
		/// returns for that concrete impl interface. Host.Admin.GetImplAccessor is called once per
		/// key, five times in all. Each result is cast to
		/// IAbstractEntityImplAccessor&lt;IImplFluid&gt;, so an accessor without that interface
		/// throws InvalidCastException here, on the first read of m_EntityImplAccessors rather than
		/// at construction.
		/// </summary>
		private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplFluid>>> SelectEntityImplAccessors()
		{
			var entityImplAccessors = new Dictionary<string, IList<IAbstractEntityImplAccessor<IImplFluid>>>();
			// The five keys added below must match the names accepted by IsCompatibleRootPart and
			// listed in QueryProcessor.ms_ConcreteSubtypeNames. A root part accepted there but
			// missing here would make GetEntityImplAccessorsFor throw KeyNotFoundException.
			// Dictionary.Add would also throw ArgumentException if a key were added twice.
			entityImplAccessors.Add(
				@"seaBlackOilFluid",
				new IAbstractEntityImplAccessor<IImplFluid>[] { ( IAbstractEntityImplAccessor<IImplFluid> )Host.Admin.GetImplAccessor(DataSource, typeof( IImplBlackOilFluid ) ) }
			);
			entityImplAccessors.Add(
				@"seaCompositionalFluid",
				new IAbstractEntityImplAccessor<IImplFluid>[] { ( IAbstractEntityImplAccessor<IImplFluid> )Host.Admin.GetImplAccessor(DataSource, typeof( IImplCompositionalFluid ) ) }
			);
			entityImplAccessors.Add(
				@"seaSteamFluid",
				new IAbstractEntityImplAccessor<IImplFluid>[] { ( IAbstractEntityImplAccessor<IImplFluid> )Host.Admin.GetImplAccessor(DataSource, typeof( IImplSteamFluid ) ) }
			);
			entityImplAccessors.Add(
				@"seaMFLFluid",
				new IAbstractEntityImplAccessor<IImplFluid>[] { ( IAbstractEntityImplAccessor<IImplFluid> )Host.Admin.GetImplAccessor(DataSource, typeof( IImplMFLFluid ) ) }
			);
			entityImplAccessors.Add(
				@"seaPVTFluid",
				new IAbstractEntityImplAccessor<IImplFluid>[] { ( IAbstractEntityImplAccessor<IImplFluid> )Host.Admin.GetImplAccessor(DataSource, typeof( IImplPVTFluid ) ) }
			);
			// The dictionary is not changed after this point; callers only read it through the
			// indexer.
			return entityImplAccessors;
		}


		/// <summary>
		/// Looks up the concrete accessors for a type name with the dictionary indexer, so an
		/// unknown name throws KeyNotFoundException instead of returning null or an empty list. For
		/// example, seaSteamFluid yields the single accessor for IImplSteamFluid, while a name
		/// outside the five keys ends the calling method with that exception.
		/// </summary>
		private IList<IAbstractEntityImplAccessor<IImplFluid>> GetEntityImplAccessorsFor(string xTypeName)
		{
			// Reads through the lazy property, so the first call on any thread triggers the
			// dictionary build.
			var implAccessors = m_EntityImplAccessors[ xTypeName ];

			return implAccessors;
		}

		/// <inheritdoc cref="Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor{IImplModelItem}.GetImpl(DurableId)"/>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId)
		{
			// Routes the IImplModelItem view to the public GetImpl override, so all three
			// interface views resolve an id the same way; the IImplFluid result converts
			// implicitly to IImplModelItem.
			return this.GetImpl(durableId);
		}

		/// <inheritdoc cref="Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor{IImplNamedItem}.GetImpl(DurableId)"/>
		IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId durableId)
		{
			// Same dispatch as the IImplModelItem view, returning the fluid impl as an
			// IImplNamedItem.
			return this.GetImpl( durableId );
		}

		/// <inheritdoc cref="Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor{IImplFluid}.GetImpl(DurableId)"/>
		IImplFluid IAbstractEntityImplAccessor<IImplFluid>.GetImpl(DurableId durableId)
		{
			// The IImplFluid view calls the public override directly and gets null when no
			// concrete accessor holds the id.
			return this.GetImpl( durableId );
		}

		/// <summary>
		/// Maps a public property name to where its value is stored. A null partName means the
		/// attribute sits on the root part itself, and each property listed here maps to exactly
		/// one attribute. The checks run in order with ordinal string equality, so a name that
		/// differs only in case falls through to the base class. Returning true tells the caller
		/// that the mapping was resolved here.
		/// </summary>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
		{
			// Each branch below follows the same pattern of a null part and a one-element
			// attribute array, so adding a root-part property means copying one branch.
			if ("PowerLawNPerfRate" == propertyName)
			{
				partName = null;
				attributeNames = new[]{ @"PowerLawNPerfRate" };
				return true;
			}
			if ("Temperature" == propertyName)
			{
				partName = null;
				attributeNames = new[]{ @"Temperature" };
				return true;
			}
			if ("Area" == propertyName)
			{
				partName = null;
				attributeNames = new[]{ @"Area" };
				return true;
			}
			if ("ElementIdentifier" == propertyName)
			{
				partName = null;
				attributeNames = new[]{ @"ElementIdentifier" };
				return true;
			}
			if ("ModelDiffKey" == propertyName)
			{
				partName = null;
				attributeNames = new[]{ @"ModelDiffKey" };
				return true;
			}
			if ("UnderTubing" == propertyName)
			{
				partName = null;
				attributeNames = new[]{ @"UnderTubing" };
				return true;
			}
			if ("Diameter" == propertyName)
			{
				partName = null;
				attributeNames = new[]{ @"Diameter" };
				return true;
			}
			if ("Comment" == propertyName)
			{
				partName = null;
				attributeNames = new[]{ @"Comment" };
				return true;
			}
			if ("IsTemplate" == propertyName)
			{
				partName = null;
				attributeNames = new[]{ @"IsTemplate" };
				return true;
			}
			if ("IsBuiltinTemplate" == propertyName)
			{
				partName = null;
				attributeNames = new[]{ @"IsBuiltinTemplate" };
				return true;
			}
			if ("HasOverride" == propertyName)
			{
				partName = null;
				attributeNames = new[]{ @"HasOverride" };
				return true;
			}
			// The only entry here whose stored attribute name, cReservoirLiquidFixedCost with a
			// lowercase c, differs from the property name it answers to.
			if ("СReservoirLiquidFixedCost" == propertyName)
			{
				partName = null;
				attributeNames = new[]{ @"cReservoirLiquidFixedCost" };
				return true;
			}
			if ("HORelativeRoughness" == propertyName)
			{
				partName = null;
				attributeNames = new[]{ @"HORelativeRoughness" };
				return true;
			}
			if ("AbsoluteRoughness" == propertyName)
			{
				partName = null;
				attributeNames = new[]{ @"AbsoluteRoughness" };
				return true;
			}
			if ("DisplayName" == propertyName)
			{
				partName = null;
				attributeNames = new[]{ @"DisplayName" };
				return true;
			}
			if ("FlowingFraction" == propertyName)
			{
				partName = null;
				attributeNames = new[]{ @"FlowingFraction" };
				return true;
			}
			if ("LastChange" == propertyName)
			{
				partName = null;
				attributeNames = new[]{ @"LastChange" };
				return true;
			}
			if ("Id" == propertyName)
			{
				partName = null;
				attributeNames = new[]{ @"Id" };
				return true;
			}
			if ("Name" == propertyName)
			{
				partName = null;
				attributeNames = new[]{ @"Name" };
				return true;
			}
			// Names not handled above are resolved by the base mapping, which then sets both out
			// parameters and supplies the return value.
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}

		/// <summary>
		/// Reports which parts must be joined for a query. It resolves the seaFluid entity and the
		/// t0 table reference through the delegate, then returns a zero-length array, so no part
		/// names are reported. The conditions, joins, bindings and attribute lists passed in are
		/// not touched.
		/// </summary>
		protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, ImplAccessor<IImplFluid>.GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
		{
			IEntityDefinition entity = metaModel.GetEntity("seaFluid");
			ISimpleTableReference tableReference = getSimpleTableReference.Invoke(@"t0", entity);
			bool fSucc = String.IsNullOrEmpty(partName);
			/* No parts to be returned now */
			return new string[0];
		}

		/// <inheritdoc cref="Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor{IImplFluid}.HasImpl(DurableId)"/>
		bool IAbstractEntityImplAccessor<IImplFluid>.HasImpl(DurableId durableId)
		{
			// All three HasImpl views forward to the public override, so the answer does not
			// depend on which interface the caller holds.
			return this.HasImpl( durableId );
		}

		/// <inheritdoc cref="Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor{IImplNamedItem}.HasImpl(DurableId)"/>
		bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId durableId)
		{
			return this.HasImpl( durableId );
		}

		/// <inheritdoc cref="Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor{IImplModelItem}.HasImpl(DurableId)"/>
		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId)
		{
			return this.HasImpl( durableId );
		}

		/// <summary>
		/// Creates an impl for a stored root part by delegation. The root part's type name picks
		/// the concrete accessor list, each accessor that accepts the root part is asked in turn,
		/// and the first non-null impl is returned. With one accessor per key, a seaPVTFluid root
		/// part goes only to the IImplPVTFluid accessor; if that accessor rejects the root part or
		/// returns null, so does this method.
		/// </summary>
		protected override IImplFluid MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			// An unknown type name throws KeyNotFoundException from this lookup before any
			// accessor is asked.
			var implAccessors = GetEntityImplAccessorsFor(rootPart.Type.ToString());
			foreach( var implAccessor in implAccessors )
			{
				// The compatibility check guards each delegate, so an accessor is never asked to
				// build from a root part it does not accept.
				if (implAccessor.IsCompatibleRootPart(rootPart))
				{
					var impl = implAccessor.MakeNewImpl(rootPart);
					if(impl != null )
						return impl;
				}
			}

			// Reached once the list is exhausted; null is the only signal that no concrete
			// accessor produced an impl.
			return null;
		}

		/// <inheritdoc cref="Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor{IImplFluid}.MakeNewImpl(IDictionaryObjectEx)"/>
		IImplFluid IAbstractEntityImplAccessor<IImplFluid>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			// Each interface view of MakeNewImpl reaches the protected override above, so every
			// caller goes through one creation path.
			return MakeNewImpl(rootPart);
		}

		/// <inheritdoc cref="Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor{IImplNamedItem}.MakeNewImpl(IDictionaryObjectEx)"/>
		IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return this.MakeNewImpl( rootPart );
		}

		protected override IImplFluid MakeNewImpl(object[] initValuePairs)
		{
			// This accessor does not create impls from initial value pairs: every call here
			// throws, so impls are made only from root parts through the concrete accessors.
			throw new NotSupportedException(@"Serious design error detected.");
		}

		/// <inheritdoc cref="Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor{IImplModelItem}.MakeNewImpl(IDictionaryObjectEx)"/>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return this.MakeNewImpl( rootPart );
		}

		/// <inheritdoc cref="Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImplAccessor.CreateImpl(IDictionaryObjectEx)"/>
		public override IDomainObjectImpl CreateImpl(IDictionaryObjectEx rootPart)
		{
			// Mirrors MakeNewImpl but calls CreateImpl on the concrete accessor. It returns the
			// first non-null IDomainObjectImpl from a compatible accessor, null when none produces
			// one, and throws KeyNotFoundException when the type name is not one of the five keys.
			var implAccessors = GetEntityImplAccessorsFor(rootPart.Type.ToString());
			foreach( var implAccessor in implAccessors )
			{
				if (implAccessor.IsCompatibleRootPart(rootPart))
				{
					var impl = implAccessor.CreateImpl(rootPart);
					if( impl != null )
						return impl;
				}
			}
			return null;
		}

		/// <inheritdoc cref="Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplAccessor{Velroren.Production.Engineering.Model.StandardDomain.IImplFluid}.DeleteImpl(IImplFluid)"/>
		public override bool DeleteImpl(IImplFluid impl)
		{
			// The && chain short-circuits, which fixes the order of steps. An impl whose IsGood is
			// false returns false without any further call, a false result from
			// FluidSeabedImpl.Delete stops before the base removal, and base.DeleteImpl runs only
			// after both succeed. The cast throws InvalidCastException for an impl that is not a
			// FluidSeabedImpl.
			return impl.IsGood && ((FluidSeabedImpl) impl).Delete() && base.DeleteImpl(impl);
		}

		/// <summary>
		/// Finds an impl by durable id. The type name that ObjectId.TypeNameOf gives for the id
		/// selects the concrete accessors, and each one is asked in order until one returns a
		/// non-null impl. Unlike MakeNewImpl there is no compatibility check; the type name taken
		/// from the id alone decides which accessors are asked.
		/// </summary>
		public override IImplFluid GetImpl(DurableId DurableId)
		{
			var entityImplAccessors = GetEntityImplAccessorsFor(ObjectId.TypeNameOf(DurableId));
			foreach( var entityImplAccessor in entityImplAccessors )
			{
				var res = entityImplAccessor.GetImpl(DurableId);
				if (res != null)
					return res;
			}

			// Null means no concrete accessor for that type holds the id; an id whose type name is
			// not a key has already thrown KeyNotFoundException.
			return null;
		}

		/// <summary>
		/// Checks presence the same way GetImpl looks up an impl, stopping at the first concrete
		/// accessor that reports true. It returns false only after every accessor in the list has
		/// said no.
		/// </summary>
		public override bool HasImpl(DurableId DurableId)
		{
			var entityImplAccessors = GetEntityImplAccessorsFor(ObjectId.TypeNameOf(DurableId));
			foreach( var entityImplAccessor in entityImplAccessors )
			{
				var res = entityImplAccessor.HasImpl(DurableId);
				if ( res )
					return true;
			}

			return false;
		}

		/// <summary>
		/// Accepts exactly the five concrete root part types, so a root part whose type is the
		/// abstract seaFluid itself returns false. ToString is called again for each comparison,
		/// and each match is ordinal and case-sensitive.
		/// </summary>
		public override bool IsCompatibleRootPart(IDictionaryObjectEx obj)
		{
			if ( "seaBlackOilFluid" == obj.Type.ToString() )
				return true;
			if ( "seaCompositionalFluid" == obj.Type.ToString() )
				return true;
			if ( "seaSteamFluid" == obj.Type.ToString() )
				return true;
			if ( "seaMFLFluid" == obj.Type.ToString() )
				return true;
			if ( "seaPVTFluid" == obj.Type.ToString() )
				return true;
			// Keep these names in step with the dictionary keys in SelectEntityImplAccessors and
			// with ms_ConcreteSubtypeNames.
			return false;
		}
		#endregion

		#region Members
		/// <summary>
		/// Backing store for the lazy m_EntityImplAccessors property: null until its first read,
		/// then written once by CompareExchange and never cleared.
		/// </summary>
		private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplFluid>>> m_entityImplAccessors;

		// DataModelType instance for this type.
		private static StringDataModelType s_DataModelType = new StringDataModelType(@"seaFluid");
		#endregion

		#region Nested class QueryProcessor

		/// <summary>
		/// Builds query conditions for fluid criteria on top of the named-item processor. This
		/// class handles the fluid's own attributes and references, all read from the seaFluid
		/// entity under table alias t0. MakeQueryFromCriteria then hands the same lists to the base
		/// class for the remaining criteria.
		/// </summary>
		[ExcludeFromCodeCoverage]
		internal class QueryProcessor : NamedItemSeabedImplAccessor.QueryProcessor
		{
			#region Construction

			/// <summary>
			/// Only passes the meta model to the base class, which exposes it as Model for the
			/// entity lookups below.
			/// </summary>
			public QueryProcessor(IModel metaModel)
				: base(metaModel)
			{
			}

			#endregion


			#region Methods
			#region properties

			#endregion

			#region RootEntityTypeName
			/// <summary>
			/// Names seaFluid as the root entity for queries run through this processor; the
			/// concrete subtypes come from GetConcreteSubtypeNames.
			/// </summary>
			protected override string RootEntityTypeName
			{
				get
				{
					return "seaFluid";
				}
			}

			#endregion

			#region API from AbstractCriteria Macros - must be part of template instantiation
			#region Comment
			/// <summary>
			/// Builds the condition for the Comment text criterion. IS_NULL and IS_NOT_NULL become
			/// a plain predicate with no bound value. BETWEEN and NOT_BETWEEN fall through to the
			/// end and yield null with nothing bound. Every other operator becomes a binary
			/// predicate against a parameter placeholder whose value is appended to
			/// parameterBindings.
			/// </summary>
			protected IConditional GetComment(FluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional condition = null;
				// Alias t0 on seaFluid is the same table reference pair that every other getter
				// and GetPrimaryKeyAttributes use.
				ISimpleTableReference table = GetSimpleTableReference(@"t0", Model.GetEntity("seaFluid"));

				// Null tests need no parameter, so returning here leaves parameterBindings
				// unchanged.
				if (criteria.Comment.Operator == PredicateOperator.IS_NULL || criteria.Comment.Operator == PredicateOperator.IS_NOT_NULL)
				{
					condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("Comment"), table), criteria.Comment.Operator);
					return condition;
				}
				else if( criteria.Comment.Operator != PredicateOperator.BETWEEN && criteria.Comment.Operator != PredicateOperator.NOT_BETWEEN )
				{
					if(criteria.Comment.IsCaseInsensitive)
					{
						// Case-insensitive matching wraps the column in UPPER and, below,
						// upper-cases every bound value, so both sides are compared in upper case.
						// The placeholder index is parameterBindings.Count, read before the Add
						// that follows, so it points at the value appended next. With two bindings
						// already present, the placeholder gets index 2 and the comment value
						// lands at index 2.
						condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("Comment"), table)), criteria.Comment.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"MAX"));
						if (criteria.Comment.SetConstraintValues != null)
						{
							// The set is copied into a new array before upper-casing, so the
							// criterion's own list keeps the values as given. A set of "abc" and
							// "Def" binds the array "ABC", "DEF".
							string[] newConstraints = new string[criteria.Comment.SetConstraintValues.Count];
							criteria.Comment.SetConstraintValues.CopyTo(newConstraints, 0);
							// Go through each constraints and convert it into upper case
							for (int i = 0; i < newConstraints.Length; i++)
							{
								newConstraints[i] = newConstraints[i].ToUpper();
							}
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(newConstraints)));
						}
						else
						{
							// A single value is upper-cased with the culture-sensitive ToUpper; a
							// null SingletonConstraintValue would throw NullReferenceException
							// here.
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Comment.SingletonConstraintValue.ToUpper())));
					}
				}
					else
					{
						// The case-sensitive path binds values as given.
						condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("Comment"), table), criteria.Comment.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"MAX"));
						if (criteria.Comment.SetConstraintValues != null)
						{
							// The set is cast to String[], so SetConstraintValues must hold a
							// string array or InvalidCastException is thrown.
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((String[])criteria.Comment.SetConstraintValues)));
						}
						else
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Comment.SingletonConstraintValue)));
						}
					}
					// Both branches add exactly one binding per condition: a single string, or an
					// array for set operators.
					return condition;
				}

				// Reached only for BETWEEN and NOT_BETWEEN, which return null with nothing bound.
				return condition;
			}
			#endregion

			#region ConcreteSubtypeNames
			/// <summary>
			/// Returns the same static array on every call, so all processor instances share one
			/// array of the five concrete fluid type names.
			/// </summary>
			protected override string[] GetConcreteSubtypeNames()
			{
				/* ms_ConcreteSubtypeNames is defined at the bottom of this file */
				return ms_ConcreteSubtypeNames;
			}
			#endregion

			#region FluidLink
			/// <summary>
			/// Builds the condition for the FluidLink reference, which spans two columns, RTLID and
			/// TSMPThermHydrLinkID. Null tests look at both columns, while equality and set tests
			/// compare only TSMPThermHydrLinkID against integer ids taken from the linked objects'
			/// root parts. Any other operator, or none at all, returns null, which makes
			/// MakeQueryFromCriteria return false.
			/// </summary>
			protected IConditional GetFluidLink(FluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition entity = Model.GetEntity("seaFluid");
				ISimpleTableReference table = GetSimpleTableReference(@"t0", entity);
				IModel model = Model;

				// A link counts as absent when either column is null, hence OR. IS_NOT_NULL below
				// is its complement and needs both columns set, hence AND.
				if (criteria.FluidLink.Operator == PredicateOperator.IS_NULL)
				{
					return StarfishQueryFactory.CreateBinaryConditional(
						StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("RTLID"), table), PredicateOperator.IS_NULL),
						LogicalOperator.OR,
						StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("TSMPThermHydrLinkID"), table), PredicateOperator.IS_NULL));
				}
				else if (criteria.FluidLink.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreateBinaryConditional(
						StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("RTLID"), table), PredicateOperator.IS_NOT_NULL),
						LogicalOperator.AND,
						StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("TSMPThermHydrLinkID"), table), PredicateOperator.IS_NOT_NULL));
				}

				else if (criteria.FluidLink.Operator == PredicateOperator.EQUAL_TO)
				{
					// The referenced object is converted to its FluidLinkSeabedImpl, and its root
					// part is read with FailIfMissing. The integer Id attribute of that root part
					// is the bound value, appended at the index the placeholder took from
					// parameterBindings.Count.
					IConditional cnd = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("TSMPThermHydrLinkID"), table), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "0", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<FluidLinkSeabedImpl>((IDomainObject) criteria.FluidLink.SingletonConstraintValue).GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id")		)));

					return cnd;
				}
				else if (criteria.FluidLink.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional cnd = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("TSMPThermHydrLinkID"), table), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "0", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<FluidLinkSeabedImpl>((IDomainObject) criteria.FluidLink.SingletonConstraintValue).GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id")		)));

					return cnd;
				}
				else if (criteria.FluidLink.Operator == PredicateOperator.IN)
				{
					// Set operators bind one integer array: each referenced object is converted to
					// its Id in set order, so a set of three links binds an array of three ids.
					IConditional cnd = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("TSMPThermHydrLinkID"), table), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "0", 0));
					if (criteria.FluidLink.SetConstraintValues != null)
					{
						int[] constraints = new int[criteria.FluidLink.SetConstraintValues.Count];
						for (int i0 = 0; i0 < criteria.FluidLink.SetConstraintValues.Count; ++i0)
						{
							// The set is cast to IList<FluidLink>, so its elements must be
							// FluidLink objects.
							constraints[i0] = ToImpl<FluidLinkSeabedImpl>((IDomainObject) ((IList<FluidLink>) criteria.FluidLink.SetConstraintValues)[i0]).GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraints)));
					}
					else
					{
						// Without a set, IN falls back to the single value and binds one integer
						// instead of an array.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<FluidLinkSeabedImpl>((IDomainObject) criteria.FluidLink.SingletonConstraintValue).GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id")		)));
					}

					return cnd;
				}
				else if (criteria.FluidLink.Operator == PredicateOperator.NOT_IN)
				{
					// NOT_IN builds the same bound value as IN; only the operator differs.
					IConditional cnd = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("TSMPThermHydrLinkID"), table), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "0", 0));
					if (criteria.FluidLink.SetConstraintValues != null)
					{
						int[] constraints = new int[criteria.FluidLink.SetConstraintValues.Count];
						for (int i0 = 0; i0 < criteria.FluidLink.SetConstraintValues.Count; ++i0)
						{
							constraints[i0] = ToImpl<FluidLinkSeabedImpl>((IDomainObject) ((IList<FluidLink>) criteria.FluidLink.SetConstraintValues)[i0]).GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraints)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<FluidLinkSeabedImpl>((IDomainObject) criteria.FluidLink.SingletonConstraintValue).GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id")		)));
					}

					return cnd;
				}

				// Operators not handled above leave parameterBindings unchanged and return null.
				return null;
			}

			#endregion
			#region HasOverride
			/// <summary>
			/// Builds the HasOverride condition. Booleans are bound as integers, so each bound
			/// value goes through NamedItemSeabedImpl.ConvertToInt32Internal. Null tests bind
			/// nothing, BETWEEN and NOT_BETWEEN return null, and every other operator binds either
			/// one converted value or an Int32 array of them.
			/// </summary>
			protected IConditional GetHasOverride(FluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional condition = null;
				ISimpleTableReference table = GetSimpleTableReference(@"t0", Model.GetEntity("seaFluid"));

				if (criteria.HasOverride.Operator == PredicateOperator.IS_NULL || criteria.HasOverride.Operator == PredicateOperator.IS_NOT_NULL)
				{
					condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("HasOverride"), table), criteria.HasOverride.Operator);
					return condition;
				}
				else if( criteria.HasOverride.Operator != PredicateOperator.BETWEEN && criteria.HasOverride.Operator != PredicateOperator.NOT_BETWEEN )
				{
					// The placeholder is typed INTEGER to match the converted booleans bound
					// below.
					condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("HasOverride"), table), criteria.HasOverride.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "0"));
					if (criteria.HasOverride.SetConstraintValues != null)
					{
						var constraints = new Int32[criteria.HasOverride.SetConstraintValues.Count];
						// The set is cast to List<bool>, so any other collection type throws
						// InvalidCastException; the array keeps the set's order element by
						// element.
						var tempValues = (List<bool>)criteria.HasOverride.SetConstraintValues;
						for (int i = 0; i < criteria.HasOverride.SetConstraintValues.Count; i++)
						{
							constraints[i] = NamedItemSeabedImpl.ConvertToInt32Internal(tempValues[i]);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraints)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.HasOverride.SingletonConstraintValue))));
					}
					return condition;
				}

				return condition;
			}
			#endregion
			#region Injector
			/// <summary>
			/// Builds the Injector condition over the InjectorId column. Null tests bind nothing,
			/// equality binds one integer id, IN and NOT_IN bind an id array, and any other
			/// operator returns null.
			/// </summary>
			protected IConditional GetInjector(FluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition entity = Model.GetEntity("seaFluid");
				ISimpleTableReference table = GetSimpleTableReference(@"t0", entity);
				IModel model = Model;

				if (criteria.Injector.Operator == PredicateOperator.IS_NULL)
				{
					IConditional cnd = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("InjectorId"), table), PredicateOperator.IS_NULL);

					return cnd;
				}
				else if (criteria.Injector.Operator == PredicateOperator.IS_NOT_NULL)
				{
					IConditional cnd = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("InjectorId"), table), PredicateOperator.IS_NOT_NULL);

					return cnd;
				}

				else if (criteria.Injector.Operator == PredicateOperator.EQUAL_TO)
				{
					IConditional cnd = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("InjectorId"), table), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "0", 0));
					// The id comes from the integer Id attribute of the InjectorSeabedImpl root
					// part, read with FailIfMissing, and is appended right after the placeholder
					// took its index.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<InjectorSeabedImpl>((IDomainObject) criteria.Injector.SingletonConstraintValue).GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id")		)));

					return cnd;
				}
				else if (criteria.Injector.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional cnd = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("InjectorId"), table), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "0", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<InjectorSeabedImpl>((IDomainObject) criteria.Injector.SingletonConstraintValue).GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id")		)));

					return cnd;
				}
				else if (criteria.Injector.Operator == PredicateOperator.IN)
				{
					IConditional cnd = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("InjectorId"), table), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "0", 0));
					if (criteria.Injector.SetConstraintValues != null)
					{
						int[] constraints = new int[criteria.Injector.SetConstraintValues.Count];
						for (int i0 = 0; i0 < criteria.Injector.SetConstraintValues.Count; ++i0)
						{
							// The set is cast to IList<Injector>, and ids are collected in the
							// set's order.
							constraints[i0] = ToImpl<InjectorSeabedImpl>((IDomainObject) ((IList<Injector>) criteria.Injector.SetConstraintValues)[i0]).GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraints)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<InjectorSeabedImpl>((IDomainObject) criteria.Injector.SingletonConstraintValue).GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id")		)));
					}

					return cnd;
				}
				else if (criteria.Injector.Operator == PredicateOperator.NOT_IN)
				{
					IConditional cnd = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("InjectorId"), table), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "0", 0));
					if (criteria.Injector.SetConstraintValues != null)
					{
						int[] constraints = new int[criteria.Injector.SetConstraintValues.Count];
						for (int i0 = 0; i0 < criteria.Injector.SetConstraintValues.Count; ++i0)
						{
							constraints[i0] = ToImpl<InjectorSeabedImpl>((IDomainObject) ((IList<Injector>) criteria.Injector.SetConstraintValues)[i0]).GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraints)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<InjectorSeabedImpl>((IDomainObject) criteria.Injector.SingletonConstraintValue).GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id")		)));
					}

					return cnd;
				}

				// A null result here makes MakeQueryFromCriteria return false for the whole query.
				return null;
			}

			#endregion
			#region IsBuiltinTemplate
			/// <summary>
			/// Same scheme as GetHasOverride, applied to the IsBuiltinTemplate column: booleans are
			/// converted to Int32 before binding, and BETWEEN or NOT_BETWEEN yield null with
			/// nothing bound.
			/// </summary>
			protected IConditional GetIsBuiltinTemplate(FluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional condition = null;
				ISimpleTableReference table = GetSimpleTableReference(@"t0", Model.GetEntity("seaFluid"));

				if (criteria.IsBuiltinTemplate.Operator == PredicateOperator.IS_NULL || criteria.IsBuiltinTemplate.Operator == PredicateOperator.IS_NOT_NULL)
				{
					condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("IsBuiltinTemplate"), table), criteria.IsBuiltinTemplate.Operator);
					return condition;
				}
				else if( criteria.IsBuiltinTemplate.Operator != PredicateOperator.BETWEEN && criteria.IsBuiltinTemplate.Operator != PredicateOperator.NOT_BETWEEN )
				{
					condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("IsBuiltinTemplate"), table), criteria.IsBuiltinTemplate.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "0"));
					if (criteria.IsBuiltinTemplate.SetConstraintValues != null)
					{
						var constraints = new Int32[criteria.IsBuiltinTemplate.SetConstraintValues.Count];
						// Requires SetConstraintValues to be a List<bool>; a set of true and false
						// becomes a two-element Int32 array in the same order.
						var tempValues = (List<bool>)criteria.IsBuiltinTemplate.SetConstraintValues;
						for (int i = 0; i < criteria.IsBuiltinTemplate.SetConstraintValues.Count; i++)
						{
							constraints[i] = NamedItemSeabedImpl.ConvertToInt32Internal(tempValues[i]);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraints)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.IsBuiltinTemplate.SingletonConstraintValue))));
				}
					return condition;
				}

				return condition;
			}
			#endregion
			#region IsTemplate
			/// <summary>
			/// Same scheme as GetHasOverride for the IsTemplate column, converting each boolean
			/// with ConvertToInt32Internal before it is bound.
			/// </summary>
			protected IConditional GetIsTemplate(FluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional condition = null;
				ISimpleTableReference table = GetSimpleTableReference(@"t0", Model.GetEntity("seaFluid"));

				if (criteria.IsTemplate.Operator == PredicateOperator.IS_NULL || criteria.IsTemplate.Operator == PredicateOperator.IS_NOT_NULL)
				{
					condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("IsTemplate"), table), criteria.IsTemplate.Operator);
					return condition;
				}
				else if( criteria.IsTemplate.Operator != PredicateOperator.BETWEEN && criteria.IsTemplate.Operator != PredicateOperator.NOT_BETWEEN )
				{
					condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("IsTemplate"), table), criteria.IsTemplate.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "0"));
					if (criteria.IsTemplate.SetConstraintValues != null)
					{
						var constraints = new Int32[criteria.IsTemplate.SetConstraintValues.Count];
						var tempValues = (List<bool>)criteria.IsTemplate.SetConstraintValues;
						for (int i = 0; i < criteria.IsTemplate.SetConstraintValues.Count; i++)
						{
							constraints[i] = NamedItemSeabedImpl.ConvertToInt32Internal(tempValues[i]);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraints)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.IsTemplate.SingletonConstraintValue))));
				}
					return condition;
				}

				return condition;
			}
			#endregion
			#region Model
			/// <summary>
			/// Builds the Model condition over the ModelId column, binding integer ids taken from
			/// ModelSeabedImpl root parts. Operators other than the six handled return null.
			/// </summary>
			protected IConditional GetModel(FluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition entity = Model.GetEntity("seaFluid");
				ISimpleTableReference table = GetSimpleTableReference(@"t0", entity);
				IModel model = Model;

				if (criteria.Model.Operator == PredicateOperator.IS_NULL)
				{
					IConditional cnd = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ModelId"), table), PredicateOperator.IS_NULL);

					return cnd;
				}
				else if (criteria.Model.Operator == PredicateOperator.IS_NOT_NULL)
				{
					IConditional cnd = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ModelId"), table), PredicateOperator.IS_NOT_NULL);

					return cnd;
				}

				else if (criteria.Model.Operator == PredicateOperator.EQUAL_TO)
				{
					IConditional cnd = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ModelId"), table), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "0", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ModelSeabedImpl>((IDomainObject) criteria.Model.SingletonConstraintValue).GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id")		)));

					return cnd;
				}
				else if (criteria.Model.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional cnd = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ModelId"), table), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "0", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ModelSeabedImpl>((IDomainObject) criteria.Model.SingletonConstraintValue)		.GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id"))));

					return cnd;
				}
				else if (criteria.Model.Operator == PredicateOperator.IN)
				{
					IConditional cnd = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ModelId"), table), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "0", 0));
					if (criteria.Model.SetConstraintValues != null)
					{
						int[] constraints = new int[criteria.Model.SetConstraintValues.Count];
						for (int i0 = 0; i0 < criteria.Model.SetConstraintValues.Count; ++i0)
						{
							// The set is cast to IList<Model>, and each element's Id is read in
							// turn.
							constraints[i0] = ToImpl<ModelSeabedImpl>((IDomainObject) ((IList<Model>) criteria.Model.SetConstraintValues)[i0])		.GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraints)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ModelSeabedImpl>((IDomainObject) criteria.Model.SingletonConstraintValue)		.GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id"))));
					}

					return cnd;
				}
				else if (criteria.Model.Operator == PredicateOperator.NOT_IN)
				{
					IConditional cnd = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ModelId"), table), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "0", 0));
					if (criteria.Model.SetConstraintValues != null)
					{
						int[] constraints = new int[criteria.Model.SetConstraintValues.Count];
						for (int i0 = 0; i0 < criteria.Model.SetConstraintValues.Count; ++i0)
						{
							constraints[i0] = ToImpl<ModelSeabedImpl>((IDomainObject) ((IList<Model>) criteria.Model.SetConstraintValues)[i0])		.GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraints)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ModelSeabedImpl>((IDomainObject) criteria.Model.SingletonConstraintValue)		.GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id"))));
					}

					return cnd;
				}

				return null;
			}

			#endregion
			#region Source
			/// <summary>
			/// Builds the Source condition over the SourceId column in the same way as GetModel,
			/// with SourceSeabedImpl root parts supplying the ids.
			/// </summary>
			protected IConditional GetSource(FluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition entity = Model.GetEntity("seaFluid");
				ISimpleTableReference table = GetSimpleTableReference(@"t0", entity);
				IModel model = Model;

				if (criteria.Source.Operator == PredicateOperator.IS_NULL)
				{
					IConditional cnd = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("SourceId"), table), PredicateOperator.IS_NULL);

					return cnd;
				}
				else if (criteria.Source.Operator == PredicateOperator.IS_NOT_NULL)
				{
					IConditional cnd = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("SourceId"), table), PredicateOperator.IS_NOT_NULL);

					return cnd;
				}

				else if (criteria.Source.Operator == PredicateOperator.EQUAL_TO)
				{
					IConditional cnd = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("SourceId"), table), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "0", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SourceSeabedImpl>((IDomainObject) criteria.Source.SingletonConstraintValue).GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id")		)));

					return cnd;
				}
				else if (criteria.Source.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional cnd = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("SourceId"), table), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "0", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SourceSeabedImpl>((IDomainObject) criteria.Source.SingletonConstraintValue)			.GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id"))));

					return cnd;
				}
				else if (criteria.Source.Operator == PredicateOperator.IN)
				{
					IConditional cnd = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("SourceId"), table), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "0", 0));
					if (criteria.Source.SetConstraintValues != null)
					{
						int[] constraints = new int[criteria.Source.SetConstraintValues.Count];
						for (int i0 = 0; i0 < criteria.Source.SetConstraintValues.Count; ++i0)
						{
							// The set is cast to IList<Source>, so its elements must be Source
							// objects.
							constraints[i0] = ToImpl<SourceSeabedImpl>((IDomainObject) ((IList<Source>) criteria.Source.SetConstraintValues)[i0])	.GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraints)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SourceSeabedImpl>((IDomainObject) criteria.Source.SingletonConstraintValue)	.GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id"))));
					}

					return cnd;
				}
				else if (criteria.Source.Operator == PredicateOperator.NOT_IN)
				{
					IConditional cnd = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("SourceId"), table), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "0", 0));
					if (criteria.Source.SetConstraintValues != null)
					{
						int[] constraints = new int[criteria.Source.SetConstraintValues.Count];
						for (int i0 = 0; i0 < criteria.Source.SetConstraintValues.Count; ++i0)
						{
							constraints[i0] = ToImpl<SourceSeabedImpl>((IDomainObject) ((IList<Source>) criteria.Source.SetConstraintValues)[i0])	.GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraints)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SourceSeabedImpl>((IDomainObject) criteria.Source.SingletonConstraintValue)	.GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id"))));
					}

					return cnd;
				}

				return null;
			}

			#endregion
			#region TemplateFluid
			/// <summary>
			/// Builds the TemplateFluid condition from a second table, seaNamedItem, under alias t1
			/// for equality and t2 for inequality, tied to the fluid by SourceId matching the
			/// fluid's Id on t0. Null tests return a predicate comparing the constant 1 with 1,
			/// which holds for every row and binds nothing. IN and NOT_IN throw
			/// NotSupportedException, and other operators return null.
			/// </summary>
			protected IConditional GetTemplateFluid(FluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition entity = Model.GetEntity("seaFluid");
				IEntityDefinition namedItem = Model.GetEntity("seaNamedItem");
				ISimpleTableReference table = GetSimpleTableReference(@"t0", entity);
				ISimpleTableReference tableNamedItem = GetSimpleTableReference(@"t1", namedItem);
				ISimpleTableReference tableNamedItem1 = GetSimpleTableReference(@"t2", namedItem);
				IModel model = Model;

				// Both null tests produce the same constant 1 = 1 predicate, so this criterion
				// does not narrow the result.
				if (criteria.TemplateFluid.Operator == PredicateOperator.IS_NULL) // UNSUPPORTED
				{
					return StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, @"0")), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, @"0")));
				}
				else if (criteria.TemplateFluid.Operator == PredicateOperator.IS_NOT_NULL) // UNSUPPORTED
				{
					return StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, @"0")), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, @"0")));
				}
				else if (criteria.TemplateFluid.Operator == PredicateOperator.EQUAL_TO)
				{
					// The condition is the conjunction IsBuiltinTemplate = parameter AND SourceId
					// = t0.Id AND Name = 'BlackOilTemplate', all read from t1. The parameter index
					// comes from parameterBindings.Count, and the value bound below, the Id of
					// SingletonConstraintValue, is the one compared with t1's IsBuiltinTemplate
					// column.
					IConditional cnd = StarfishQueryFactory.CreateBinaryConditional(
						StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(namedItem.GetAttribute("IsBuiltinTemplate"), tableNamedItem), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "0", 0)),
						LogicalOperator.AND,
						StarfishQueryFactory.CreateBinaryConditional(
							StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(namedItem.GetAttribute("SourceId"), tableNamedItem), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("Id"), table)),
							LogicalOperator.AND,
							StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(namedItem.GetAttribute("Name"), tableNamedItem), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("BlackOilTemplate", QueryDataTypes.VARCHAR, @"512"))))
							);
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.TemplateFluid.SingletonConstraintValue.Id, QueryDataTypes.INTEGER, @"0")));

					return cnd;
				}
				else if (criteria.TemplateFluid.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					// Uses alias t2 and differs from EQUAL_TO only in the first comparison,
					// IsBuiltinTemplate NOT_EQUAL_TO the parameter; SourceId and Name must still
					// match.
					IConditional cnd = StarfishQueryFactory.CreateBinaryConditional(
						StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(namedItem.GetAttribute("IsBuiltinTemplate"), tableNamedItem1), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "0", 0)),
						LogicalOperator.AND,
						StarfishQueryFactory.CreateBinaryConditional(
							StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(namedItem.GetAttribute("SourceId"), tableNamedItem1), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("Id"), table)),
							LogicalOperator.AND,
							StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(namedItem.GetAttribute("Name"), tableNamedItem1), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("BlackOilTemplate", QueryDataTypes.VARCHAR, @"512"))))
							);
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.TemplateFluid.SingletonConstraintValue.Id, QueryDataTypes.INTEGER, @"0")));

					return cnd;
				}
				else if (criteria.TemplateFluid.Operator == PredicateOperator.IN)
				{
					// Set operators are rejected by throwing rather than by returning null, so
					// MakeQueryFromCriteria ends with an exception here, not with a false result.
					throw new NotSupportedException();
				}
				else if (criteria.TemplateFluid.Operator == PredicateOperator.NOT_IN)
				{
					throw new NotSupportedException();
				}

				return null;
			}
			#endregion
			#region UserEquipment
			/// <summary>
			/// Builds the UserEquipment condition over the BelongsToEquipment column, binding ids
			/// from UserEquipmentSeabedImpl root parts and returning null for any operator not
			/// handled.
			/// </summary>
			protected IConditional GetUserEquipment(FluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition entity = Model.GetEntity("seaFluid");
				ISimpleTableReference table = GetSimpleTableReference(@"t0", entity);
				IModel model = Model;

				if (criteria.UserEquipment.Operator == PredicateOperator.IS_NULL)
				{
					IConditional cnd = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("BelongsToEquipment"), table), PredicateOperator.IS_NULL);

					return cnd;
				}
				else if (criteria.UserEquipment.Operator == PredicateOperator.IS_NOT_NULL)
				{
					IConditional cnd = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("BelongsToEquipment"), table), PredicateOperator.IS_NOT_NULL);

					return cnd;
				}

				else if (criteria.UserEquipment.Operator == PredicateOperator.EQUAL_TO)
				{
					IConditional cnd = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("BelongsToEquipment"), table), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "0", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<UserEquipmentSeabedImpl>((IDomainObject) criteria.UserEquipment.SingletonConstraintValue).GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id")		)));

					return cnd;
				}
				else if (criteria.UserEquipment.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional cnd = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("BelongsToEquipment"), table), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "0", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<UserEquipmentSeabedImpl>((IDomainObject) criteria.UserEquipment.SingletonConstraintValue).GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id")		)));

					return cnd;
				}
				else if (criteria.UserEquipment.Operator == PredicateOperator.IN)
				{
					IConditional cnd = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("BelongsToEquipment"), table), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "0", 0));
					if (criteria.UserEquipment.SetConstraintValues != null)
					{
						int[] constraints = new int[criteria.UserEquipment.SetConstraintValues.Count];
						for (int i0 = 0; i0 < criteria.UserEquipment.SetConstraintValues.Count; ++i0)
						{
							// The set is cast to IList<UserEquipment>, and ids are collected in
							// the set's order.
							constraints[i0] = ToImpl<UserEquipmentSeabedImpl>((IDomainObject) ((IList<UserEquipment>) criteria.UserEquipment.SetConstraintValues)[i0]).GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraints)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<UserEquipmentSeabedImpl>((IDomainObject) criteria.UserEquipment.SingletonConstraintValue).GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id")		)));
					}

					return cnd;
				}
				else if (criteria.UserEquipment.Operator == PredicateOperator.NOT_IN)
				{
					IConditional cnd = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("BelongsToEquipment"), table), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "0", 0));
					if (criteria.UserEquipment.SetConstraintValues != null)
					{
						int[] constraints = new int[criteria.UserEquipment.SetConstraintValues.Count];
						for (int i0 = 0; i0 < criteria.UserEquipment.SetConstraintValues.Count; ++i0)
						{
							constraints[i0] = ToImpl<UserEquipmentSeabedImpl>((IDomainObject) ((IList<UserEquipment>) criteria.UserEquipment.SetConstraintValues)[i0]).GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraints)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<UserEquipmentSeabedImpl>((IDomainObject) criteria.UserEquipment.SingletonConstraintValue).GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id")		)));
					}

					return cnd;
				}

				return null;
			}

			#endregion
			#region WellHead
			/// <summary>
			/// Builds the WellHead condition over WellHeadId, binding ids from WellHeadSeabedImpl
			/// root parts; operators not handled return null.
			/// </summary>
			protected IConditional GetWellHead(FluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition entity = Model.GetEntity("seaFluid");
				ISimpleTableReference table = GetSimpleTableReference(@"t0", entity);
				IModel model = Model;

				if (criteria.WellHead.Operator == PredicateOperator.IS_NULL)
				{
					IConditional cnd = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("WellHeadId"), table), PredicateOperator.IS_NULL);

					return cnd;
				}
				else if (criteria.WellHead.Operator == PredicateOperator.IS_NOT_NULL)
				{
					IConditional cnd = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("WellHeadId"), table), PredicateOperator.IS_NOT_NULL);

					return cnd;
				}

				else if (criteria.WellHead.Operator == PredicateOperator.EQUAL_TO)
				{
					IConditional cnd = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("WellHeadId"), table), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "0", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<WellHeadSeabedImpl>((IDomainObject) criteria.WellHead.SingletonConstraintValue).GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id")		)));

					return cnd;
				}
				else if (criteria.WellHead.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional cnd = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("WellHeadId"), table), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "0", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<WellHeadSeabedImpl>((IDomainObject) criteria.WellHead.SingletonConstraintValue).GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id")		)));

					return cnd;
				}
				else if (criteria.WellHead.Operator == PredicateOperator.IN)
				{
					IConditional cnd = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("WellHeadId"), table), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "0", 0));
					if (criteria.WellHead.SetConstraintValues != null)
					{
						int[] constraints = new int[criteria.WellHead.SetConstraintValues.Count];
						for (int i0 = 0; i0 < criteria.WellHead.SetConstraintValues.Count; ++i0)
						{
							constraints[i0] = ToImpl<WellHeadSeabedImpl>((IDomainObject) ((IList<WellHead>) criteria.WellHead.SetConstraintValues)[i0]).GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraints)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<WellHeadSeabedImpl>((IDomainObject) criteria.WellHead.SingletonConstraintValue).GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id")		)));
					}

					return cnd;
				}
				else if (criteria.WellHead.Operator == PredicateOperator.NOT_IN)
				{
					IConditional cnd = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("WellHeadId"), table), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "0", 0));
					if (criteria.WellHead.SetConstraintValues != null)
					{
						int[] constraints = new int[criteria.WellHead.SetConstraintValues.Count];
						for (int i0 = 0; i0 < criteria.WellHead.SetConstraintValues.Count; ++i0)
						{
							constraints[i0] = ToImpl<WellHeadSeabedImpl>((IDomainObject) ((IList<WellHead>) criteria.WellHead.SetConstraintValues)[i0]).GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraints)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<WellHeadSeabedImpl>((IDomainObject) criteria.WellHead.SingletonConstraintValue).GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id")		)));
					}

					return cnd;
				}

				return null;
			}

			#endregion
			#region Zone
			/// <summary>
			/// Builds the Zone condition over ZoneId with ids from ZoneSeabedImpl root parts,
			/// following the same six-operator scheme as the other references.
			/// </summary>
			protected IConditional GetZone(FluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition entity = Model.GetEntity("seaFluid");
				ISimpleTableReference table = GetSimpleTableReference(@"t0", entity);
				IModel model = Model;

				if (criteria.Zone.Operator == PredicateOperator.IS_NULL)
				{
					IConditional cnd = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ZoneId"), table), PredicateOperator.IS_NULL);

					return cnd;
				}
				else if (criteria.Zone.Operator == PredicateOperator.IS_NOT_NULL)
				{
					IConditional cnd = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ZoneId"), table), PredicateOperator.IS_NOT_NULL);

					return cnd;
				}

				else if (criteria.Zone.Operator == PredicateOperator.EQUAL_TO)
				{
					IConditional cnd = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ZoneId"), table), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "0", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ZoneSeabedImpl>((IDomainObject) criteria.Zone.SingletonConstraintValue).GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id")		)));

					return cnd;
				}
				else if (criteria.Zone.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional cnd = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ZoneId"), table), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "0", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ZoneSeabedImpl>((IDomainObject) criteria.Zone.SingletonConstraintValue).GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id")		)));

					return cnd;
				}
				else if (criteria.Zone.Operator == PredicateOperator.IN)
				{
					IConditional cnd = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ZoneId"), table), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "0", 0));
					if (criteria.Zone.SetConstraintValues != null)
					{
						int[] constraints = new int[criteria.Zone.SetConstraintValues.Count];
						for (int i0 = 0; i0 < criteria.Zone.SetConstraintValues.Count; ++i0)
						{
							constraints[i0] = ToImpl<ZoneSeabedImpl>((IDomainObject) ((IList<Zone>) criteria.Zone.SetConstraintValues)[i0]).GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraints)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ZoneSeabedImpl>((IDomainObject) criteria.Zone.SingletonConstraintValue).GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id")		)));
					}

					return cnd;
				}
				else if (criteria.Zone.Operator == PredicateOperator.NOT_IN)
				{
					IConditional cnd = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ZoneId"), table), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "0", 0));
					if (criteria.Zone.SetConstraintValues != null)
					{
						int[] constraints = new int[criteria.Zone.SetConstraintValues.Count];
						for (int i0 = 0; i0 < criteria.Zone.SetConstraintValues.Count; ++i0)
						{
							constraints[i0] = ToImpl<ZoneSeabedImpl>((IDomainObject) ((IList<Zone>) criteria.Zone.SetConstraintValues)[i0]).GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraints)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ZoneSeabedImpl>((IDomainObject) criteria.Zone.SingletonConstraintValue).GetRootPart(EntityCreateOption.FailIfMissing).GetInt( @"Id")		)));
					}

					return cnd;
				}

				return null;
			}

			#endregion

			#endregion
			#region API from IQueryProcessor
			#region GetPrimaryKeyAttributes
			/// <summary>
			/// The primary key is the single Id column of seaFluid on alias t0, the same alias
			/// every condition in this class uses.
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				IEntityDefinition entity = Model.GetEntity("seaFluid");

				return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(@"Id"), GetSimpleTableReference(@"t0", entity)) };
			}

			#endregion

			#region MakeQueryFromCriteria
			/// <summary>
			/// Translates a fluid criteria object into conditions and bound parameters, then lets
			/// the named-item base class add its own. Each getter reads parameterBindings.Count
			/// when it creates its placeholder, so the bindings appear in block order and each
			/// placeholder stays paired with the value added right after it.
			/// </summary>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				IStructuredQueryFactory queryFactory = new StructuredQueryFactory();

				// The cast throws InvalidCastException for criteria of any other type.
				FluidAccessor.QueryCriteria criteria = (FluidAccessor.QueryCriteria) xcriteria; // Cast it to appropriate type for use it

				bool fSucc = true;

				// Scalar attributes are handled in two separate steps: a condition only when an
				// operator is set, and a call to AddOrderingIfNotNone whenever the criterion
				// object exists, even with no operator.
				if (criteria.Comment != null) // NULL implies it is not required to handle the constraint  
				{
					if (criteria.Comment.Operator != null)
					{
						// GetComment returns null for BETWEEN and NOT_BETWEEN. That result is
						// passed to AddIfNonNull and does not stop the method, unlike the null
						// checks on the reference criteria below.
						AddIfNonNull(conditions, GetComment(criteria, parameterBindings));
					}

					ISimpleTableReference table = GetSimpleTableReference( @"t0", Model.GetEntity("seaFluid"));
					// The ordering operand is built on t0 and uses the criterion's own Ordering
					// and OrderRank values.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("Comment"), table), criteria.Comment.Ordering, criteria.Comment.OrderRank);
				}

				if (criteria.IsTemplate != null) // NULL implies it is not required to handle the constraint  
				{
					if (criteria.IsTemplate.Operator != null)
					{
						AddIfNonNull(conditions, GetIsTemplate(criteria, parameterBindings));
					}

					ISimpleTableReference table = GetSimpleTableReference( @"t0", Model.GetEntity("seaFluid"));
					// Same ordering step as for Comment, on the IsTemplate column.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("IsTemplate"), table), criteria.IsTemplate.Ordering, criteria.IsTemplate.OrderRank);
				}

				if (criteria.IsBuiltinTemplate != null) // NULL implies it is not required to handle the constraint  
				{
					if (criteria.IsBuiltinTemplate.Operator != null)
					{
						AddIfNonNull(conditions, GetIsBuiltinTemplate(criteria, parameterBindings));
					}

					ISimpleTableReference table = GetSimpleTableReference( @"t0", Model.GetEntity("seaFluid"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("IsBuiltinTemplate"), table), criteria.IsBuiltinTemplate.Ordering, criteria.IsBuiltinTemplate.OrderRank);
				}

				if (criteria.HasOverride != null) // NULL implies it is not required to handle the constraint  
				{
					if (criteria.HasOverride.Operator != null)
					{
						AddIfNonNull(conditions, GetHasOverride(criteria, parameterBindings));
					}

					ISimpleTableReference table = GetSimpleTableReference( @"t0", Model.GetEntity("seaFluid"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("HasOverride"), table), criteria.HasOverride.Ordering, criteria.HasOverride.OrderRank);
				}

				if (criteria.FluidLink != null) // NULL implies it is not required to handle the constraint  
				{
					// Reference criteria are stricter. The getter is called even when no operator
					// is set, and a null condition makes the whole method return false at once,
					// skipping the remaining blocks and the base class, while the conditions and
					// bindings already added stay in the lists. A FluidLink criterion with no
					// operator therefore yields false.
					IConditional cnd = GetFluidLink(criteria, parameterBindings);

					if (cnd != null)
					{
						AddIfNonNull(conditions, cnd);
					}
					else
					{
						return false;
					}

					// Ordering by a reference is not offered here: any value other than
					// Ordering.None throws NotSupportedException after the condition has already
					// been added.
					if (criteria.FluidLink.Ordering != Ordering.None)
					{
						throw new NotSupportedException();
					}
				}

				if (criteria.Injector != null) // NULL implies it is not required to handle the constraint  
				{
					// Same handling as FluidLink: a null condition returns false, and an Ordering
					// other than None throws.
					IConditional cnd = GetInjector(criteria, parameterBindings);

					if (cnd != null)
					{
						AddIfNonNull(conditions, cnd);
					}
					else
					{
						return false;
					}

					if (criteria.Injector.Ordering != Ordering.None)
					{
						throw new NotSupportedException();
					}
				}

				if (criteria.Model != null) // NULL implies it is not required to handle the constraint  
				{
					// Same handling for Model, using the ModelId condition built by GetModel.
					IConditional cnd = GetModel(criteria, parameterBindings);

					if (cnd != null)
					{
						AddIfNonNull(conditions, cnd);
					}
					else
					{
						return false;
					}

					if (criteria.Model.Ordering != Ordering.None)
					{
						throw new NotSupportedException();
					}
				}

				if (criteria.Source != null) // NULL implies it is not required to handle the constraint  
				{
					// Same handling for Source; a null condition returns false.
					IConditional cnd = GetSource(criteria, parameterBindings);

					if (cnd != null)
					{
						AddIfNonNull(conditions, cnd);
					}
					else
					{
						return false;
					}

					if (criteria.Source.Ordering != Ordering.None)
					{
						throw new NotSupportedException();
					}
				}

				if (criteria.Zone != null) // NULL implies it is not required to handle the constraint  
				{
					// Same handling for Zone; a null condition returns false.
					IConditional cnd = GetZone(criteria, parameterBindings);

					if (cnd != null)
					{
						AddIfNonNull(conditions, cnd);
					}
					else
					{
						return false;
					}

					if (criteria.Zone.Ordering != Ordering.None)
					{
						throw new NotSupportedException();
					}
				}

				if (criteria.UserEquipment != null) // NULL implies it is not required to handle the constraint  
				{
					// Same handling for UserEquipment; a null condition returns false.
					IConditional cnd = GetUserEquipment(criteria, parameterBindings);

					if (cnd != null)
					{
						AddIfNonNull(conditions, cnd);
					}
					else
					{
						return false;
					}

					if (criteria.UserEquipment.Ordering != Ordering.None)
					{
						throw new NotSupportedException();
					}
				}

				if (criteria.WellHead != null) // NULL implies it is not required to handle the constraint  
				{
					// Same handling for WellHead; a null condition returns false.
					IConditional cnd = GetWellHead(criteria, parameterBindings);

					if (cnd != null)
					{
						AddIfNonNull(conditions, cnd);
					}
					else
					{
						return false;
					}

					if (criteria.WellHead.Ordering != Ordering.None)
					{
						throw new NotSupportedException();
					}
				}

				if (criteria.TemplateFluid != null) // NULL implies it is not required to handle the constraint  
				{
					// Unlike the other references, GetTemplateFluid throws for IN and NOT_IN
					// instead of returning null, so those operators end this method with
					// NotSupportedException.
					IConditional cnd = GetTemplateFluid(criteria, parameterBindings);

					if (cnd != null)
					{
						AddIfNonNull(conditions, cnd);
					}
					else
					{
						return false;
					}

					if (criteria.TemplateFluid.Ordering != Ordering.None)
					{
						throw new NotSupportedException();
					}
				}

				// Base criteria are added last, after every fluid-specific binding, and the base
				// result becomes this method's result; an early false return above means this call
				// never happens.
				fSucc = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

				return fSucc;
			}

			#endregion
			#endregion
			#endregion

			#region Members
			/// <summary>
			/// The five concrete fluid root part types, in the same order as the dictionary keys in
			/// SelectEntityImplAccessors and the checks in IsCompatibleRootPart.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames = new string[] { @"seaBlackOilFluid", @"seaCompositionalFluid", @"seaSteamFluid", @"seaMFLFluid", @"seaPVTFluid" };
			#endregion
		}
		#endregion
	}
}
