/*
 * Maps the Pipe entity onto the Seabed data store. It creates, caches and deletes PipeSeabedImpl
 * objects, translates facade property names into store attribute names, and builds the select
 * queries that list every pipe or test whether a root part belongs to one. FindAllImpl and
 * IsCompatibleRootPart run static queries through the data source cache. These queries are built
 * lazily against the current meta model and bound with the "Pipe" tag. Explicit interface members
 * for the base entity accessors forward to this class's own GetImpl, HasImpl and MakeNewImpl. The
 * nested QueryProcessor turns PipeAccessor criteria into conditions and positional parameter
 * bindings, and it finishes by adding a Tag = "Pipe" condition.
 */
#pragma warning disable 219 // remove unused variable warning
#pragma warning disable 1591 // remove documention warning

namespace Velroren.Production.Engineering.Model.StandardDomain
{
   using System;
   using System.Collections;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Diagnostics.CodeAnalysis;
   using System.Runtime.CompilerServices;

   using JetBrains.Annotations;

   using Velroren.Production.Common.Diagnostics;
   using Velroren.Production.Engineering.Model.Infrastructure;
   using Velroren.Production.Engineering.Model.Infrastructure.Data;
   using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
   using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
   using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

   /// <summary>
   /// <b>PipeSeabedImplAccessor</b> is the implementation accessor for <see cref="IImplPipe"/> mapped to the Seabed data store.
   /// </summary>
   [ExcludeFromCodeCoverage]
   [Description("<b>PipeSeabedImplAccessor</b> is the implementation accessor for IImplPipe mapped to the Seabed data store.")]
   public class PipeSeabedImplAccessor : ImplAccessor<IImplPipe>, IAbstractEntityImplAccessor<IImplPipeBase>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
   {   
        /// <summary>
        /// Meta model that the cached queries were built against. Both query builders read and
        /// overwrite this one field. If the find-all query is built for model A and the
        /// compatible-root-part query is then built for model B, the field holds B, so the next
        /// find-all call rebuilds its query.
        /// </summary>
        private static IModel ms_CachedMetaModel;
        /// <summary>
        /// Lazily built find-all query. It is reused only while the meta model reference matches
        /// ms_CachedMetaModel.
        /// </summary>
        private static ISelectQuery ms_FindAllQuery;
        /// <summary>
        /// Lazily built query used by IsCompatibleRootPart. It follows the same reuse rule as
        /// ms_FindAllQuery.
        /// </summary>
        private static ISelectQuery ms_CompatibleRootPartQuery;

        /// <summary>
        /// Private constructor, reached only through Create. It hooks this accessor's own
        /// ImplRemoving event so every removal first passes through
        /// PipeSeabedImplAccessor_ImplRemoving.
        /// </summary>
        private PipeSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            // Subscribing here means the facade accessor gets a chance to veto each removal before
            // it happens.
            this.ImplRemoving += PipeSeabedImplAccessor_ImplRemoving;
        }

        /// <summary>
        /// Returns the shared "Pipe" model type, which FindAllImpl and IsCompatibleRootPart pass to
        /// the cache as the type of the objects being looked up.
        /// </summary>
        protected override StringDataModelType DataModelType { get { return ms_DataModelType; } }

        /// <summary>
        /// Exposes the protected OnImplRemoving to internal callers without widening its access.
        /// </summary>
        internal bool OnImplRemovingPublic(IImplPipe impl) { return this.OnImplRemoving(impl); }

