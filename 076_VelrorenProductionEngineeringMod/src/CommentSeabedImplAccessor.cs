/*
 * Connects comment entities to the Seabed data store. The accessor builds comment impls either
 * from a stored root part or from initial value pairs, and maps each comment property to the
 * attribute that holds it. Each instance hooks its own ImplRemoving event in the constructor, so
 * the matching Comment facade's accessor can cancel a removal. The nested QueryProcessor turns
 * comment query criteria into conditions, ordering entries and positional parameter bindings
 * against alias "12d0" of entity "MCD9W_00FV009U", then passes the rest of the criteria to the
 * equipment query processor it derives from. The same entity name string appears in
 * s_DataModelType, RootEntityTypeName, the subtype list and every entity lookup, so all of them
 * must change together.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Linq;
    using System.Diagnostics.CodeAnalysis;
    using System.ComponentModel;                // for Description
    using System.Collections;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
    using Velroren.Production.Engineering.Model.Infrastructure.Data; // for DurableId
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;

    /// <summary>
    /// <b>CommentSeabedImplAccessor</b> is the implementation accessor for IImplComment
    /// mapped to the Seabed data store.
    /// </summary>
    [Description("<b>CommentSeabedImplAccessor</b> is the implementation accessor for IImplComment mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class CommentSeabedImplAccessor : ImplAccessor<IImplComment>,
        IAbstractEntityImplAccessor<IImplEquipment>,
        IAbstractEntityImplAccessor<IImplNamedItem>,
        IAbstractEntityImplAccessor<IImplModelItem>        
    {
        #region More Public Interface Methods

        /// <summary>
        /// Private, so instances come only from Create. All three dependencies go straight to the
        /// base accessor, which later exposes them through members such as DataSource and Host.
        /// </summary>
        private CommentSeabedImplAccessor(OdtDataSource dataSource,
                IDomainObjectHost host,
                IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            // Subscribing here ties the veto handler to the instance for its whole life. Without
            // it, the Comment facade's accessor would get no chance to cancel a removal announced
            // through ImplRemoving. Nothing in this class unsubscribes.
            base.ImplRemoving += HandleImplRemoving;
        }

        #region IImplAccessor

        /// <summary>
        /// DataModelType uniquely identifies the type of the application's data model.
        /// </summary>
        protected override StringDataModelType DataModelType { get { return s_DataModelType; } }

        /// <summary>
        /// Re-exposes the protected base OnImplRemoving to the assembly with the comment impl type,
        /// so code outside the class hierarchy can raise the removal check that HandleImplRemoving
        /// answers.
        /// </summary>
        internal bool OnImplRemoving(IImplComment impl) { return base.OnImplRemoving(impl); }

        #endregion // IImplAccessor

        /// <summary>
        /// Factory used in place of the private constructor. Each call returns a new accessor with
        /// its own ImplRemoving subscription; nothing here caches or reuses earlier instances.
        /// </summary>
        internal static CommentSeabedImplAccessor Create(OdtDataSource dataSource,
                IDomainObjectHost host,
                IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new CommentSeabedImplAccessor(dataSource, host, associationService);
        }

        /// <summary>
        /// The three explicit GetImpl implementations let callers that know a comment only as a
        /// model item, named item or equipment look it up by DurableId. Each calls the shared
        /// GetImpl and returns its result as the wider interface, which compiles only because that
        /// result converts implicitly to each of these interfaces.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId idToFind)
        {
            return GetImpl(idToFind);
        }

        /// <summary>
        /// Named-item view of the same lookup. Its behaviour for an unknown id is whatever the
        /// shared GetImpl does.
        /// </summary>
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId idToFind)
        {
            return GetImpl(idToFind);
        }

        /// <summary>
        /// Equipment view of the lookup, so code that resolves equipment ids through this interface
        /// also reaches comments.
        /// </summary>
        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.GetImpl(DurableId idToFind)
        {
            return GetImpl(idToFind);
        }

        /// <summary>
        /// Resolves a comment property name to where it is stored. For every name handled here the
        /// part is null and there is one attribute: either the same name or, for Description,
        /// Label, Name and SystemManagedFlag, a PART_ prefixed attribute. The == comparison is
        /// ordinal and case sensitive, so "content" matches no branch and goes to the base.
        /// Example: "Label" sets partName to null, sets attributeNames to {"PART_LABEL"} and
        /// returns true.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            // Each branch assigns both out parameters before returning true, as C# requires. A new
            // one-element array is created on every call, so a caller may change it without
            // affecting later results.
            if ("Content" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "Content" };
                return true;
            }

            if ("FontName" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "FontName" };
                return true;
            }

            if ("FontSize" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "FontSize" };
                return true;
            }

            if ("FontColor" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "FontColor" };
                return true;
            }

            if ("BackgroundColor" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "BackgroundColor" };
                return true;
            }

            if ("CharactersPerLine" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "CharactersPerLine" };
                return true;
            }

            // X and Y are stored like the comment attributes above: no part, and an attribute with
            // the same name as the property.
            if ("X" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "X" };
                return true;
            }

            if ("Y" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "Y" };
                return true;
            }

            // IdLong is also the single primary key attribute that
            // QueryProcessor.GetPrimaryKeyAttributes returns.
            if ("IdLong" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "IdLong" };
                return true;
            }

            // From here on the property name and the attribute name differ. Description is kept
            // under PART_DESCRIPTION, so anything addressing storage by the property name must go
            // through this mapping.
            if ("Description" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "PART_DESCRIPTION" };
                return true;
            }

            // Label, like Description, maps to a PART_ prefixed attribute instead of its own name.
            if ("Label" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "PART_LABEL" };
                return true;
            }

            if ("Name" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "PART_NAME" };
                return true;
            }

            if ("SystemManagedFlag" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "PART_SYSTEM_MANAGED_FLAG" };
                return true;
            }

            // The three UnresolvedProperty names map to attributes of the same names, like the
            // plain attributes above.
            if ("UnresolvedProperty1" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "UnresolvedProperty1" };
                return true;
            }

            if ("UnresolvedProperty2" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "UnresolvedProperty2" };
                return true;
            }

            if ("UnresolvedProperty3" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "UnresolvedProperty3" };
                return true;
            }

            // Any name not listed, including differently cased forms of the names above, is
            // resolved by the base accessor, which sets the out values and the result for it.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }      
        
        /// <summary>
        /// Adds no part-specific filtering. This method's own code writes nothing to conditions,
        /// parameterBindings, joins or otherAttributes. It returns an empty array whatever partName
        /// holds, including null. This fits GetPartAndAttributeForProperty, which gives a null part
        /// for every property it maps.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel,
                IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences,
                IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            IEntityDefinition simpleEntity = metaModel.GetEntity("MCD9W_00FV009U");
            ISimpleTableReference simpleTableReference = getSimpleTableReference("12d0", simpleEntity);

            string.IsNullOrEmpty(partName);


            // An empty array rather than null, so callers can iterate the result without a null
            // check.
            return new string[] { };
        }

        #endregion // More Public Interface Methods

        #region IImplAccessor

        #region Reference query member helpers
        /// <summary>
        /// The three explicit HasImpl implementations answer existence checks made through the
        /// equipment, named item and model item views. Each calls the one shared HasImpl with the
        /// given id.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplEquipment>.HasImpl(DurableId idToFindPart)
        {
            return HasImpl(idToFindPart);
        }

        bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId idToFindPart)
        {
            return HasImpl(idToFindPart);
        }

        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId idToFindPart)
        {
            return HasImpl(idToFindPart);
        }

        #endregion // Reference query member helpers

        /// <summary>
        /// Make a new comment impl, register it in the impl cache,
        /// and return it.
        /// </summary>
        /// <param name="rootPart">Part that stores the ID.</param>
        /// <returns>The new comment impl.</returns>
        protected override IImplComment MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // Create new Comment impl and register it
            IImplComment impl;
            // Wraps the stored root part in a new Seabed impl that shares this accessor's cache
            // and data source. The cast to IDictionaryObject throws InvalidCastException if the
            // passed object does not implement it; a null root part passes the cast unchanged.
            impl = new CommentSeabedImpl(
                Cache,
                this,
                DataSource,
                (IDictionaryObject)rootPart
                );

            // Registration comes before the ToFacade call and before the return. The new impl is
            // therefore already in ImplCache when Host.Admin.ToFacade receives it and when the
            // caller gets it. The facade returned by ToFacade is not kept here; HandleImplRemoving
            // fetches it again through the same call.
            ImplCache.Register(impl);

            // create a corresponding facade
            Host.Admin.ToFacade<Comment>(impl);

            // return it to caller
            return impl;
        }
        
        /// <inheritdoc/>
        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // All three explicit MakeNewImpl variants run the protected root-part overload above.
            // An impl created through any view is therefore registered and given a facade the same
            // way.
            return MakeNewImpl(rootPart);
        }

        /// <inheritdoc/>
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <inheritdoc/>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Make a new comment impl from the given initial values.
        /// </summary>
        /// <param name="initValuePairs">Initial property values.</param>
        /// <returns>The new comment impl.</returns>
        protected override IImplComment MakeNewImpl(object[] initValuePairs)
        {
            // Unlike the root-part overload, this one builds the impl from the initial value pairs
            // as given. It does not register the impl in ImplCache or call ToFacade in this
            // method.
            return new CommentSeabedImpl(
                Cache,
                this,
                DataSource,
                initValuePairs);
        }

        #region Query 
        /// <summary>
        /// Make a new QueryProcessor for this ImplAccessor
        /// </summary>
        /// <param name="metaModel"></param>
        /// <returns>new query processor associated with metaModel</returns>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            // Creates a new processor bound to the given meta model on every call; nothing here
            // caches it.
            return new QueryProcessor(metaModel);
        }
        #endregion

        #endregion // IImplAccessor

        #region Remove Members
        // Overrides of this method of base class should delete the given impl object (already of the correct type)
        // from the data source. Part-level deletions by ODL structure (e.g., CascadeDeleteAlways) need not be handled here;
        // only external attributes and associations specific to this entity (by its type and semantics) need be handled here.
        /// <summary> Removes this object from the current database. </summary>
        /// <returns>True if successful; false otherwise.</returns>
        /// <param name="impl">The impl object being removed.</param>
        public override bool DeleteImpl(IImplComment impl)
        {
            // The && chain runs left to right and stops at the first false. An impl whose IsGood
            // is false returns false without any delete call, and base.DeleteImpl runs only after
            // the Seabed impl's own Delete returns true. When IsGood is true, the cast requires a
            // CommentSeabedImpl; any other IImplComment throws InvalidCastException.
            return impl.IsGood && ((CommentSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }
            
        #endregion // Remove Members

        #region Private Members

        /// <summary>
        /// Handler for the ImplRemoving event subscribed in the constructor. The sender is ignored,
        /// and the facade accessor makes the decision. Calling e.SetCancelled is the only way this
        /// handler refuses a removal.
        /// </summary>
        private void HandleImplRemoving(object _, ImplDeletingEventArgs<IImplComment> e)
        {
            // Fetches the facade for the impl being removed through the same ToFacade call that
            // MakeNewImpl used when it created the impl.
            Comment facadeObject = Host.Admin.ToFacade<Comment>(e.Impl);
            // The cast to Accessor<Comment, IImplComment> runs even when no facade was found. It
            // throws InvalidCastException if the host returns an accessor of another type.
            Accessor<Comment, IImplComment> facadeAccessor = (Accessor<Comment, IImplComment>)Host.Admin.GetFacadeAccessor(e.Impl);
            // A null facade leaves the removal uncancelled. Otherwise, OnFacadeDeleting returning
            // false cancels it. Because of the && order, OnFacadeDeleting is never called with
            // null.
            if (facadeObject != null && !facadeAccessor.OnFacadeDeleting(facadeObject))
                e.SetCancelled();
        }

        #endregion // Private Members

        #region State

        /// <summary>
        /// Static, so every accessor instance reports the same data model type. The string must
        /// match RootEntityTypeName and the entity name used in all query lookups.
        /// </summary>
        private static StringDataModelType s_DataModelType = new StringDataModelType("MCD9W_00FV009U");

        #endregion // State

        #region Query Classes

        /// <summary>
        /// Query processor for the Comment entity
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
        {
            #region Construction

            /// <summary>
            /// Initializes a query processor for the given meta model.
            /// </summary>
            /// <param name="metaModel"></param>
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }

            #endregion

            #region IModelToStaticSqlProcessor
            /// <summary>
            /// Returns the name of the root entity that this implaccessor services
            /// </summary>
            protected override string RootEntityTypeName { get { return "MCD9W_00FV009U"; } }

            /// <summary>
            /// Helper function to make query statements using BackgroundColor
            /// </summary>
            /// <param name="criteria">the query criteria</param>
            /// <param name="parameterBindings">parameters used in query statement</param>
            /// <returns>the IConditional representing the query statement</returns>
            protected IConditional GetBackgroundColor(CommentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Builds the filter for the integer BackgroundColor column. IS_NULL and
                // IS_NOT_NULL give a one-operand predicate with no parameter. BETWEEN and
                // NOT_BETWEEN leave the result null. Any other operator gives a
                // column-operator-placeholder predicate plus one binding. criteria.BackgroundColor
                // is used without a null check; MakeQueryFromCriteria calls this only when it and
                // its Operator are non-null.
                IConditional conditional = null;
                // Gets the table reference under alias "12d0" for the comment entity. Every helper
                // uses this alias, the same key MakeQueryFromCriteria later stores in
                // TableReferences.
                ISimpleTableReference simpleTableReference = GetSimpleTableReference("12d0", Model.GetEntity("MCD9W_00FV009U"));

                if (criteria.BackgroundColor.Operator == PredicateOperator.IS_NULL ||
                    criteria.BackgroundColor.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // A null test needs no value, so nothing goes into parameterBindings and the
                    // placeholder positions of later conditions stay unchanged.
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("BackgroundColor"), simpleTableReference), criteria.BackgroundColor.Operator);
                    return conditional;
                }

                if (criteria.BackgroundColor.Operator != PredicateOperator.BETWEEN &&
                    criteria.BackgroundColor.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The placeholder index is parameterBindings.Count, read before the value is
                    // appended below, so placeholder and value match by position. Example: with
                    // two bindings already present, the placeholder gets index 2 and the value
                    // added next lands at index 2. Creating the placeholder after the Add would
                    // shift it by one.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("BackgroundColor"), simpleTableReference),
                                                                             criteria.BackgroundColor.Operator,
                                                                             StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "?"));

                    // add parameter bindings to the query
                    if (criteria.BackgroundColor.SetConstraintValues != null)
                    {
                        // A non-null set is bound as one int array in a single binding, so it
                        // still takes only one placeholder position. The cast throws
                        // InvalidCastException unless the stored set really is an int[].
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[]) criteria.BackgroundColor.SetConstraintValues)));
                    }
                    else
                    {
                        // With no set, the single constraint value becomes the one binding for
                        // this placeholder.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.BackgroundColor.SingletonConstraintValue)));
                    }

                    return conditional;
                }

                // Reached only for BETWEEN and NOT_BETWEEN. MakeQueryFromCriteria hands the null
                // to AddIfNonNull, and no binding has been added.
                return conditional;
            }

            /// <summary>
            /// Helper function to make query statements using CharactersPerLine
            /// </summary>
            /// <param name="criteria">the query criteria</param>
            /// <param name="parameterBindings">parameters used in query statement</param>
            /// <returns>the IConditional representing the query statement</returns>
            protected IConditional GetCharactersPerLine(CommentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Same pattern as GetBackgroundColor, for the integer CharactersPerLine column.
                // Null tests add no binding, BETWEEN and NOT_BETWEEN give null, and any other
                // operator gets one placeholder at index parameterBindings.Count followed by one
                // int or int[] binding.
                IConditional conditional = null;
                ISimpleTableReference simpleTableReference = GetSimpleTableReference("12d0", Model.GetEntity("MCD9W_00FV009U"));

                if (criteria.CharactersPerLine.Operator == PredicateOperator.IS_NULL ||
                    criteria.CharactersPerLine.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("CharactersPerLine"), simpleTableReference), criteria.CharactersPerLine.Operator);
                    return conditional;
                }

                if (criteria.CharactersPerLine.Operator != PredicateOperator.BETWEEN &&
                    criteria.CharactersPerLine.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("CharactersPerLine"), simpleTableReference),
                                                                             criteria.CharactersPerLine.Operator,
                                                                             StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "?"));

                    // add parameter bindings to the query
                    if (criteria.CharactersPerLine.SetConstraintValues != null)
                    {
                        // The set must be an int[] for this cast to succeed, and it occupies a
                        // single binding.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[]) criteria.CharactersPerLine.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CharactersPerLine.SingletonConstraintValue)));
                    }

                    return conditional;
                }

                return conditional;
            }

            /// <summary>
            /// Returns the concrete subtypes for this entity.
            /// </summary>
            /// <returns>an array containing the entity type name and all of its concrete subtypes</returns>
            protected override string[] GetConcreteSubtypeNames()
            {
                // Returns the static array itself, not a copy, and it holds only the comment
                // entity name. A caller that writes into it changes the answer for every
                // processor.
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Helper function to make query statements using Content
            /// </summary>
            /// <param name="criteria">the query criteria</param>
            /// <param name="parameterBindings">parameters used in query statement</param>
            /// <returns>the IConditional representing the query statement</returns>
            protected IConditional GetContent(CommentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Content is an NVARCHAR column with optional case-insensitive matching. When
                // IsCaseInsensitive is set, the column is wrapped in UPPER and each bound value is
                // upper-cased in C#, so both sides are compared in upper case: "note" and "Note"
                // both become "NOTE". Null tests and the BETWEEN operators behave as in the
                // integer helpers.
                IConditional conditional = null;
                ISimpleTableReference simpleTableReference = GetSimpleTableReference("12d0", Model.GetEntity("MCD9W_00FV009U"));

                if (criteria.Content.Operator == PredicateOperator.IS_NULL ||
                    criteria.Content.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("Content"), simpleTableReference), criteria.Content.Operator);
                    return conditional;
                }

                if (criteria.Content.Operator != PredicateOperator.BETWEEN &&
                    criteria.Content.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    //UPPER(Content)
                    if (criteria.Content.IsCaseInsensitive)
                    {
                        conditional = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateScalarFunctionOperand(
                                ScalarFunctionType.UPPER,
                                StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("Content"), simpleTableReference)
                                ),
                            criteria.Content.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "NVARCHAR(150)"));

                        // add parameter bindings to the query
                        if (criteria.Content.SetConstraintValues != null)
                        {
                            // The set is copied into a new array before upper-casing, so the
                            // caller's SetConstraintValues keeps its original text. Every element
                            // must be non-null, because ToUpper is called on each.
                            string[] upperCaseValues = new string[criteria.Content.SetConstraintValues.Count];
                            criteria.Content.SetConstraintValues.CopyTo(upperCaseValues, 0);

                            for (int i = 0; i < upperCaseValues.Length; i++)
                            {
                                // ToUpper with no arguments uses the current culture's casing
                                // rules.
                                upperCaseValues[i] = upperCaseValues[i].ToUpper();
                            }

                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(upperCaseValues)));
                        }
                        else
                        {
                            // The single value is upper-cased as well. A null
                            // SingletonConstraintValue throws NullReferenceException here instead
                            // of being bound.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Content.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // Case-sensitive path: the column is compared as stored, and values are
                        // bound unchanged.
                        conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("Content"), simpleTableReference),
                                                                                 criteria.Content.Operator,
                                                                                 StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "NVARCHAR(150)"));

                        // add parameter bindings to the query
                        if (criteria.Content.SetConstraintValues != null)
                        {
                            // The set is bound as one string[] binding; the cast throws
                            // InvalidCastException for any other collection type.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[]) criteria.Content.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Content.SingletonConstraintValue)));
                        }
                    }

                    return conditional;
                }

                return conditional;
            }

            /// <summary>
            /// Helper function to make query statements using FontColor
            /// </summary>
            /// <param name="criteria">the query criteria</param>
            /// <param name="parameterBindings">parameters used in query statement</param>
            /// <returns>the IConditional representing the query statement</returns>
            protected IConditional GetFontColor(CommentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // FontColor follows the integer BackgroundColor pattern exactly: INTEGER
                // placeholder, an int[] set or a single value, and null for BETWEEN and
                // NOT_BETWEEN.
                IConditional conditional = null;
                ISimpleTableReference simpleTableReference = GetSimpleTableReference("12d0", Model.GetEntity("MCD9W_00FV009U"));

                if (criteria.FontColor.Operator == PredicateOperator.IS_NULL ||
                    criteria.FontColor.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("FontColor"), simpleTableReference), criteria.FontColor.Operator);
                    return conditional;
                }

                if (criteria.FontColor.Operator != PredicateOperator.BETWEEN &&
                    criteria.FontColor.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("FontColor"), simpleTableReference),
                                                                             criteria.FontColor.Operator,
                                                                             StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "?"));

                    // add parameter bindings to the query
                    if (criteria.FontColor.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[]) criteria.FontColor.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.FontColor.SingletonConstraintValue)));
                    }

                    return conditional;
                }

                return conditional;
            }

            /// <summary>
            /// Helper function to make query statements using FontName
            /// </summary>
            /// <param name="criteria">the query criteria</param>
            /// <param name="parameterBindings">parameters used in query statement</param>
            /// <returns>the IConditional representing the query statement</returns>
            protected IConditional GetFontName(CommentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // FontName follows the Content pattern. This includes UPPER on the column and
                // upper-cased copies of the values when IsCaseInsensitive is set, with the same
                // non-null requirement on each value.
                IConditional conditional = null;
                ISimpleTableReference simpleTableReference = GetSimpleTableReference("12d0", Model.GetEntity("MCD9W_00FV009U"));

                if (criteria.FontName.Operator == PredicateOperator.IS_NULL ||
                    criteria.FontName.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("FontName"), simpleTableReference), criteria.FontName.Operator);
                    return conditional;
                }

                if (criteria.FontName.Operator != PredicateOperator.BETWEEN &&
                    criteria.FontName.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    //UPPER(FontName)
                    if (criteria.FontName.IsCaseInsensitive)
                    {
                        conditional = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateScalarFunctionOperand(
                                ScalarFunctionType.UPPER,
                                StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("FontName"), simpleTableReference)
                                ),
                            criteria.FontName.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "NVARCHAR(150)"));

                        // add parameter bindings to the query
                        if (criteria.FontName.SetConstraintValues != null)
                        {
                            // Copying keeps the criteria's own FontName values unchanged while the
                            // bound copy is upper-cased.
                            string[] upperCaseValues = new string[criteria.FontName.SetConstraintValues.Count];
                            criteria.FontName.SetConstraintValues.CopyTo(upperCaseValues, 0);

                            for (int i = 0; i < upperCaseValues.Length; i++)
                            {
                                upperCaseValues[i] = upperCaseValues[i].ToUpper();
                            }

                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(upperCaseValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.FontName.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("FontName"), simpleTableReference),
                                                                                 criteria.FontName.Operator,
                                                                                 StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "NVARCHAR(150)"));

                        // add parameter bindings to the query
                        if (criteria.FontName.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[]) criteria.FontName.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.FontName.SingletonConstraintValue)));
                        }
                    }

                    return conditional;
                }

                return conditional;
            }

            /// <summary>
            /// Helper function to make query statements using FontSize
            /// </summary>
            /// <param name="criteria">the query criteria</param>
            /// <param name="parameterBindings">parameters used in query statement</param>
            /// <returns>the IConditional representing the query statement</returns>
            protected IConditional GetFontSize(CommentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // FontSize differs from the integer helpers only in the binding type. The
                // placeholder is declared DOUBLE with type text "FLOAT", and a set must be a
                // double[].
                IConditional conditional = null;
                ISimpleTableReference simpleTableReference = GetSimpleTableReference("12d0", Model.GetEntity("MCD9W_00FV009U"));

                if (criteria.FontSize.Operator == PredicateOperator.IS_NULL ||
                    criteria.FontSize.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("FontSize"), simpleTableReference), criteria.FontSize.Operator);
                    return conditional;
                }

                if (criteria.FontSize.Operator != PredicateOperator.BETWEEN &&
                    criteria.FontSize.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // As in the other helpers, the placeholder index is taken from
                    // parameterBindings.Count just before the matching value is appended.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("FontSize"), simpleTableReference),
                                                                             criteria.FontSize.Operator,
                                                                             StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "FLOAT"));

                    // add parameter bindings to the query
                    if (criteria.FontSize.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.FontSize.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.FontSize.SingletonConstraintValue)));
                    }

                    return conditional;
                }

                return conditional;
            }

            #endregion //IModelToStaticSqlProcessor

            #region AbstractQueryProcessor

            /// <summary>
            /// Return an array of primary keys for this AbstractQueryProcessor object.
            /// </summary>
            /// <returns>Array of primary keys</returns>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                // The primary key is the single IdLong attribute of the comment entity. It is
                // referenced through alias "12d0" like every condition built here and matches the
                // IdLong mapping in GetPartAndAttributeForProperty.
                IEntityDefinition simpleEntity = Model.GetEntity("MCD9W_00FV009U");

                return new IOperand[] {StarfishQueryFactory.CreateAttributeOperand(simpleEntity.GetAttribute("IdLong"), GetSimpleTableReference("12d0", simpleEntity))};
            }

            /// <summary>
            /// Turns a comment query criteria object into conditions, ordering entries and
            /// bindings. The comment attributes are handled in a fixed order (Content, FontName,
            /// FontSize, FontColor, BackgroundColor, CharactersPerLine), and the base processor
            /// runs last, so bindings are appended in that order. Example: Content equal to "A"
            /// plus FontSize greater than 10 put bindings at 0 and 1, and base-handled criteria
            /// start at 2. The return value comes only from the base call.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();

                // The cast throws InvalidCastException for any criteria object that is not a
                // CommentAccessor.QueryCriteria.
                CommentAccessor.QueryCriteria criteria = (CommentAccessor.QueryCriteria)xcriteria;
                bool xanswer = true;

                // A null attribute criterion is skipped entirely. A non-null one adds a condition
                // only when its Operator is set, but its ordering is always passed on, so a
                // criterion can sort results without filtering them.
                if (criteria.Content != null)
                {
                    if (criteria.Content.Operator != null)
                    {
                        AddIfNonNull(conditions, GetContent(criteria, parameterBindings));
                    }

                    ISimpleTableReference simpleTableReference = GetSimpleTableReference("12d0", Model.GetEntity("MCD9W_00FV009U"));
                    // Passes the Content column with the criterion's Ordering and OrderRank.
                    // Whether an ordering entry is actually added is decided by
                    // AddOrderingIfNotNone.
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("Content"), simpleTableReference),
                                         criteria.Content.Ordering,
                                         criteria.Content.OrderRank);
                }

                // FontName is handled like Content. Its bindings, if any, follow those added for
                // Content.
                if (criteria.FontName != null)
                {
                    if (criteria.FontName.Operator != null)
                    {
                        AddIfNonNull(conditions, GetFontName(criteria, parameterBindings));
                    }

                    ISimpleTableReference simpleTableReference = GetSimpleTableReference("12d0", Model.GetEntity("MCD9W_00FV009U"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("FontName"), simpleTableReference),
                                         criteria.FontName.Ordering,
                                         criteria.FontName.OrderRank);
                }

                // FontSize comes next in binding order, after Content and FontName.
                if (criteria.FontSize != null)
                {
                    if (criteria.FontSize.Operator != null)
                    {
                        AddIfNonNull(conditions, GetFontSize(criteria, parameterBindings));
                    }

                    ISimpleTableReference simpleTableReference = GetSimpleTableReference("12d0", Model.GetEntity("MCD9W_00FV009U"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("FontSize"), simpleTableReference),
                                         criteria.FontSize.Ordering,
                                         criteria.FontSize.OrderRank);
                }

                // FontColor comes next, using the integer helper.
                if (criteria.FontColor != null)
                {
                    if (criteria.FontColor.Operator != null)
                    {
                        AddIfNonNull(conditions, GetFontColor(criteria, parameterBindings));
                    }

                    ISimpleTableReference simpleTableReference = GetSimpleTableReference("12d0", Model.GetEntity("MCD9W_00FV009U"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("FontColor"), simpleTableReference),
                                         criteria.FontColor.Ordering,
                                         criteria.FontColor.OrderRank);
                }

                // BackgroundColor follows, again with an integer binding when an operator other
                // than a null test or BETWEEN is given.
                if (criteria.BackgroundColor != null)
                {
                    if (criteria.BackgroundColor.Operator != null)
                    {
                        AddIfNonNull(conditions, GetBackgroundColor(criteria, parameterBindings));
                    }

                    ISimpleTableReference simpleTableReference = GetSimpleTableReference("12d0", Model.GetEntity("MCD9W_00FV009U"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("BackgroundColor"), simpleTableReference),
                                         criteria.BackgroundColor.Ordering,
                                         criteria.BackgroundColor.OrderRank);
                }

                // CharactersPerLine is the last comment attribute handled before the base
                // processor.
                if (criteria.CharactersPerLine != null)
                {
                    if (criteria.CharactersPerLine.Operator != null)
                    {
                        AddIfNonNull(conditions, GetCharactersPerLine(criteria, parameterBindings));
                    }

                    ISimpleTableReference simpleTableReference = GetSimpleTableReference("12d0", Model.GetEntity("MCD9W_00FV009U"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("CharactersPerLine"), simpleTableReference),
                                         criteria.CharactersPerLine.Ordering,
                                         criteria.CharactersPerLine.OrderRank);
                }

                // The equipment query processor handles the criteria it knows about, and its
                // result becomes this method's result. It runs after the comment blocks, so its
                // bindings come after theirs.
                xanswer = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

                // Runs after the base call and assigns a new simple table reference for the
                // comment entity under "12d0". It replaces whatever entry that key held at this
                // point.
                TableReferences["12d0"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("MCD9W_00FV009U"), "12d0");

                IEntityDefinition simpleEntity = Model.GetEntity("MCD9W_00FV009U");
                ISimpleTableReference baseTableReference = GetSimpleTableReference("12d0", simpleEntity);

                return xanswer;
            }

            #endregion // AbstractQueryProcessor

            #region Class members

            /// <summary>Names of concrete subtypes.</summary>
            private static string[] ms_ConcreteSubtypeNames = new string[] {"MCD9W_00FV009U"};

            #endregion
        }
        #endregion // Query Classes
    }
}
