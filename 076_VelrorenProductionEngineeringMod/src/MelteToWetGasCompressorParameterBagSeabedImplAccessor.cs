/*
 * Reads and deletes one kind of parameter-bag record in the Seabed store, creates its
 * implementation objects, and builds the queries that find such records. The outer accessor
 * supplies the implementation objects: it loads raw records through
 * OdtDataSource.Cache.FindObject, wraps each one in a
 * MelteToWetGasCompressorParameterBagSeabedImpl, registers it and binds it to a facade through
 * Host.Admin. Two select queries, one for all records and one that tests a single root part, are
 * built lazily and kept in static fields, tagged with the meta-model they were built against. The
 * nested QueryProcessor turns a QueryCriteria object into query conditions, parameter bindings and
 * orderings, one criterion property at a time. It then appends a final equality filter on a type
 * attribute. The rule that runs through all of this is that each parameter operand's index must
 * match the position of its value in the bindings list.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Accessor for IImplMelteToWetGasCompressorParameterBag. Through explicit interface members it
	/// also answers as an accessor for IImplBoosterParameterBag and IImplModelItem, and every one
	/// of those members forwards to this class's own GetImpl, HasImpl or MakeNewImpl. A caller that
	/// reaches it through either of those wider interfaces therefore gets the same implementation
	/// objects and cache entries as one that uses the concrete type. Instances come only from
	/// Create, because the constructor is private.
	/// </summary>
	[System.ComponentModel.Description("<b>MelteToWetGasCompressorParameterBagSeabedImplAccessor</b> is the implementation accessor for IImplMelteToWetGasCompressorParameterBag mapped to the Seabed data store.")]
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	public class MelteToWetGasCompressorParameterBagSeabedImplAccessor : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplAccessor<IImplMelteToWetGasCompressorParameterBag>, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplBoosterParameterBag>, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>
	{
		#region Private Members
		/// <summary>
		/// The meta-model that the cached queries below were last built against. Both query
		/// builders compare it by reference and both overwrite it, so it is shared state for
		/// s_findAllImplQuery and s_isCompatibleRootPartQuery alike. While it is null, neither
		/// cache check can succeed unless the model passed in is also null.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel s_cachedMetaModel;
		/// <summary>
		/// Built once, when the type is first initialised, and then returned by DataModelType on
		/// every call. It is the type key passed to Cache.FindObject in FindAllImpl and in
		/// IsCompatibleRootPart, so the raw-object cache looks for records under this single
		/// data-model type.
		/// </summary>
		private static readonly Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType s_dataModelType = 
			new Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType(JetBrains.Annotations.dh17u8.mf5ztghr("ϰϡϧϚσϝϞϴϟςϖϞ", 3013));
		/// <summary>
		/// Lazily built query used by FindAllImpl. It stays null until the first call and is
		/// rebuilt whenever a different meta-model instance is passed in.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery s_findAllImplQuery;
		/// <summary>
		/// Lazily built query used by IsCompatibleRootPart. It follows the same caching rule as
		/// s_findAllImplQuery and is tagged with the same s_cachedMetaModel.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery s_isCompatibleRootPartQuery;
		#endregion // Private Members


		#region Constructor(s)
		/// <summary>
		/// Passes the data source, host and association service to the base accessor unchanged. It
		/// then hooks this instance's removal handler, so each instance has exactly one
		/// implRemoving subscription for as long as it lives.
		/// </summary>
		private MelteToWetGasCompressorParameterBagSeabedImplAccessor(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource dataSource, Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectAssociationService<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> associationService) 
			: base(dataSource, host, associationService)
		{
			// Without this subscription, removing an implementation would not consult the facade's
			// accessor, and a facade-level veto could not cancel the removal. See implRemoving.
			ImplRemoving += implRemoving;
		}
		#endregion // Constructor(s)


		#region Property/Method Generators
		/// <summary>
		/// Returns the shared static StringDataModelType. No new key is made per call, so every
		/// lookup made by this accessor uses one identical key object.
		/// </summary>
		protected override Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType DataModelType
		{
			get
			{
				return s_dataModelType;
			}
		}

		/// <summary>
		/// Gives code in the same assembly a route to the protected OnImplRemoving hook. It adds no
		/// logic, and its result is whatever the base hook returns for this impl.
		/// </summary>
		internal bool OnImplRemovingInternal(IImplMelteToWetGasCompressorParameterBag impl)
		{
			return OnImplRemoving(impl);
		}

		/// <summary>
		/// Factory entry point for this accessor. Each call builds a new instance, and that
		/// instance has its own ImplRemoving subscription. Nothing here caches or reuses instances,
		/// so a caller that needs one shared accessor must hold on to the result itself.
		/// </summary>
		internal static MelteToWetGasCompressorParameterBagSeabedImplAccessor Create(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource dataSource, Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectAssociationService<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> associationService)
		{
			return new MelteToWetGasCompressorParameterBagSeabedImplAccessor(dataSource, host, associationService);
		}

		/// <summary>
		/// Loads every raw record of this type. It takes the cached (or freshly built) find-all
		/// query and has the data-source cache run it with exactly one bound value. Because the
		/// cardinality is ZERO_OR_MORE, an empty list comes back, rather than a failure, when no
		/// record matches.
		/// </summary>
		protected override System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx> FindAllImpl()
		{
			// StarfishMetaModel is read on every call. If it returns a different instance than
			// before, MakeFindAllImplQuery builds the query again and retags the static cache.
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery query = MakeFindAllImplQuery(OdtDataSource.StarfishMetaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor.StarfishQueryFactory);
			// The single value operand in this array fills parameter 0 of the query, which is the
			// VARCHAR operand in the query's only predicate. Adding or removing a parameter in
			// MakeFindAllImplQuery needs the same change in this array, or the counts no longer
			// line up.
			return OdtDataSource.Cache.FindObject(DataModelType, OdtDataSource, query, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] {Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor.StarfishQueryFactory.CreateDataValue((JetBrains.Annotations.dh17u8.mf5ztghr("", 3013))))}, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_MORE);
		}

		/// <summary>
		/// Explicit IAbstractEntityImplAccessor&lt;IImplModelItem&gt; member. The concrete impl
		/// returned by the class's own GetImpl is handed back through the wider interface type.
		/// </summary>
		IImplModelItem Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId id)
		{
			return GetImpl(id);
		}
		
		/// <summary>
		/// Same forwarding as above, for the IImplBoosterParameterBag view of this accessor.
		/// </summary>
		IImplBoosterParameterBag Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplBoosterParameterBag>.GetImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId id)
		{
			return GetImpl(id);
		}

		/// <summary>
		/// Maps a facade property name to the storage attribute that holds it. Each branch compares
		/// propertyName with one string and, on a match, sets partName to null and attributeNames
		/// to a one-element array, then returns true. The branches are checked top to bottom and
		/// the first match wins. Any name that matches none of them goes to the base class, which
		/// handles properties inherited from the wider parameter-bag types. No branch names a part,
		/// so every property mapped here lives on the root record itself.
		/// </summary>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out System.Collections.Generic.IList<string> attributeNames)
		{
			// String == in C# compares by value and is ordinal and case-sensitive. A property name
			// that differs only in letter case falls through to the base class.
			if(JetBrains.Annotations.dh17u8.mf5ztghr("βαΓΆΑΈΙ΅Ζ΋", 63135) == propertyName)
			{
				// A null part name places the attribute on the root part, not on a joined part.
				partName = null;
				attributeNames = new string[] {(JetBrains.Annotations.dh17u8.mf5ztghr("ϭϾϮϹϭϻϲϴϸ", 63135))};
				return true;
			}
			if(JetBrains.Annotations.dh17u8.mf5ztghr("σχΜΕΚΘΙ", 45171) == propertyName)
			{
				partName = null;
				attributeNames = new string[] {(JetBrains.Annotations.dh17u8.mf5ztghr("τχΝΒΚΌΦΜΧΛΉΔ", 45171))};
				return true;
			}
			if(JetBrains.Annotations.dh17u8.mf5ztghr("φυϷϼϻ", 51029) == propertyName)
			{
				partName = null;
				attributeNames = new string[] {(JetBrains.Annotations.dh17u8.mf5ztghr("ϦϪϿϮ", 51029))};
				return true;
			}
			if(JetBrains.Annotations.dh17u8.mf5ztghr("φφιυ", 96) == propertyName)
			{
				partName = null;
				attributeNames = new string[] {(JetBrains.Annotations.dh17u8.mf5ztghr("ϰϯϥ", 96))};
				return true;
			}
			if(JetBrains.Annotations.dh17u8.mf5ztghr("ΚΊΛΊΖΜΕΓΕ", 26628) == propertyName)
			{
				partName = null;
				attributeNames = new string[] {(JetBrains.Annotations.dh17u8.mf5ztghr("ΣΡΒΣΙΦΝΛΛΞΛ", 26628))};
				return true;
			}
			if(JetBrains.Annotations.dh17u8.mf5ztghr("ΰίέέή", 53126) == propertyName)
			{
				partName = null;
				attributeNames = new string[] {(JetBrains.Annotations.dh17u8.mf5ztghr("ήέζλβΰάήέ", 53126))};
				return true;
			}
			if(JetBrains.Annotations.dh17u8.mf5ztghr("ςωϻϩ", 27573) == propertyName)
			{
				partName = null;
				attributeNames = new string[] {(JetBrains.Annotations.dh17u8.mf5ztghr("χωϻϩϼϠϾϵϷϰ", 27573))};
				return true;
			}
			if(JetBrains.Annotations.dh17u8.mf5ztghr("ήέΰήέέ", 60210) == propertyName)
			{
				partName = null;
				attributeNames = new string[] {(JetBrains.Annotations.dh17u8.mf5ztghr("ίδήήέΰ", 60210))};
				return true;
			}
			if(JetBrains.Annotations.dh17u8.mf5ztghr("ύπόϝϼϺϾϧϾ", 31766) == propertyName)
			{
				partName = null;
				attributeNames = new string[] {(JetBrains.Annotations.dh17u8.mf5ztghr("ϻϸύόϹϹϿϦϿ", 31766))};
				return true;
			}
			if(JetBrains.Annotations.dh17u8.mf5ztghr("ϳϷϷϘϲϮϱϸϲϱ", 29408) == propertyName)
			{
				partName = null;
				attributeNames = new string[] {(JetBrains.Annotations.dh17u8.mf5ztghr("ϦϪϞϥϺϿϸϤϸϿ", 29408))};
				return true;
			}
			if(JetBrains.Annotations.dh17u8.mf5ztghr("στϙϏϘϞϿ", 1541) == propertyName)
			{
				partName = null;
				attributeNames = new string[] {(JetBrains.Annotations.dh17u8.mf5ztghr("τϖϐϏϖϚ", 1541))};
				return true;
			}
			if(JetBrains.Annotations.dh17u8.mf5ztghr("ϣτϙϏϘϞϿϙϏϘ", 938) == propertyName)
			{
				partName = null;
				attributeNames = new string[] {(JetBrains.Annotations.dh17u8.mf5ztghr("ϭϾϮϹΒΐΚϭϹϷδ", 50336))};
				return true;
			}
			if(JetBrains.Annotations.dh17u8.mf5ztghr("ΰΫέΛΕΏάϸΉ", 25802) == propertyName)
			{
				partName = null;
				attributeNames = new string[] {(JetBrains.Annotations.dh17u8.mf5ztghr("όϾϩϻϻΊ", 64642))};
				return true;
			}
			if(JetBrains.Annotations.dh17u8.mf5ztghr("ΰίέ˱", 37841) == propertyName)
			{
				partName = null;
				attributeNames = new string[] {(JetBrains.Annotations.dh17u8.mf5ztghr("Αϰϭ˱", 47889))};
				return true;
			}
			if(JetBrains.Annotations.dh17u8.mf5ztghr("ςστΘ", 62186) == propertyName)
			{
				partName = null;
				attributeNames = new string[] {(JetBrains.Annotations.dh17u8.mf5ztghr("ςστΘ", 19869))};
				return true;
			}
			if(JetBrains.Annotations.dh17u8.mf5ztghr("ήέΰήέέ", 60966) == propertyName)
			{
				partName = null;
				attributeNames = new string[] {(JetBrains.Annotations.dh17u8.mf5ztghr("ήέΰήέέ", 60966))};
				return true;
			}
			// Reached only when no branch above matched. The out parameters are then whatever the
			// base implementation assigns, and so is the return value.
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}

		/// <summary>
		/// Override used when building queries for a named part. It looks up the entity and asks
		/// the supplied delegate for a table reference under a fixed key. It adds nothing to
		/// parameterBindings, conditions, joins or otherAttributes, and it returns an empty array
		/// whatever partName is.
		/// </summary>
		protected override string[] GetPartConditionsAndParameters(string partName, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplAccessor<IImplMelteToWetGasCompressorParameterBag>.GetSimpleTableReference getSimpleTableReference, System.Collections.Generic.IDictionary<string, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference> tableReferences, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional> conditions, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IJoinedTableReference> joins, System.Collections.Generic.IList<string> otherAttributes)
		{
			// GetEntity is given a fixed entity name, so partName plays no part in choosing the
			// entity.
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity = metaModel.GetEntity((JetBrains.Annotations.dh17u8.mf5ztghr("ϷϴϺϷκοφΏπϸ", 3013)));
			// The delegate supplied by the caller resolves the table reference for this key and
			// entity. Its result is held in a local that goes no further in this method.
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference = getSimpleTableReference((JetBrains.Annotations.dh17u8.mf5ztghr("μγΌ", 1184)), entity);
			// An empty array, not null, so callers can iterate over the result without a null
			// check.
			return new string[0];
		}
		
		/// <summary>
		/// Explicit member for the IImplBoosterParameterBag view. It returns exactly what the
		/// class's HasImpl returns for the same DurableId.
		/// </summary>
		bool Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplBoosterParameterBag>.HasImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId id)
		{
			return HasImpl(id);
		}

		/// <summary>
		/// Explicit member for the IImplModelItem view, with the same forwarding as the member
		/// above.
		/// </summary>
		bool Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId id)
		{
			return HasImpl(id);
		}

		/// <summary>
		/// Handler for ImplRemoving. It finds the facade bound to the impl that is being removed
		/// and asks that facade's accessor whether deletion may go ahead. Calling SetCancelled on
		/// the event arguments is the only way this handler affects the outcome. If there is no
		/// facade, or the accessor agrees, the removal goes on untouched.
		/// </summary>
		private void implRemoving(object sender, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplDeletingEventArgs<IImplMelteToWetGasCompressorParameterBag> eventArgs)
		{
			// ToFacade is typed to MelteToWetGasCompressorParameterBag, so the facade comes back
			// as that concrete type for the accessor call below.
			Velroren.Production.Engineering.Model.StandardDomain.MelteToWetGasCompressorParameterBag facade = Host.Admin.ToFacade<MelteToWetGasCompressorParameterBag>(eventArgs.Impl);
			// The cast to Accessor<MelteToWetGasCompressorParameterBag,
			// IImplMelteToWetGasCompressorParameterBag> means the host must return an accessor of
			// exactly that generic type. Any other type makes the cast throw InvalidCastException.
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<MelteToWetGasCompressorParameterBag, IImplMelteToWetGasCompressorParameterBag> accessor = (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<MelteToWetGasCompressorParameterBag, IImplMelteToWetGasCompressorParameterBag>)(Host.Admin.GetFacadeAccessor(eventArgs.Impl));
			// The null check comes first, so OnFacadeDeleting is only called when a facade exists.
			// Example: when the accessor returns false, the removal is cancelled. When it returns
			// true, or when the facade is null, nothing is set.
			if(null != facade && !accessor.OnFacadeDeleting(facade))
			{
				eventArgs.SetCancelled();
			}
		}

		/// <summary>
		/// Builds a new impl from initialisation value pairs. Unlike the rootPart overload below,
		/// it does not register the impl in ImplCache and does not call ToFacade, so anything of
		/// that kind happens in the caller.
		/// </summary>
		protected override IImplMelteToWetGasCompressorParameterBag MakeNewImpl(object[] initValuePairs)
		{
			return new MelteToWetGasCompressorParameterBagSeabedImpl(Cache, this, DataSource, initValuePairs);
		}
		
		/// <summary>
		/// Explicit interface member that returns the result of the protected rootPart overload
		/// typed as IImplBoosterParameterBag. Calling it therefore registers the impl and goes
		/// through ToFacade, the same as the concrete overload.
		/// </summary>
		IImplBoosterParameterBag Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplBoosterParameterBag>.MakeNewImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		/// <summary>
		/// Same as above for the IImplModelItem view. Each of the two views runs the full create,
		/// register and facade steps.
		/// </summary>
		IImplModelItem Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		/// <summary>
		/// Wraps an existing raw record in a new impl. The order of steps matters: the impl is
		/// registered in ImplCache first, and ToFacade is called only after that. The facade that
		/// ToFacade returns is not kept here, and the impl is the return value.
		/// </summary>
		protected override IImplMelteToWetGasCompressorParameterBag MakeNewImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart)
		{
			// The cast means rootPart must also implement IDictionaryObject. If it does not, the
			// cast throws InvalidCastException before anything has been registered.
			IImplMelteToWetGasCompressorParameterBag impl = new MelteToWetGasCompressorParameterBagSeabedImpl(Cache, this, DataSource, (Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject)rootPart);
			// Registration happens before the host is asked for a facade. A lookup through
			// ImplCache made while the facade is being built can therefore already find this impl.
			ImplCache.Register(impl);
			Host.Admin.ToFacade<MelteToWetGasCompressorParameterBag>(impl);
			return impl;
		}

		/// <summary>
		/// Each call creates a new QueryProcessor for the given meta-model. Processors are not
		/// shared or cached here, so the state each one keeps, such as its table references,
		/// belongs to a single query build.
		/// </summary>
		protected override Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor MakeQueryProcessor(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel)
		{
			return new QueryProcessor(metaModel);
		}

		/// <summary>
		/// Returns the find-all select query, building it on first use. The query selects two
		/// attributes of one entity through a single aliased table reference and filters on one
		/// attribute equal to parameter 0, typed VARCHAR. The built query is stored in a static
		/// field and tagged with the meta-model it was made from.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery MakeFindAllImplQuery(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
		{
			// Both conditions must hold to reuse the query. Interfaces cannot overload ==, so the
			// model check is a reference comparison, and an equal but distinct model instance
			// causes a rebuild.
			if(null != s_findAllImplQuery && metaModel == s_cachedMetaModel)
			{
				return s_findAllImplQuery;
			}
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity = metaModel.GetEntity((JetBrains.Annotations.dh17u8.mf5ztghr("Њ·ΐϽνϯΉΠͺ·", 3013)));
			// The select list and the predicate both use this one table reference, so every
			// attribute in the query resolves against the same alias.
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, (JetBrains.Annotations.dh17u8.mf5ztghr("ϯδ϶Ή", 53093)));
			// The two false flags are passed straight to the factory, and the attribute list holds
			// exactly two operands in this order. Anything that reads the result rows by position
			// depends on this order.
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] {
			queryFactory.CreateAttributeOperand(entity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("ͩΚϠ΋Ζϫ΋", 41349))), tableReference),
			queryFactory.CreateAttributeOperand(entity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("τΪΒΰτΩΫΎ", 1541))), tableReference)});
			// Parameter index 0 is the only parameter in this query. FindAllImpl supplies exactly
			// one value to match it.
			s_findAllImplQuery = queryFactory.CreateSelectQuery(attributes, tableReference, 
			queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("υήϮϳΞΘΡΤ", 2802))), tableReference), 
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, 
			queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, (JetBrains.Annotations.dh17u8.mf5ztghr("ϰϸ϶ϭΝΝΐν", 61914)), 0)), null);
			// The model tag is written only after the query has been assigned. If one of the
			// factory calls above throws, the previous query and its tag stay as they were.
			s_cachedMetaModel = metaModel;
			return s_findAllImplQuery;
		}

		/// <summary>
		/// Returns the root-part compatibility query, building it on first use. It selects one
		/// attribute and requires two things together: the same attribute used in the find-all
		/// filter equals parameter 0 (VARCHAR), and the selected attribute equals parameter 1
		/// (INTEGER).
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery MakeIsCompatibleRootPartQuery(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
		{
			// The reuse rule is the same as in MakeFindAllImplQuery. The model tag is shared, so a
			// rebuild in either method retags both cached queries.
			if(null != s_isCompatibleRootPartQuery && metaModel == s_cachedMetaModel)
			{
				return s_isCompatibleRootPartQuery;
			}
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity = metaModel.GetEntity((JetBrains.Annotations.dh17u8.mf5ztghr("Њ·ΐϽνϯΉΠͺ·", 3013)));
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, (JetBrains.Annotations.dh17u8.mf5ztghr("ϯδ϶Ή", 53093)));
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] {
			queryFactory.CreateAttributeOperand(entity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("τΪΒΰτΩΫΎ", 1541))), tableReference)});
			// CreateBinaryConditional with LogicalOperator.AND joins the two predicates, so a row
			// matches only when both parameters match. The parameter indices are 0 and 1, in that
			// order, and the value array in IsCompatibleRootPart must follow the same order.
			s_isCompatibleRootPartQuery = queryFactory.CreateSelectQuery(attributes, tableReference, 
			queryFactory.CreateBinaryConditional(
			queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("υήϮϳΞΘΡΤ", 2802))), tableReference), 
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, 
			queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, (JetBrains.Annotations.dh17u8.mf5ztghr("ϰϸ϶ϭΝΝΐν", 61914)), 0)), 
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("τΪΒΰτΩΫΎ", 1541))), tableReference), 
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, 
			queryFactory.CreateParameterOperand(1, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, (JetBrains.Annotations.dh17u8.mf5ztghr("θήοΞΞΪΡ", 40227)), 0))), null);
			// Same tagging step as in MakeFindAllImplQuery, with the same effect on the shared
			// model field.
			s_cachedMetaModel = metaModel;
			return s_isCompatibleRootPartQuery;
		}

		/// <summary>
		/// Deletes an impl in three short-circuited steps. If IsGood is false, nothing is deleted
		/// and false is returned. The Seabed impl's own Delete runs next, and only if it returns
		/// true is base.DeleteImpl called. Both casts mean the impl must be a
		/// MelteToWetGasCompressorParameterBagSeabedImpl that also implements IDomainObjectImpl;
		/// any other impl throws InvalidCastException.
		/// </summary>
		public override bool DeleteImpl(IImplMelteToWetGasCompressorParameterBag impl)
		{
			return ((Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl)impl).IsGood && ((MelteToWetGasCompressorParameterBagSeabedImpl)impl).Delete()
				&& base.DeleteImpl(impl);
		}

		/// <summary>
		/// Decides whether a raw object can serve as the root part for this type. The base check
		/// must pass first. The compatibility query then runs with a type string and an integer
		/// read from obj, and the answer is whether the returned list contains obj itself.
		/// </summary>
		public override bool IsCompatibleRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx obj)
		{
			if(base.IsCompatibleRootPart(obj))
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery query = MakeIsCompatibleRootPartQuery(OdtDataSource.StarfishMetaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor.StarfishQueryFactory);
				// The first value operand binds parameter 0 and the second binds parameter 1, the
				// integer read from obj through GetInt. Example: if GetInt returns 42, the query
				// looks for a row that has the fixed type string and the value 42. ZERO_OR_ONE
				// allows at most one row, and Contains then checks that it is this very object.
				return OdtDataSource.Cache.FindObject(DataModelType, OdtDataSource, query, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand [] {Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor.StarfishQueryFactory.CreateDataValue((JetBrains.Annotations.dh17u8.mf5ztghr("Њ·ΐϽνϯΉΠͺ·", 3013)))), 
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor.StarfishQueryFactory.CreateDataValue(obj.GetInt((JetBrains.Annotations.dh17u8.mf5ztghr("Τήπϵϼϲ", 1541))), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, (JetBrains.Annotations.dh17u8.mf5ztghr("Ουϱϲϸγ", 40227))))}, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_ONE).Contains(obj);
			}
			// Reached when the base check fails. In that case the query never runs and
			// StarfishMetaModel is not read.
			return false;
		}
		#endregion // Property/Method Generators
		

		#region Query Processor
		/// <summary>
		/// Builds the conditions, parameter bindings and orderings for a QueryCriteria. It extends
		/// the booster parameter-bag processor, which handles the inherited criteria. Each Get*
		/// method turns one criterion into a conditional and appends the values it needs to
		/// parameterBindings. MakeQueryFromCriteria decides which of them to call.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		internal class QueryProcessor : Velroren.Production.Engineering.Model.StandardDomain.BoosterParameterBagSeabedImplAccessor.QueryProcessor
		{
			public QueryProcessor(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel)
				: base(metaModel)
			{
			}
			/// <summary>
			/// The root entity type name handed to the base processor. It is the same string this
			/// class passes to Model.GetEntity.
			/// </summary>
			protected override string RootEntityTypeName
			{
				get { return JetBrains.Annotations.dh17u8.mf5ztghr("συτϙϏϘϞϿϙϏ", 3013); }
			}
			/// <summary>
			/// Returns the static array itself, not a copy. A caller that writes into it changes
			/// the subtype list for every processor.
			/// </summary>
			protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames; 
			}

			/// <summary>
			/// Builds the condition for the DownstreamCoolerDuty criterion, a DOUBLE attribute.
			/// IS_NULL and IS_NOT_NULL produce a unary predicate and bind no value. BETWEEN and
			/// NOT_BETWEEN skip both branches and return null, so no condition and no binding come
			/// from this method. Every other operator produces a binary predicate whose parameter
			/// index is the current parameterBindings.Count, followed by exactly one Add.
			/// </summary>
			protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetDownstreamCoolerDuty(Velroren.Production.Engineering.Model.StandardDomain.MelteToWetGasCompressorParameterBagAccessor.QueryCriteria criteria, 
				System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
			{
				// Starts as null, so a call that takes neither branch returns null.
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = null;
				// The same reference key and entity are resolved at the start of every Get*
				// method, so all the criterion columns refer to one table alias.
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference = GetSimpleTableReference((JetBrains.Annotations.dh17u8.mf5ztghr("χμϾ", 1184)), Model.GetEntity((JetBrains.Annotations.dh17u8.mf5ztghr("συτϙϏϘϞϿϙϏ", 3013))));
				// Null tests need no operand value. Returning here keeps parameterBindings
				// unchanged, and the parameter indexes of later criteria stay in line.
				if(criteria.DownstreamCoolerDuty.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || 
				criteria.DownstreamCoolerDuty.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL)
				{
					conditional = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("ύπόϝϼϺϾϧϾ", 31766))), 
					tableReference), criteria.DownstreamCoolerDuty.Operator);
					return conditional;
				}
				else if(criteria.DownstreamCoolerDuty.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && 
					criteria.DownstreamCoolerDuty.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN)
				{
					// The parameter index is read before anything is added. Example: with three
					// bindings already present, this operand uses index 3, and the Add below puts
					// the value at index 3.
					conditional = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("ύπόϝϼϺϾϧϾ", 31766))), 
					tableReference), criteria.DownstreamCoolerDuty.Operator, 
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, (JetBrains.Annotations.dh17u8.mf5ztghr("νξξϔϚ", 42544))));
					// When a set of values is given, it is bound as one value. The cast means
					// SetConstraintValues must really be a double[], or it throws
					// InvalidCastException.
					if(null != criteria.DownstreamCoolerDuty.SetConstraintValues)
					{
						parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
						(double[])criteria.DownstreamCoolerDuty.SetConstraintValues)));
					}
					else
					{
						// With no set given, the single value is bound. One of the two Adds always
						// runs, so a binary predicate built here always has a binding at its
						// index.
						parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
					criteria.DownstreamCoolerDuty.SingletonConstraintValue)));
					}
					return conditional;
				}
				// Reached only for BETWEEN and NOT_BETWEEN. It returns null, which the caller
				// passes to AddIfNonNull.
				return conditional;
			}
			/// <summary>
			/// Builds the condition for the DownstreamCoolerModel criterion, an NVARCHAR attribute.
			/// The null-test and BETWEEN handling are the same as for the DOUBLE criteria. For
			/// other operators, IsCaseInsensitive chooses between comparing UPPER(column) with
			/// upper-cased values and comparing the raw column with the raw values. Either way,
			/// exactly one binding is added at index parameterBindings.Count.
			/// </summary>
			protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetDownstreamCoolerModel(Velroren.Production.Engineering.Model.StandardDomain.MelteToWetGasCompressorParameterBagAccessor.QueryCriteria criteria, 
				System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = null;
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference = GetSimpleTableReference((JetBrains.Annotations.dh17u8.mf5ztghr("χμϾ", 1184)), Model.GetEntity((JetBrains.Annotations.dh17u8.mf5ztghr("συτϙϏϘϞϿϙϏ", 3013))));
				if(criteria.DownstreamCoolerModel.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || 
				criteria.DownstreamCoolerModel.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL)
				{
					conditional = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("ήέΰήέέ", 60210))), 
					tableReference), criteria.DownstreamCoolerModel.Operator);
					return conditional;
				}
				else if(criteria.DownstreamCoolerModel.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && 
					criteria.DownstreamCoolerModel.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN)
				{
					// Case-insensitive matching is done by upper-casing both sides. Example: the
					// values "abc" and "Def" are bound as "ABC" and "DEF" and compared with UPPER
					// of the column.
					if(criteria.DownstreamCoolerModel.IsCaseInsensitive)
					{
						conditional = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ScalarFunctionType.UPPER, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeOperand [] {
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("ήέΰήέέ", 60210))), 
						tableReference)}), criteria.DownstreamCoolerModel.Operator, 
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, 
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.NVARCHAR, (JetBrains.Annotations.dh17u8.mf5ztghr("στΘ: ψηΘ; πϵϸΝϢ±..ίή;", 56119))));
						if(null != criteria.DownstreamCoolerModel.SetConstraintValues)
						{
							// The values are copied into a new array, so upper-casing them does
							// not change the strings held in the criteria's collection.
							string[] values = new string[criteria.DownstreamCoolerModel.SetConstraintValues.Count];
							criteria.DownstreamCoolerModel.SetConstraintValues.CopyTo(values, 0);
							for(int index = 0; index < values.Length; index++)
							{
								// ToUpper() without arguments uses the current culture. A null
								// element in the set throws NullReferenceException here.
								values[index] = values[index].ToUpper();
							}
							parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(values)));
						}
						else
						{
							// The single value is upper-cased before binding. A null
							// SingletonConstraintValue throws NullReferenceException here.
							parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.DownstreamCoolerModel.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
						// The case-sensitive path compares the column as stored, with no scalar
						// function around it.
						conditional = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("ήέΰήέέ", 60210))), 
						tableReference), criteria.DownstreamCoolerModel.Operator, 
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, 
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.NVARCHAR, (JetBrains.Annotations.dh17u8.mf5ztghr("στΘ: ψηΘ; πϵϸΝϢ±..ίή;", 56119))));
						if(null != criteria.DownstreamCoolerModel.SetConstraintValues)
						{
							// Here the set is bound without copying, and the cast requires
							// SetConstraintValues to be a string[] at run time.
							parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
							(string[])criteria.DownstreamCoolerModel.SetConstraintValues)));
						}
						else
						{
							parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
						criteria.DownstreamCoolerModel.SingletonConstraintValue)));
						}
					}
					return conditional;
				}
				return conditional;
			}
			/// <summary>
			/// Builds the condition for the MaxTemperature criterion. It follows the DOUBLE pattern
			/// of GetDownstreamCoolerDuty: null tests bind nothing, BETWEEN and NOT_BETWEEN return
			/// null, and all other operators bind one value, either a double[] set or a single
			/// value, at index parameterBindings.Count.
			/// </summary>
			protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetMaxTemperature(Velroren.Production.Engineering.Model.StandardDomain.MelteToWetGasCompressorParameterBagAccessor.QueryCriteria criteria, 
				System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = null;
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference = GetSimpleTableReference((JetBrains.Annotations.dh17u8.mf5ztghr("χμϾ", 1184)), Model.GetEntity((JetBrains.Annotations.dh17u8.mf5ztghr("συτϙϏϘϞϿϙϏ", 3013))));
				if(criteria.MaxTemperature.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || 
				criteria.MaxTemperature.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL)
				{
					conditional = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("ϳϷϷϘϲϮϱϸϲϱ", 29408))), 
					tableReference), criteria.MaxTemperature.Operator);
					return conditional;
				}
				else if(criteria.MaxTemperature.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && 
					criteria.MaxTemperature.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN)
				{
					conditional = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("ϳϷϷϘϲϮϱϸϲϱ", 29408))), 
					tableReference), criteria.MaxTemperature.Operator, 
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, (JetBrains.Annotations.dh17u8.mf5ztghr("νξξϔϚ", 42544))));
					if(null != criteria.MaxTemperature.SetConstraintValues)
					{
						parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
						(double[])criteria.MaxTemperature.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
					criteria.MaxTemperature.SingletonConstraintValue)));
					}
					return conditional;
				}
				return conditional;
			}
			/// <summary>
			/// Builds the condition for the NumberOfBoostersInParallel criterion. It is the one
			/// numeric criterion in this class typed INTEGER, so a set of values must be an int[]
			/// at run time. The operator handling is otherwise the same as for the DOUBLE criteria.
			/// </summary>
			protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetNumberOfBoostersInParallel(Velroren.Production.Engineering.Model.StandardDomain.MelteToWetGasCompressorParameterBagAccessor.QueryCriteria criteria, 
				System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = null;
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference = GetSimpleTableReference((JetBrains.Annotations.dh17u8.mf5ztghr("χμϾ", 1184)), Model.GetEntity((JetBrains.Annotations.dh17u8.mf5ztghr("συτϙϏϘϞϿϙϏ", 3013))));
				if(criteria.NumberOfBoostersInParallel.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || 
				criteria.NumberOfBoostersInParallel.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL)
				{
					conditional = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("σχΜΕΚΘΙ", 45171))), 
					tableReference), criteria.NumberOfBoostersInParallel.Operator);
					return conditional;
				}
				else if(criteria.NumberOfBoostersInParallel.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && 
					criteria.NumberOfBoostersInParallel.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN)
				{
					conditional = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("σχΜΕΚΘΙ", 45171))), 
					tableReference), criteria.NumberOfBoostersInParallel.Operator, 
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, (JetBrains.Annotations.dh17u8.mf5ztghr("θήοΞΞΪΡ", 40227))));
					if(null != criteria.NumberOfBoostersInParallel.SetConstraintValues)
					{
						parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
						(int[])criteria.NumberOfBoostersInParallel.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
					criteria.NumberOfBoostersInParallel.SingletonConstraintValue)));
					}
					return conditional;
				}
				return conditional;
			}
			/// <summary>
			/// Builds the condition for the PumpModel criterion, an NVARCHAR attribute. It follows
			/// the same pattern as GetDownstreamCoolerModel: case-insensitive matching wraps the
			/// column in UPPER and upper-cases each value, either from a copy of the set or from
			/// the single value. The case-sensitive path binds a string[] cast or the raw value.
			/// </summary>
			protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetPumpModel(Velroren.Production.Engineering.Model.StandardDomain.MelteToWetGasCompressorParameterBagAccessor.QueryCriteria criteria, 
				System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = null;
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference = GetSimpleTableReference((JetBrains.Annotations.dh17u8.mf5ztghr("χμϾ", 1184)), Model.GetEntity((JetBrains.Annotations.dh17u8.mf5ztghr("συτϙϏϘϞϿϙϏ", 3013))));
				if(criteria.PumpModel.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || 
				criteria.PumpModel.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL)
				{
					conditional = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("βαΓΆΑΈΙ΅Ζ΋", 63135))), 
					tableReference), criteria.PumpModel.Operator);
					return conditional;
				}
				else if(criteria.PumpModel.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && 
					criteria.PumpModel.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN)
				{
					if(criteria.PumpModel.IsCaseInsensitive)
					{
						conditional = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ScalarFunctionType.UPPER, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeOperand [] {
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("βαΓΆΑΈΙ΅Ζ΋", 63135))), 
						tableReference)}), criteria.PumpModel.Operator, 
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, 
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.NVARCHAR, (JetBrains.Annotations.dh17u8.mf5ztghr("στΘ: ψηΘ; πϵϸΝϢ±..ίή;", 56119))));
						if(null != criteria.PumpModel.SetConstraintValues)
						{
							string[] values = new string[criteria.PumpModel.SetConstraintValues.Count];
							criteria.PumpModel.SetConstraintValues.CopyTo(values, 0);
							for(int index = 0; index < values.Length; index++)
							{
								values[index] = values[index].ToUpper();
							}
							parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(values)));
						}
						else
						{
							parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.PumpModel.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
						conditional = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("βαΓΆΑΈΙ΅Ζ΋", 63135))), 
						tableReference), criteria.PumpModel.Operator, 
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, 
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.NVARCHAR, (JetBrains.Annotations.dh17u8.mf5ztghr("στΘ: ψηΘ; πϵϸΝϢ±..ίή;", 56119))));
						if(null != criteria.PumpModel.SetConstraintValues)
						{
							parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
							(string[])criteria.PumpModel.SetConstraintValues)));
						}
						else
						{
							parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
						criteria.PumpModel.SingletonConstraintValue)));
						}
					}
					return conditional;
				}
				return conditional;
			}
			/// <summary>
			/// Builds the condition for the RecirculationRate criterion, a DOUBLE attribute. A null
			/// test returns a unary predicate with no binding, BETWEEN and NOT_BETWEEN return null,
			/// and other operators add one binding at the operand's index.
			/// </summary>
			protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetRecirculationRate(Velroren.Production.Engineering.Model.StandardDomain.MelteToWetGasCompressorParameterBagAccessor.QueryCriteria criteria, 
				System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = null;
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference = GetSimpleTableReference((JetBrains.Annotations.dh17u8.mf5ztghr("χμϾ", 1184)), Model.GetEntity((JetBrains.Annotations.dh17u8.mf5ztghr("συτϙϏϘϞϿϙϏ", 3013))));
				if(criteria.RecirculationRate.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || 
				criteria.RecirculationRate.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL)
				{
					conditional = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("ΚΊΛΊΖΜΕΓΕ", 26628))), 
					tableReference), criteria.RecirculationRate.Operator);
					return conditional;
				}
				else if(criteria.RecirculationRate.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && 
					criteria.RecirculationRate.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN)
				{
					conditional = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("ΚΊΛΊΖΜΕΓΕ", 26628))), 
					tableReference), criteria.RecirculationRate.Operator, 
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, (JetBrains.Annotations.dh17u8.mf5ztghr("νξξϔϚ", 42544))));
					if(null != criteria.RecirculationRate.SetConstraintValues)
					{
						parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
						(double[])criteria.RecirculationRate.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
					criteria.RecirculationRate.SingletonConstraintValue)));
					}
					return conditional;
				}
				return conditional;
			}
			/// <summary>
			/// Builds the condition for the SpeedSetPoint criterion. It uses the DOUBLE pattern, so
			/// SetConstraintValues, when present, must be a double[] and is bound as a single set
			/// value.
			/// </summary>
			protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetSpeedSetPoint(Velroren.Production.Engineering.Model.StandardDomain.MelteToWetGasCompressorParameterBagAccessor.QueryCriteria criteria, 
				System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = null;
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference = GetSimpleTableReference((JetBrains.Annotations.dh17u8.mf5ztghr("χμϾ", 1184)), Model.GetEntity((JetBrains.Annotations.dh17u8.mf5ztghr("συτϙϏϘϞϿϙϏ", 3013))));
				if(criteria.SpeedSetPoint.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || 
				criteria.SpeedSetPoint.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL)
				{
					conditional = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("φφιυ", 96))), 
					tableReference), criteria.SpeedSetPoint.Operator);
					return conditional;
				}
				else if(criteria.SpeedSetPoint.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && 
					criteria.SpeedSetPoint.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN)
				{
					conditional = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("φφιυ", 96))), 
					tableReference), criteria.SpeedSetPoint.Operator, 
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, (JetBrains.Annotations.dh17u8.mf5ztghr("νξξϔϚ", 42544))));
					if(null != criteria.SpeedSetPoint.SetConstraintValues)
					{
						parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
						(double[])criteria.SpeedSetPoint.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
					criteria.SpeedSetPoint.SingletonConstraintValue)));
					}
					return conditional;
				}
				return conditional;
			}
			/// <summary>
			/// Builds the condition for the TuningFactor criterion, following the same DOUBLE
			/// pattern. The binding is added straight after the operand is created, which keeps the
			/// index the operand read equal to the value's position.
			/// </summary>
			protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetTuningFactor(Velroren.Production.Engineering.Model.StandardDomain.MelteToWetGasCompressorParameterBagAccessor.QueryCriteria criteria, 
				System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = null;
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference = GetSimpleTableReference((JetBrains.Annotations.dh17u8.mf5ztghr("χμϾ", 1184)), Model.GetEntity((JetBrains.Annotations.dh17u8.mf5ztghr("συτϙϏϘϞϿϙϏ", 3013))));
				if(criteria.TuningFactor.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || 
				criteria.TuningFactor.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL)
				{
					conditional = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("φυϷϼϻ", 51029))), 
					tableReference), criteria.TuningFactor.Operator);
					return conditional;
				}
				else if(criteria.TuningFactor.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && 
					criteria.TuningFactor.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN)
				{
					conditional = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("φυϷϼϻ", 51029))), 
					tableReference), criteria.TuningFactor.Operator, 
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, (JetBrains.Annotations.dh17u8.mf5ztghr("νξξϔϚ", 42544))));
					if(null != criteria.TuningFactor.SetConstraintValues)
					{
						parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
						(double[])criteria.TuningFactor.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
					criteria.TuningFactor.SingletonConstraintValue)));
					}
					return conditional;
				}
				return conditional;
			}
			/// <summary>
			/// Builds the condition for the UpstreamCoolerDuty criterion, a DOUBLE attribute, using
			/// the same branches and binding rule as the other numeric criteria.
			/// </summary>
			protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetUpstreamCoolerDuty(Velroren.Production.Engineering.Model.StandardDomain.MelteToWetGasCompressorParameterBagAccessor.QueryCriteria criteria, 
				System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = null;
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference = GetSimpleTableReference((JetBrains.Annotations.dh17u8.mf5ztghr("χμϾ", 1184)), Model.GetEntity((JetBrains.Annotations.dh17u8.mf5ztghr("συτϙϏϘϞϿϙϏ", 3013))));
				if(criteria.UpstreamCoolerDuty.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || 
				criteria.UpstreamCoolerDuty.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL)
				{
					conditional = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("ςωϻϩϼϠϾϵϷϰ", 27573))), 
					tableReference), criteria.UpstreamCoolerDuty.Operator);
					return conditional;
				}
				else if(criteria.UpstreamCoolerDuty.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && 
					criteria.UpstreamCoolerDuty.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN)
				{
					conditional = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("ςωϻϩϼϠϾϵϷϰ", 27573))), 
					tableReference), criteria.UpstreamCoolerDuty.Operator, 
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, (JetBrains.Annotations.dh17u8.mf5ztghr("νξξϔϚ", 42544))));
					if(null != criteria.UpstreamCoolerDuty.SetConstraintValues)
					{
						parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
						(double[])criteria.UpstreamCoolerDuty.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
					criteria.UpstreamCoolerDuty.SingletonConstraintValue)));
					}
					return conditional;
				}
				return conditional;
			}
			/// <summary>
			/// Builds the condition for the UpstreamCoolerModel criterion. It is an NVARCHAR
			/// attribute, and its case-insensitive and case-sensitive paths match those of
			/// GetPumpModel and GetDownstreamCoolerModel.
			/// </summary>
			protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetUpstreamCoolerModel(Velroren.Production.Engineering.Model.StandardDomain.MelteToWetGasCompressorParameterBagAccessor.QueryCriteria criteria, 
				System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = null;
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference = GetSimpleTableReference((JetBrains.Annotations.dh17u8.mf5ztghr("χμϾ", 1184)), Model.GetEntity((JetBrains.Annotations.dh17u8.mf5ztghr("συτϙϏϘϞϿϙϏ", 3013))));
				if(criteria.UpstreamCoolerModel.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || 
				criteria.UpstreamCoolerModel.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL)
				{
					conditional = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("ΰίέέή", 53126))), 
					tableReference), criteria.UpstreamCoolerModel.Operator);
					return conditional;
				}
				else if(criteria.UpstreamCoolerModel.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && 
					criteria.UpstreamCoolerModel.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN)
				{
					if(criteria.UpstreamCoolerModel.IsCaseInsensitive)
					{
						conditional = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ScalarFunctionType.UPPER, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeOperand [] {
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("ΰίέέή", 53126))), 
						tableReference)}), criteria.UpstreamCoolerModel.Operator, 
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, 
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.NVARCHAR, (JetBrains.Annotations.dh17u8.mf5ztghr("στΘ: ψηΘ; πϵϸΝϢ±..ίή;", 56119))));
						if(null != criteria.UpstreamCoolerModel.SetConstraintValues)
						{
							string[] values = new string[criteria.UpstreamCoolerModel.SetConstraintValues.Count];
							criteria.UpstreamCoolerModel.SetConstraintValues.CopyTo(values, 0);
							for(int index = 0; index < values.Length; index++)
							{
								values[index] = values[index].ToUpper();
							}
							parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(values)));
						}
						else
						{
							parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.UpstreamCoolerModel.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
						conditional = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("ΰίέέή", 53126))), 
						tableReference), criteria.UpstreamCoolerModel.Operator, 
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, 
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.NVARCHAR, (JetBrains.Annotations.dh17u8.mf5ztghr("στΘ: ψηΘ; πϵϸΝϢ±..ίή;", 56119))));
						if(null != criteria.UpstreamCoolerModel.SetConstraintValues)
						{
							parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
							(string[])criteria.UpstreamCoolerModel.SetConstraintValues)));
						}
						else
						{
							parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
						criteria.UpstreamCoolerModel.SingletonConstraintValue)));
						}
					}
					return conditional;
				}
				return conditional;
			}
			/// <summary>
			/// Returns a single-operand primary key: one attribute of the root entity, taken
			/// through the same table reference key the criteria use. Anything that orders or joins
			/// by key sees exactly one column.
			/// </summary>
			public override Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] GetPrimaryKeyAttributes()
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity = Model.GetEntity((JetBrains.Annotations.dh17u8.mf5ztghr("συτϙϏϘϞϿϙϏ", 3013)));
				return new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand [] { 
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("Ουϱϲϸγ", 1541))), 
				GetSimpleTableReference((JetBrains.Annotations.dh17u8.mf5ztghr("χμϾ", 1184)), entity))};
			}
			/// <summary>
			/// Runs the criteria of this type in a fixed order, then lets the base add the
			/// inherited criteria, then adds a type filter. For each criterion property that is
			/// set, a condition is added only if its Operator is non-null, while the ordering is
			/// registered whether or not an operator is set. Each Get* call may add bindings, so
			/// the order of the blocks below fixes the parameter indices. The value returned is the
			/// base result.
			/// </summary>
			public override bool MakeQueryFromCriteria(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryCriteria xcriteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional> conditions, 
				System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl.StructuredQueryFactory();
				// A cast, so passing any other criteria type throws InvalidCastException before
				// any condition or binding is added.
				Velroren.Production.Engineering.Model.StandardDomain.MelteToWetGasCompressorParameterBagAccessor.QueryCriteria criteria = (Velroren.Production.Engineering.Model.StandardDomain.MelteToWetGasCompressorParameterBagAccessor.QueryCriteria)xcriteria;
				bool result = true;
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity;
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference;
				// A null criterion property skips both the condition and the ordering for that
				// attribute.
				if(null != criteria.PumpModel)
				{
					// A criterion with only an ordering and no operator still affects the sort
					// order, but it adds no filter and no binding.
					if(null != criteria.PumpModel.Operator)
					{
						AddIfNonNull(conditions, GetPumpModel(criteria, parameterBindings));
					}
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference pumpModelReference = GetSimpleTableReference(
					(JetBrains.Annotations.dh17u8.mf5ztghr("χμϾ", 1184)), Model.GetEntity((JetBrains.Annotations.dh17u8.mf5ztghr("συτϙϏϘϞϿϙϏ", 3013))));
					// The ordering and rank are passed to AddOrderingIfNotNone for every set
					// criterion, whether or not a condition was added.
					AddOrderingIfNotNone(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(pumpModelReference.QueryEntity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("βαΓΆΑΈΙ΅Ζ΋", 63135))), 
					pumpModelReference), criteria.PumpModel.Ordering, criteria.PumpModel.OrderRank);
				}
				if(null != criteria.NumberOfBoostersInParallel)
				{
					if(null != criteria.NumberOfBoostersInParallel.Operator)
					{
						AddIfNonNull(conditions, GetNumberOfBoostersInParallel(criteria, parameterBindings));
					}
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference boostersReference = GetSimpleTableReference(
					(JetBrains.Annotations.dh17u8.mf5ztghr("χμϾ", 1184)), Model.GetEntity((JetBrains.Annotations.dh17u8.mf5ztghr("συτϙϏϘϞϿϙϏ", 3013))));
					AddOrderingIfNotNone(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(boostersReference.QueryEntity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("σχΜΕΚΘΙ", 45171))), 
					boostersReference), criteria.NumberOfBoostersInParallel.Ordering, criteria.NumberOfBoostersInParallel.OrderRank);
				}
				if(null != criteria.TuningFactor)
				{
					if(null != criteria.TuningFactor.Operator)
					{
						AddIfNonNull(conditions, GetTuningFactor(criteria, parameterBindings));
					}
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tuningFactorReference = GetSimpleTableReference(
					(JetBrains.Annotations.dh17u8.mf5ztghr("χμϾ", 1184)), Model.GetEntity((JetBrains.Annotations.dh17u8.mf5ztghr("συτϙϏϘϞϿϙϏ", 3013))));
					AddOrderingIfNotNone(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tuningFactorReference.QueryEntity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("φυϷϼϻ", 51029))), 
					tuningFactorReference), criteria.TuningFactor.Ordering, criteria.TuningFactor.OrderRank);
				}
				if(null != criteria.SpeedSetPoint)
				{
					if(null != criteria.SpeedSetPoint.Operator)
					{
						AddIfNonNull(conditions, GetSpeedSetPoint(criteria, parameterBindings));
					}
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference speedSetPointReference = GetSimpleTableReference(
					(JetBrains.Annotations.dh17u8.mf5ztghr("χμϾ", 1184)), Model.GetEntity((JetBrains.Annotations.dh17u8.mf5ztghr("συτϙϏϘϞϿϙϏ", 3013))));
					AddOrderingIfNotNone(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(speedSetPointReference.QueryEntity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("φφιυ", 96))), 
					speedSetPointReference), criteria.SpeedSetPoint.Ordering, criteria.SpeedSetPoint.OrderRank);
				}
				if(null != criteria.RecirculationRate)
				{
					if(null != criteria.RecirculationRate.Operator)
					{
						AddIfNonNull(conditions, GetRecirculationRate(criteria, parameterBindings));
					}
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference recirculationRateReference = GetSimpleTableReference(
					(JetBrains.Annotations.dh17u8.mf5ztghr("χμϾ", 1184)), Model.GetEntity((JetBrains.Annotations.dh17u8.mf5ztghr("συτϙϏϘϞϿϙϏ", 3013))));
					AddOrderingIfNotNone(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(recirculationRateReference.QueryEntity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("ΚΊΛΊΖΜΕΓΕ", 26628))), 
					recirculationRateReference), criteria.RecirculationRate.Ordering, criteria.RecirculationRate.OrderRank);
				}
				if(null != criteria.UpstreamCoolerModel)
				{
					if(null != criteria.UpstreamCoolerModel.Operator)
					{
						AddIfNonNull(conditions, GetUpstreamCoolerModel(criteria, parameterBindings));
					}
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference upstreamCoolerModelReference = GetSimpleTableReference(
					(JetBrains.Annotations.dh17u8.mf5ztghr("χμϾ", 1184)), Model.GetEntity((JetBrains.Annotations.dh17u8.mf5ztghr("συτϙϏϘϞϿϙϏ", 3013))));
					AddOrderingIfNotNone(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(upstreamCoolerModelReference.QueryEntity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("ΰίέέή", 53126))), 
					upstreamCoolerModelReference), criteria.UpstreamCoolerModel.Ordering, criteria.UpstreamCoolerModel.OrderRank);
				}
				if(null != criteria.UpstreamCoolerDuty)
				{
					if(null != criteria.UpstreamCoolerDuty.Operator)
					{
						AddIfNonNull(conditions, GetUpstreamCoolerDuty(criteria, parameterBindings));
					}
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference upstreamCoolerDutyReference = GetSimpleTableReference(
					(JetBrains.Annotations.dh17u8.mf5ztghr("χμϾ", 1184)), Model.GetEntity((JetBrains.Annotations.dh17u8.mf5ztghr("συτϙϏϘϞϿϙϏ", 3013))));
					AddOrderingIfNotNone(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(upstreamCoolerDutyReference.QueryEntity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("ςωϻϩϼϠϾϵϷϰ", 27573))), 
					upstreamCoolerDutyReference), criteria.UpstreamCoolerDuty.Ordering, criteria.UpstreamCoolerDuty.OrderRank);
				}
				if(null != criteria.DownstreamCoolerModel)
				{
					if(null != criteria.DownstreamCoolerModel.Operator)
					{
						AddIfNonNull(conditions, GetDownstreamCoolerModel(criteria, parameterBindings));
					}
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference downstreamCoolerModelReference = GetSimpleTableReference(
					(JetBrains.Annotations.dh17u8.mf5ztghr("χμϾ", 1184)), Model.GetEntity((JetBrains.Annotations.dh17u8.mf5ztghr("συτϙϏϘϞϿϙϏ", 3013))));
					AddOrderingIfNotNone(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(downstreamCoolerModelReference.QueryEntity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("ήέΰήέέ", 60210))), 
					downstreamCoolerModelReference), criteria.DownstreamCoolerModel.Ordering, criteria.DownstreamCoolerModel.OrderRank);
				}
				if(null != criteria.DownstreamCoolerDuty)
				{
					if(null != criteria.DownstreamCoolerDuty.Operator)
					{
						AddIfNonNull(conditions, GetDownstreamCoolerDuty(criteria, parameterBindings));
					}
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference downstreamCoolerDutyReference = GetSimpleTableReference(
					(JetBrains.Annotations.dh17u8.mf5ztghr("χμϾ", 1184)), Model.GetEntity((JetBrains.Annotations.dh17u8.mf5ztghr("συτϙϏϘϞϿϙϏ", 3013))));
					AddOrderingIfNotNone(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(downstreamCoolerDutyReference.QueryEntity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("ύπόϝϼϺϾϧϾ", 31766))), 
					downstreamCoolerDutyReference), criteria.DownstreamCoolerDuty.Ordering, criteria.DownstreamCoolerDuty.OrderRank);
				}
				if(null != criteria.MaxTemperature)
				{
					if(null != criteria.MaxTemperature.Operator)
					{
						AddIfNonNull(conditions, GetMaxTemperature(criteria, parameterBindings));
					}
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference maxTemperatureReference = GetSimpleTableReference(
					(JetBrains.Annotations.dh17u8.mf5ztghr("χμϾ", 1184)), Model.GetEntity((JetBrains.Annotations.dh17u8.mf5ztghr("συτϙϏϘϞϿϙϏ", 3013))));
					AddOrderingIfNotNone(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(maxTemperatureReference.QueryEntity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("ϳϷϷϘϲϮϱϸϲϱ", 29408))), 
					maxTemperatureReference), criteria.MaxTemperature.Ordering, criteria.MaxTemperature.OrderRank);
				}
				// The base adds its own conditions and bindings after this class's, so its
				// parameter indices start at whatever count the criteria above left.
				result = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
				// The reference stored under this key is replaced with a new one for the root
				// entity. The type filter built below goes through GetSimpleTableReference with
				// the same key.
				TableReferences[JetBrains.Annotations.dh17u8.mf5ztghr("χμϾ", 1184)] = 
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity((JetBrains.Annotations.dh17u8.mf5ztghr("συτϙϏϘϞϿϙϏ", 3013))), (JetBrains.Annotations.dh17u8.mf5ztghr("χμϾ", 1184)));
				entity = Model.GetEntity((JetBrains.Annotations.dh17u8.mf5ztghr("συτϙϏϘϞϿϙϏ", 3013)));
				tableReference = GetSimpleTableReference((JetBrains.Annotations.dh17u8.mf5ztghr("χμϾ", 1184)), entity);
				// The type filter is added after the base call, and its parameter index is read as
				// the count at this moment. Example: if the criteria and the base left five
				// bindings, this operand uses index 5.
				conditions.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute((JetBrains.Annotations.dh17u8.mf5ztghr("υήϮϳΞΘΡΤ", 2802))), tableReference),
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO,
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, 
					(JetBrains.Annotations.dh17u8.mf5ztghr("ϰϸ϶ϭΝΝΐν", 61914)), 0)));
				// This Add must follow the operand above with no other Add in between. That way
				// the fixed type string lands at the index the operand recorded, which is 5 in the
				// example above.
				parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
				JetBrains.Annotations.dh17u8.mf5ztghr("Њ·ΐϽνϯΉΠͺ·", 3013))));
				return result;
			}
			/// <summary>
			/// A one-element static array shared by all QueryProcessor instances and returned by
			/// GetConcreteSubtypeNames as is.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames = new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("ΠΟΝΒ·ΐϽνϯΉΠͺ·", 3013) };
		}
		#endregion // Query Processor
	}
}