        internal static PipeSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new PipeSeabedImplAccessor(dataSource, host, associationService);  
        }
      
     
        /// <summary>
        /// Gets the cached find-all query and binds its single parameter, index 0 (the Tag
        /// predicate), to "Pipe". The cache then returns the matching root parts with ZERO_OR_MORE
        /// cardinality.
        /// </summary>
        protected override IList<IDictionaryObjectEx> FindAllImpl()
        {
            ISelectQuery query = ms_FindAllUsingClause(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
           return OdtDataSource.Cache.FindObject(DataModelType, OdtDataSource, query, new IValueOperand[] { StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("Pipe")) }, Cardinality.ZERO_OR_MORE);
        }
       

        /// <summary>
        /// The explicit IAbstractEntityImplAccessor members for the three base types all forward to
        /// the same GetImpl, so a lookup through any base interface yields the Pipe impl.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId modelItemDurableId)
        { 
            return GetImpl(modelItemDurableId); 
        }
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId namedItemDurableId)
        { 
            return GetImpl(namedItemDurableId); 
        }
        IImplPipeBase IAbstractEntityImplAccessor<IImplPipeBase>.GetImpl(DurableId pipeBaseDurableId)
        { 
            return GetImpl(pipeBaseDurableId); 
        }

        /// <summary>
        /// Resolves a facade property name to a part and its attributes. Every name listed here
        /// lives on the root part, so partName is null. Most names map to an attribute of the same
        /// name. The exceptions are "$tag$" to Name, "$description$" to Description, "$comment$" to
        /// Comment, and "CockcroftLathamErosionModel.ConstantCValue" to ConstantCValue. Matching
        /// uses case-sensitive string equality. The method returns true on a match.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            if ("$underlyingType$" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "$underlyingType$" };
                return true;
            }
            if ("$components$" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "$components$" };
                return true;
            }
            if ("$numberOfComponents$" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "$numberOfComponents$" };
                return true;
            }
            if ("$associations$" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "$associations$" };
                return true;
            }
            if ("ErosionDesignAllowableWearRate" == propertyName) 
            {
                partName = null;
                attributeNames = new string[] { "ErosionDesignAllowableWearRate" };
                return true;
            }
            if ("TaggedIdentifier" == propertyName) 
            {
                partName = null;
                attributeNames = new string[] { "TaggedIdentifier" };
                return true;
            }
            if ("EnterOD" == propertyName) 
            {
                partName = null;
                attributeNames = new string[] { "EnterOD" };
                return true;
            }
            if ("Category" == propertyName) 
            {
                partName = null;
                attributeNames = new string[] { "Category" };
                return true;
            }
            if ("CleaningOwnership" == propertyName) 
            {
                partName = null;
                attributeNames = new string[] { "CleaningOwnership" };
                return true;
            }
            if ("Network" == propertyName) 
            {
                partName = null;
                attributeNames = new string[] { "Network" };
                return true;
            }
            if ("PipeNetworkPath" == propertyName) 
            {
                partName = null;
                attributeNames = new string[] { "PipeNetworkPath" };
                return true;
            }
            if ("ExitOD" == propertyName) 
            {
                partName = null;
                attributeNames = new string[] { "ExitOD" };
                return true;
            }
            if ("ExitID" == propertyName) 
            {
                partName = null;
                attributeNames = new string[] { "ExitID" };
                return true;
            }
            if ("Impl" == propertyName) 
            {
                partName = null;
                attributeNames = new string[] { "Impl" };
                return true;
            }
            // "$tag$" is stored in the Name attribute. The Tag attribute used by the queries below
            // is a different column.
            if ("$tag$" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "Name" };
                return true;
            }
            if ("$description$" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "Description" };
                return true;
            }
            if ("$comment$" == propertyName) 
            {
                partName = null;
                attributeNames = new string[] { "Comment" };
                return true;
            }
            // The dotted property path is stored under only its last segment.
            if ("CockcroftLathamErosionModel.ConstantCValue" == propertyName) 
            {
                partName = null;
                attributeNames = new string[] { "ConstantCValue" };
                return true;
            }
            if ("TubingID" == propertyName) 
            {
                partName = null;
                attributeNames = new string[] { "TubingID" };
                return true;
            }
            if ("HeatTransfer" == propertyName) 
            {
                partName = null;
                attributeNames = new string[] { "HeatTransfer" };
                return true;
            }

			// Any name not matched above, for example "Length", is resolved by the base accessor.
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// Looks up the Pipe entity and the ROOT table reference, then returns an empty array. This
        /// override adds nothing to the conditions, parameter bindings, joins or other attribute
        /// lists it is given.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, ImplAccessor<IImplPipe>.GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            IEntityDefinition entity = metaModel.GetEntity("Pipe");
            ISimpleTableReference rootTableReference = getSimpleTableReference("ROOT", entity);

            return new string[] { 
                };
        }

        /// <summary>
        /// The HasImpl forwarders for each base interface share this class's HasImpl, so a pipe is
        /// found whichever interface is used to ask.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplPipeBase>.HasImpl(DurableId pipeBaseDurableId)
        { 
            return HasImpl(pipeBaseDurableId); 
        }

        bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId namedItemDurableId)
        { 
            return HasImpl(namedItemDurableId); 
        }
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId modelItemDurableId)
        { 
            return HasImpl(modelItemDurableId); 
        }

        /// <summary>
        /// Handles ImplRemoving. It converts the impl to its Pipe facade and gets that facade's
        /// accessor. Removal is cancelled only when a facade exists and OnFacadeDeleting returns
        /// false. When there is no facade, removal goes on. The cast to
        /// Accessor&lt;Pipe,IImplPipe&gt; throws if the host returns a different accessor type.
        /// </summary>
        private void PipeSeabedImplAccessor_ImplRemoving(object sender, ImplDeletingEventArgs<IImplPipe> implDeletingArg)
        {
	        Pipe facade = this.Host.Admin.ToFacade<Pipe>(implDeletingArg.Impl);
            Accessor<Pipe,IImplPipe> facadeAccessor = (Accessor<Pipe,IImplPipe>)this.Host.Admin.GetFacadeAccessor(implDeletingArg.Impl);
	        if (facade != null && !facadeAccessor.OnFacadeDeleting(facade))
	        {
		        implDeletingArg.SetCancelled();
		        return;
	        }
        }

        /// <summary>
        /// Builds a new impl from name/value init pairs. Unlike the root-part overload, this method
        /// itself neither registers the impl in ImplCache nor builds a facade.
        /// </summary>
        protected override IImplPipe MakeNewImpl(object[] initValuePairs)
        {
            return new PipeSeabedImpl(this.Cache, this, this.DataSource, initValuePairs);
        }


        /// <summary>
        /// Because the argument is an IDictionaryObjectEx, this call binds to the root-part
        /// overload below, not to the object[] overload. That means the impl gets registered and
        /// its facade is built.
        /// </summary>
        IImplPipeBase IAbstractEntityImplAccessor<IImplPipeBase>.MakeNewImpl(IDictionaryObjectEx initValuePairs)
        { 
            return MakeNewImpl(initValuePairs); 
        } 

        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx initValuePairs)
        { 
            return MakeNewImpl(initValuePairs); 
        } 
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx initValuePairs)
        { 
            return MakeNewImpl(initValuePairs); 
        } 
        /// <summary>
        /// Wraps an existing root part, which must be a DataObject or the cast throws. The impl is
        /// registered in ImplCache first, and then the Pipe facade is built from it before the impl
        /// is returned.
        /// </summary>
        protected override IImplPipe MakeNewImpl(IDictionaryObjectEx rootPart)
        { 
            IImplPipe derivedImpl = new PipeSeabedImpl(this.Cache, this, this.DataSource, (DataObject)rootPart);
            this.ImplCache.Register(derivedImpl);
            // For now materialize the facade as well so that it is available
			this.Host.Admin.ToFacade<Pipe>(derivedImpl);
		    return derivedImpl;
        }
        
        /// <summary>
        /// Each meta model gets a nested Pipe QueryProcessor, which builds criteria-based queries
        /// for this accessor.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel) 
        { 
            return new QueryProcessor(metaModel);
        }

        /// <summary>
        /// Builds SELECT HeatTransferImpl, PipewayStream, Impl FROM Pipe T1 WHERE Tag = parameter 0
        /// (VARCHAR), with no ordering. The result is cached until a different meta model reference
        /// is passed in.
        /// </summary>
        private static ISelectQuery ms_FindAllUsingClause(IModel metaModel, IStructuredQueryFactory queryFactory)
        {
            if (ms_FindAllQuery != null && metaModel == ms_CachedMetaModel)
            {
                return ms_FindAllQuery;
            }
            IEntityDefinition entity = metaModel.GetEntity("Pipe");
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "T1");
            IAttributeExpression selection = queryFactory.CreateAttributeExpression(false, false, new IOperand[] {
                queryFactory.CreateAttributeOperand(entity.GetAttribute("HeatTransferImpl"), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("PipewayStream"), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("Impl"), table) });
            ms_FindAllQuery = queryFactory.CreateSelectQuery(selection, table,
                queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("Tag"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "Varchar", 0)),
                (IOrderSpecification[])null);
            // Records which meta model the cached query belongs to. This field is shared with
            // ms_CompatibleRootPartUsingClause.
            ms_CachedMetaModel = metaModel;
            return ms_FindAllQuery;
        }

        /// <summary>
        /// Builds SELECT Impl FROM Pipe T1 WHERE Tag = parameter 0 (VARCHAR) AND Impl = parameter 1
        /// (INTEGER). IsCompatibleRootPart binds these parameters to "Pipe" and to the candidate's
        /// Impl value.
        /// </summary>
        private static ISelectQuery ms_CompatibleRootPartUsingClause(IModel metaModel, IStructuredQueryFactory queryFactory)
        {
            if (ms_CompatibleRootPartQuery != null && metaModel == ms_CachedMetaModel)
            {
                return ms_CompatibleRootPartQuery;
            }
            IEntityDefinition entity = metaModel.GetEntity("Pipe");
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "T1");
            IAttributeExpression selection = queryFactory.CreateAttributeExpression(false, false, new IOperand[] {
                queryFactory.CreateAttributeOperand(entity.GetAttribute("Impl"), table) });
            ms_CompatibleRootPartQuery = queryFactory.CreateSelectQuery(selection, table,
                queryFactory.CreateBinaryConditional(
                    queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("Tag"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "Varchar", 0)),
                    LogicalOperator.AND,
                    queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("Impl"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, "Integer", 0))),
                (IOrderSpecification[])null);
            // Overwrites the shared meta model marker, which can make the find-all query rebuild
            // on its next use.
            ms_CachedMetaModel = metaModel;
            return ms_CompatibleRootPartQuery;
        }

        /// <summary>
        /// The steps short-circuit in order. An impl that is not IsGood returns false without
        /// touching the store. Otherwise the Seabed impl's own Delete must succeed before the base
        /// accessor removes it. The cast throws if impl is not a PipeSeabedImpl.
        /// </summary>
        public override bool DeleteImpl(IImplPipe impl)
        {
            return ((IDomainObjectImpl)impl).IsGood && ((PipeSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }

        /// <summary>
        /// The base check runs first. Then the row is looked up by Tag "Pipe" and by its own Impl
        /// key with ZERO_OR_ONE cardinality. For example, an object whose Impl is 42 is compatible
        /// only if the Pipe row found for Impl 42 is that same object.
        /// </summary>
        public override bool IsCompatibleRootPart(IDictionaryObjectEx obj)
        {
            if (base.IsCompatibleRootPart(obj))
            {
                ISelectQuery query = ms_CompatibleRootPartUsingClause(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                return OdtDataSource.Cache.FindObject(DataModelType, OdtDataSource, query, new IValueOperand[] {
                    StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("Pipe")),
                    StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((object)obj.GetInt("Impl"), QueryDataTypes.INTEGER, "Integer")) }, Cardinality.ZERO_OR_ONE).Contains(obj);
            }
            return false;
        }

        /// <summary>
        /// The "HeatTransfer" relationship is primed as a simple forward link to PipeHeatTransfer
        /// through the HeatTransferImpl attribute, which the find-all query also selects. Every
        /// other relationship name goes to the base accessor.
        /// </summary>
        public override ICollection<IDomainObjectImpl> PrimeRelationship(IEnumerable<IImplPipe> objects, string relationshipName, string[] propertyNames)
        {
            if (relationshipName == "HeatTransfer")
            {
                return PrimeSimpleForwardRelationship<IImplPipeHeatTransfer>(objects, "PipeHeatTransfer", "HeatTransferImpl", propertyNames);
            }
            return base.PrimeRelationship(objects, relationshipName, propertyNames);
        }

        /// <summary>
        /// Static model type shared by every instance and returned by DataModelType.
        /// </summary>
        private static StringDataModelType ms_DataModelType = new StringDataModelType("Pipe");
   
        /// <summary>
        /// Query processor for Pipe criteria. It extends the PipeBase processor, roots its queries
        /// at the Pipe entity, and reports Pipe as the only concrete subtype.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : PipeBaseSeabedImplAccessor.QueryProcessor
        {
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }

            protected override string RootEntityTypeName { get { return "Pipe"; } }
    
            /// <summary>
            /// Returns the shared single-entry array of concrete subtype names.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames() { return ms_ConcreteSubtypeNames; }

     
           /// <summary>
           /// Builds the EnterOD condition on the ROOT table's "$underlyingType$" attribute.
           /// IS_NULL and IS_NOT_NULL produce a unary predicate and add no binding. BETWEEN and
           /// NOT_BETWEEN return null and add no binding. Every other operator gets a binary
           /// predicate whose parameter index is the current binding count, and the value is
           /// appended right after so it lands at that index. With two bindings already present,
           /// the parameter is index 2.
           /// </summary>
           protected IConditional GetEnterOD(PipeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional cond = null;
                ISimpleTableReference t = GetSimpleTableReference("ROOT", Model.GetEntity("Pipe"));
			    if (criteria.EnterOD.Operator == PredicateOperator.IS_NULL || criteria.EnterOD.Operator == PredicateOperator.IS_NOT_NULL)
			    {
				    cond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(t.QueryEntity.GetAttribute("$underlyingType$"), t), criteria.EnterOD.Operator);
                    return cond;
                }
                else if (criteria.EnterOD.Operator != PredicateOperator.BETWEEN && criteria.EnterOD.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(t.QueryEntity.GetAttribute("$underlyingType$"), t), criteria.EnterOD.Operator, 
                                                                             StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Integer"));
                    // For set operators the values are read as a List<bool>, and each one is
                    // converted to an int by ConvertToInt32Internal. The whole array is bound as
                    // one parameter.
                    if (criteria.EnterOD.SetConstraintValues != null)
                    {
                        int[] vals = new int[criteria.EnterOD.SetConstraintValues.Count];
                        List<bool> sv = (List<bool>)criteria.EnterOD.SetConstraintValues;
                        for (int i = 0; i < criteria.EnterOD.SetConstraintValues.Count; i++)
                        {
                            vals[i] = NamedItemSeabedImpl.ConvertToInt32Internal(sv[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(vals)));
                    }
                    else
                    {
                        // Without set values, only the singleton value is converted and bound.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.EnterOD.SingletonConstraintValue))));
                    }
                    return cond;
                }
                return cond;
         
            }


            /// <summary>
            /// Builds the Network condition on the ROOT table's PipewayStream attribute, which is
            /// compared with the integer Impl key of each network's root part. IS_NULL and
            /// IS_NOT_NULL need no binding. EQUAL_TO, NOT_EQUAL_TO, IN and NOT_IN bind the key or
            /// keys at the next parameter index.
            /// </summary>
            protected IConditional GetNetwork(PipeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition pipewayEntity = this.Model.GetEntity("Pipe");
                IModel model = this.Model;
                ISimpleTableReference t = GetSimpleTableReference("ROOT", Model.GetEntity("Pipe"));
				if (criteria.Network.Operator == PredicateOperator.IS_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(pipewayEntity.GetAttribute("PipewayStream"), t), PredicateOperator.IS_NULL);
				}
				else if (criteria.Network.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(pipewayEntity.GetAttribute("PipewayStream"), t), PredicateOperator.IS_NOT_NULL);
				}
				else if (criteria.Network.Operator == PredicateOperator.EQUAL_TO)
				{
					IConditional cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(pipewayEntity.GetAttribute("PipewayStream"), t), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Integer"));
					// The network facade is turned into its Seabed impl. Its root part is fetched
					// with EnsureExists, and the part's Impl integer is bound.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((this.ToImpl<NetworkSeabedImpl>(criteria.Network.SingletonConstraintValue)).GetRootPart(EntityCreateOption.EnsureExists).GetInt("Impl"))));
					return cond;
				}
				else if (criteria.Network.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(pipewayEntity.GetAttribute("PipewayStream"), t), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Integer"));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((this.ToImpl<NetworkSeabedImpl>(criteria.Network.SingletonConstraintValue)).GetRootPart(EntityCreateOption.EnsureExists).GetInt("Impl"))));
					return cond;
				}
				else if (criteria.Network.Operator == PredicateOperator.IN)
				{
					IConditional cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(pipewayEntity.GetAttribute("PipewayStream"), t), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Integer"));
					// For IN, the set values are read as an IList<Network> and each is converted
					// to its root part's Impl key. If no set is given, the singleton's key is
					// bound instead.
					if (criteria.Network.SetConstraintValues != null)
					{
						int[] vals = new int[criteria.Network.SetConstraintValues.Count];
						for (int i = 0; i < criteria.Network.SetConstraintValues.Count; i++)
						{
							vals[i] = (this.ToImpl<NetworkSeabedImpl>(((IList<Network>)criteria.Network.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.EnsureExists).GetInt("Impl");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(vals)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((this.ToImpl<NetworkSeabedImpl>(criteria.Network.SingletonConstraintValue)).GetRootPart(EntityCreateOption.EnsureExists).GetInt("Impl"))));
					}
					return cond;
				}
				else if (criteria.Network.Operator == PredicateOperator.NOT_IN)
				{
					IConditional cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(pipewayEntity.GetAttribute("PipewayStream"), t), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Integer"));
					// NOT_IN binds its keys the same way as IN.
					if (criteria.Network.SetConstraintValues != null)
					{
						int[] vals = new int[criteria.Network.SetConstraintValues.Count];
						for (int i = 0; i < criteria.Network.SetConstraintValues.Count; i++)
						{
							vals[i] = (this.ToImpl<NetworkSeabedImpl>(((IList<Network>)criteria.Network.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.EnsureExists).GetInt("Impl");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(vals)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((this.ToImpl<NetworkSeabedImpl>(criteria.Network.SingletonConstraintValue)).GetRootPart(EntityCreateOption.EnsureExists).GetInt("Impl"))));
					}
					return cond;
				}
				// Any other operator, such as BETWEEN, yields null. MakeQueryFromCriteria then
				// returns false.
				return null;
            }


        
            /// <summary>
            /// The primary key is the Impl attribute of the ROOT table.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition entity = Model.GetEntity("Pipe");
                return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("Impl"), GetSimpleTableReference("ROOT", entity)) };
            }

             
            /// <summary>
            /// Adds conditions in this order: EnterOD, then Network, then the base processor's
            /// criteria, then Tag = "Pipe". Parameter indices follow the same order. For example,
            /// EnterOD EQUAL_TO takes index 0, Network IN takes index 1, the base adds its own, and
            /// Tag takes the final count. The method returns the base result, or false when the
            /// Network operator is unsupported.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                var sqf = new StructuredQueryFactory();
                PipeAccessor.QueryCriteria criteria = (PipeAccessor.QueryCriteria)(AbstractQueryCriteria)xcriteria;
                bool baseRow = true;

				if (criteria.EnterOD != null)
				{
                    // A null operator skips only the EnterOD condition. The ordering below is
                    // still applied.
                    if(criteria.EnterOD.Operator != null)
                    AddIfNonNull(conditions, GetEnterOD(criteria, parameterBindings));
					ISimpleTableReference t = GetSimpleTableReference("ROOT", Model.GetEntity("Pipe"));
					// Ordering for EnterOD is applied to the same "$underlyingType$" attribute,
					// using the criteria's ordering and rank.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(t.QueryEntity.GetAttribute("$underlyingType$"), t), criteria.EnterOD.Ordering, criteria.EnterOD.OrderRank);
				}
				if (criteria.Network != null)
				{
					IConditional errCond = GetNetwork(criteria, parameterBindings);
                    if (errCond != null)
                    {
                        AddIfNonNull(conditions, errCond);
                    }
                    else
                    {
                        // Returning here skips the base criteria and the Tag condition. An EnterOD
                        // condition and its binding may already have been added to the lists.
                        return false;
                    }
					// Ordering by Network is rejected only after its condition and binding have
					// been added.
					if (criteria.Network.Ordering != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Ordering.None)
					{
						throw new NotSupportedException();
					}
				}

	            baseRow = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                var entityName = "Pipe";

                // ROOT is replaced with a fresh reference under the same alias after the base
                // processor has run. The Tag predicate below is built on that new reference.
                TableReferences["ROOT"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(entityName), "ROOT");
                var entity = Model.GetEntity(entityName);
                var table = GetSimpleTableReference("ROOT", entity);
                // The Tag parameter index is taken from the binding count just before "Pipe" is
                // appended, which keeps each parameter and its binding aligned.
                conditions.Add(StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("Tag"), table), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.VARCHAR, "Varchar")));
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(entityName)));
                return baseRow;
                }

            /// <summary>
            /// Single concrete subtype name, returned by GetConcreteSubtypeNames.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new string[] { "Pipe" };
        }

   }
}
