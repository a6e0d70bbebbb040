#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System;
	using System.Collections.Generic;
	using System.Collections;

	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
	using Velroren.Production.Engineering.Model.Infrastructure;
	using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using CFT = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl.StructuredQueryFactory;
	using Annotations = global::JetBrains.Annotations;

	#region GLDiagnosticsOperationSeabedImplAccessor
	/// <summary>
	/// <b>GLDiagnosticsOperationSeabedImplAccessor</b> is the implementation accessor for IImplGLDiagnosticsOperation mapped to the Seabed data store.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	[System.ComponentModel.Description("<b>GLDiagnosticsOperationSeabedImplAccessor</b> is the implementation accessor for IImplGLDiagnosticsOperation mapped to the Seabed data store.")]
	public class GLDiagnosticsOperationSeabedImplAccessor
		: global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplAccessor<IImplGLDiagnosticsOperation>
		, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplSingleBranchOperation>
		, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplOperation>
		, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>
	{		
		#region Constructor
		/// <summary> Constructs a GLDiagnosticsOperationSeabedImplAccessor accessing the given data source on behalf of the given host
		/// </summary>
		/// <param name="dataSource">The data source onto which the SeabedImplAccessor operates</param>
		/// <param name="host">The host to do itself</param>
		/// <param name="associationService">association service</param>
		private GLDiagnosticsOperationSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
			: base(dataSource, host, associationService) {
			ImplRemoving += OnImplDeleting;
		}

		/// <summary> Gets the name of the extent for each implementation produced by this SeabedImplAccessor
		/// </summary>
		protected override StringDataModelType DataModelType {
			get { return ms_DataModelType; }
		}

		internal bool FireOnImplRemovingWrapper(IImplGLDiagnosticsOperation impl) {
			return OnImplRemoving(impl);
		}

		/// <summary>
		/// Creates a GLDiagnosticsOperationSeabedImplAccessor.
		/// </summary>
		/// <param name="dataSource">The data source</param>
		/// <param name="host">The host to do itself</param>
		/// <param name="associationService">The association service</param>
		/// <returns>The new accessor</returns>
		internal static GLDiagnosticsOperationSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) {
			return new GLDiagnosticsOperationSeabedImplAccessor(dataSource, host, associationService);
		}

		/// <summary>
		/// Lets the facade of an implementation being removed cancel the removal.
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">The event arguments carrying the implementation</param>
		private void OnImplDeleting(object sender, ImplDeletingEventArgs<IImplGLDiagnosticsOperation> e) {
			var facade = Host.Admin.ToFacade<GLDiagnosticsOperation>(e.Impl);
			var facadeAccessor = (Accessor<GLDiagnosticsOperation, IImplGLDiagnosticsOperation>)Host.Admin.GetFacadeAccessor(e.Impl);
			if (facade != null && !facadeAccessor.OnFacadeDeleting(facade)) {
				e.SetCancelled();
			}
		}
		#endregion

		#region Accessors
		/// <summary>
		/// Returns the Impl for the given key in this extent.
		 /// </summary>
		/// <param name="durableId">The key for the object.</param>
		/// <returns>The corresponding Impl.</returns>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId)
		{
			return GetImpl(durableId);
		}
		/// <summary>
		/// Returns the Impl for the given key in this extent.
		 /// </summary>
		/// <param name="durableId">The key for the object.</param>
		/// <returns>The corresponding Impl.</returns>
		IImplOperation IAbstractEntityImplAccessor<IImplOperation>.GetImpl(DurableId durableId)
		{
			return GetImpl(durableId);
		}
		/// <summary>
		/// Returns the Impl for the given key in this extent.
		 /// </summary>
		/// <param name="durableId">The key for the object.</param>
		/// <returns>The corresponding Impl.</returns>
		IImplSingleBranchOperation IAbstractEntityImplAccessor<IImplSingleBranchOperation>.GetImpl(DurableId durableId)
		{
			return GetImpl(durableId);
		}
		/// <summary>
		/// Tells whether an Impl exists for the given key in this extent.
		/// </summary>
		/// <param name="durableId">The key for the object.</param>
		/// <returns><code>true</code> if the Impl exists.</returns>
		bool IAbstractEntityImplAccessor<IImplSingleBranchOperation>.HasImpl(DurableId durableId)
		{
			return HasImpl(durableId);
		}
		/// <summary>
		/// Tells whether an Impl exists for the given key in this extent.
		/// </summary>
		/// <param name="durableId">The key for the object.</param>
		/// <returns><code>true</code> if the Impl exists.</returns>
		bool IAbstractEntityImplAccessor<IImplOperation>.HasImpl(DurableId durableId)
		{
			return HasImpl(durableId);
		}
		/// <summary>
		/// Tells whether an Impl exists for the given key in this extent.
		/// </summary>
		/// <param name="durableId">The key for the object.</param>
		/// <returns><code>true</code> if the Impl exists.</returns>
		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId)
		{
			return HasImpl(durableId);
		}
		#endregion // Accessors
		
		#region Attribute Mapping 

        /// <summary>
        /// Used by by AbstractDOGObject.<see cref="M:AbstractDOGObject.GetModifiedRelationshipsWithChangedPart(System.Collections.Generic.IList{Velroren.Production.Engineering.Model.Framework.DOGObject}!System.Runtime.CompilerServices.IsConst*,System.Collections.Generic.IList{Velroren.Production.Engineering.Model.Framework.DOGObject}!System.Runtime.CompilerServices.IsConst*,System.Collections.Generic.IList{Velroren.Production.Engineering.Model.Framework.ModelItemChange}!System.Runtime.CompilerServices.IsConst*)">GetModifiedRelationshipsWithChangedPart</see>
        /// to determine what named part a given attribute is stored in, and, if it is stored in a part,
        /// if it is stored in special user data inside the part.
        /// </summary>
        /// <param name="propertyName">The .NET property name.</param>
        /// <param name="partName">Out. The name of the Metadata part name stream, or <code>null</code> if properties are in the root part (common) or you do not know.</param>
        /// <param name="attributeNames">Out. The name of the Metadata attribute within the given part name where the property must be read/ written, or <code>null</code> you do not know. May be multiple.</param>
        /// <returns><code>true</code> if the implementation of GetPartAndAttributeForProperty has provided the part and attribute, else <code>false</code></returns>
        protected override Boolean GetPartAndAttributeForProperty(String propertyName, out String partName, out IList<String> attributeNames)
        {
			if (Annotations.dh17u8.StringResource("￡￠ﬣ￤￥ﬤ￧", 37596) == propertyName) {
				partName = null; // Root
				attributeNames = new [] {Annotations.dh17u8.StringResource("￡￠ﬣ￤￥ﬤ￧", 37596)};
				return true;
			}			
			if (Annotations.dh17u8.StringResource("ﬡ￠￣ￇ￦ￜ￟￦", 10775) == propertyName) {
				partName = null; // Root
				attributeNames = new [] {Annotations.dh17u8.StringResource("ﬡ￠￣ￇ￦ￜ￟￦", 10775)};
				return true;
			}			
			if (Annotations.dh17u8.StringResource("￡￠ﬣﬠﬥﬡﬢﬡ", 27923) == propertyName) {
				partName = null; // Root
				attributeNames = new [] {Annotations.dh17u8.StringResource("￡￠ﬣﬠﬥﬡﬢﬡ", 27923)};
				return true;
			}			
			if (Annotations.dh17u8.StringResource("ﬡ￠ﬡﬤﬠﬡﬠﬧ", 22840) == propertyName) {
				partName = null; // Root
				attributeNames = new [] {Annotations.dh17u8.StringResource("ﬡ￠ﬡﬤﬠﬡﬠﬧ", 22840)};
				return true;
			}			
			if (Annotations.dh17u8.StringResource("ﬠ￩ﬢﬡﬤﬣﬨﬡﬦ", 10364) == propertyName) {
				partName = null; // Root
				attributeNames = new [] {Annotations.dh17u8.StringResource("ﬠ￩ﬢﬡﬤﬣﬨﬡﬦ", 10364)};
				return true;
			}			
			if (Annotations.dh17u8.StringResource("￡￠ﬠﬣﬢﬢ", 58163) == propertyName) {
				partName = null; // Root
				attributeNames = new [] {Annotations.dh17u8.StringResource("￡￠ﬠﬣﬢﬢ", 58163)};
				return true;
			}			
			if (Annotations.dh17u8.StringResource("ﬢﬠ﬩ﬣﬣﬦﬣﬡ﬩", 14464) == propertyName) {
				partName = null; // Root
				attributeNames = new [] {Annotations.dh17u8.StringResource("ﬢﬠ﬩ﬣﬣﬦﬣﬡ﬩", 14464)};
				return true;
			}			
			if (Annotations.dh17u8.StringResource("ﬣﬠ﬩ﬢﬡﬠﬦﬥﬥﬧ", 22267) == propertyName) {
				partName = null; // Root
				attributeNames = new [] {Annotations.dh17u8.StringResource("ﬣﬠ﬩ﬢﬡﬠﬦﬥﬥﬧ", 22267)};
				return true;
			}			
			if (Annotations.dh17u8.StringResource("￣ﬡﬨשׂﬨ﬩ﬢﬤﬤﬥﬨ", 39485) == propertyName) {
				partName = null; // Root
				attributeNames = new [] {Annotations.dh17u8.StringResource("￣ﬡﬨשׂﬨ﬩ﬢﬤﬤﬥﬨ", 39485)};
				return true;
			}			
			if (Annotations.dh17u8.StringResource("ﬣ￫ﬣﬨﬡ﬩ﬢﬨﬤﬥﬠ", 30644) == propertyName) {
				partName = null; // Root
				attributeNames = new [] {Annotations.dh17u8.StringResource("ﬣ￫ﬣﬨﬡ﬩ﬢﬨﬤﬥﬠ", 30644)};
				return true;
			}			
			if (Annotations.dh17u8.StringResource("ﬤ￡ﬨ﬩ﬢשׁﬦﬥ﬩ﬧﬡﬦ", 34312) == propertyName) {
				partName = null; // Root
				attributeNames = new [] {Annotations.dh17u8.StringResource("ﬤ￡ﬨ﬩ﬢשׁﬦﬥ﬩ﬧﬡﬦ", 34312)};
				return true;
			}			
			if (Annotations.dh17u8.StringResource("ﬥ￡ﬡשׁﬠﬥﬨﬢﬢﬨ", 52606) == propertyName) {
				partName = null; // Root
				attributeNames = new [] {Annotations.dh17u8.StringResource("ﬥ￡ﬡשׁﬠﬥﬨﬢﬢﬨ", 52606)};
				return true;
			}			
			if (Annotations.dh17u8.StringResource("ﬦ￡ﬡ﬩ﬧﬨשׂ﬩שׁﬥﬠ", 60636) == propertyName) {
				partName = null; // Root
				attributeNames = new [] {Annotations.dh17u8.StringResource("ﬦ￡ﬡ﬩ﬧﬨשׂ﬩שׁﬥﬠ", 60636)};
				return true;
			}			
			if (Annotations.dh17u8.StringResource("ﬧ￡ﬨשׁﬣ﬩ﬢﬡﬨﬤ", 44576) == propertyName) {
				partName = null; // Root
				attributeNames = new [] {Annotations.dh17u8.StringResource("ﬧ￡ﬨשׁﬣ﬩ﬢﬡﬨﬤ", 44576)};
				return true;
			}			
			if (Annotations.dh17u8.StringResource("ﬨ￡שׁﬤﬤ", 44093) == propertyName) {
				partName = null; // Root
				attributeNames = new [] {Annotations.dh17u8.StringResource("ﬨ￡שׁﬤﬤ", 44093)};
				return true;
			}			
			if (Annotations.dh17u8.StringResource("﬩￡﬩ﬤﬢﬥﬨ﬩ﬡﬥ", 8476) == propertyName) {
				partName = null; // Root
				attributeNames = new [] {Annotations.dh17u8.StringResource("﬩￡﬩ﬤﬢﬥﬨ﬩ﬡﬥ", 8476)};
				return true;
			}			
			if (Annotations.dh17u8.StringResource("שׁ￡ﬡﬤﬤﬨ", 61567) == propertyName) {
				partName = null; // Root
				attributeNames = new [] {Annotations.dh17u8.StringResource("שׁ￡ﬡﬤﬤﬨ", 61567)};
				return true;
			}			
			if (Annotations.dh17u8.StringResource("שׂ￡ﬡﬥ﬩ﬦﬠﬣﬢﬧﬥ", 1541) == propertyName) {
				partName = null; // Root
				attributeNames = new [] {Annotations.dh17u8.StringResource("שׂ￡ﬡﬥ﬩ﬦﬠﬣﬢﬧﬥ", 1541)};
				return true;
			}			
			if (Annotations.dh17u8.StringResource("ϣτϙϏϘϞϿϙϏϘ", 938) == propertyName) {
				partName = null; // Root
				attributeNames = new [] {Annotations.dh17u8.StringResource("￢ﬢשׁשׂשׁﬥﬣﬤﬠﬥשׂ", 50336)};
				return true;
			}			
			if (Annotations.dh17u8.StringResource("￠שׁשׂשׁﬡﬢ", 25802) == propertyName) {
				partName = null; // Root
				attributeNames = new [] {Annotations.dh17u8.StringResource("￠שׁשׂשׁﬡﬢ", 64642)};
				return true;
			}			
			if (Annotations.dh17u8.StringResource("ﬥwhnvd}+lm", 37841) == propertyName) {
				partName = null; // Root
				attributeNames = new [] {Annotations.dh17u8.StringResource("", 47889)};
				return true;
			}
			if (Annotations.dh17u8.StringResource("n}s{+lm", 62186) == propertyName) {
				partName = null; // Root
				attributeNames = new [] {Annotations.dh17u8.StringResource("", 19869)};
				return true;
			}
			if (Annotations.dh17u8.StringResource("ow{uvh{u", 64617) == propertyName) {
				partName = null; // Root
				attributeNames = new [] {Annotations.dh17u8.StringResource("ow{uvh{u", 64617)};
				return true;
			}
			if (Annotations.dh17u8.StringResource("", 23110) == propertyName) {
				partName = null; // Root
				attributeNames = new [] {Annotations.dh17u8.StringResource("", 23110)};
				return true;
			}
			if (Annotations.dh17u8.StringResource("", 36026) == propertyName) {
				partName = null; // Root
				attributeNames = new [] {Annotations.dh17u8.StringResource("", 36026)};
				return true;
			}
			if (Annotations.dh17u8.StringResource("", 16982) == propertyName) {
				partName = null; // Root
				attributeNames = new [] {Annotations.dh17u8.StringResource("", 16982)};
				return true;
			}
			if (Annotations.dh17u8.StringResource("", 55125) == propertyName) {
				partName = null; // Root
				attributeNames = new [] {Annotations.dh17u8.StringResource("", 55125)};
				return true;
			}
			if (Annotations.dh17u8.StringResource("", 48681) == propertyName) {
				partName = null; // Root
				attributeNames = new [] {Annotations.dh17u8.StringResource("", 48681)};
				return true;
			}
			if (Annotations.dh17u8.StringResource("", 20464) == propertyName) {
				partName = null; // Root
				attributeNames = new [] {Annotations.dh17u8.StringResource("", 20464)};
				return true;
			}
			if (Annotations.dh17u8.StringResource("", 51024) == propertyName) {
				partName = null; // Root
				attributeNames = new [] {Annotations.dh17u8.StringResource("", 51024)};
				return true;
			}
			if (Annotations.dh17u8.StringResource("", 1696) == propertyName) {
				partName = null; // Root
				attributeNames = new [] {Annotations.dh17u8.StringResource("", 1696)};
				return true;
			}
			if (Annotations.dh17u8.StringResource("", 42962) == propertyName) {
				partName = null; // Root
				attributeNames = new [] {Annotations.dh17u8.StringResource("", 42962)};
				return true;
			}
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}
        #endregion // Attribute Mapping 

		#region Query processing

	    private static readonly StringDataModelType ms_DataModelType = new StringDataModelType(Annotations.dh17u8.StringResource("ρυστυρρώ︀ρυσ", 27550));

        /// <summary>
        /// Gets the names of the parts (if any) containing the given properties.
        /// </summary>
        /// <param name="partName">The name of the part to find the conditions for.</param>
        /// <param name="metaModel">The meta model</param>
        /// <param name="queryFactory">The query factory</param>
        /// <param name="getSimpleTableReference">A delegate to get the table reference for part name of the given model entities</param>
        /// <param name="tableReferences">The dictionary containing the active table references, with the main table reference of the of the entity matching the query criteria under the given key.</param>
        /// <param name="parameterBindings">The list of parameter binding values, to which we add the new binding values, if any.</param>
        /// <param name="conditions">The list of condition clauses to which we add the new clauses, if any.</param>
        /// <param name="joins">The list of join clauses to which we add the new clauses, if any.</param>
        /// <param name="otherAttributes">The list of other attributes needed of this part to resolve query conditions, to which we add the new attributes, if any.</param>
        /// <returns>A possibly empty array of realized conditions</returns>
		protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference,
			IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
		{
			var entity = metaModel.GetEntity(Annotations.dh17u8.StringResource("οϡϕρρσϵϹϘ︀ϡϕρ", 27550));
			var entityTable = getSimpleTableReference(Annotations.dh17u8.StringResource("ﬥ￥ﬦ", 1184), entity);
			return new string[]{};
		}
		#endregion

		#region Factories
		/// <summary>
		/// Creates (instantiates) an IImplGLDiagnosticsOperation.
		/// </summary>
		/// <param name="rootPart">A part we can use to initialize ourselves.</param>
		/// <returns>The new IImplGLDiagnosticsOperation.</returns>
		protected override IImplGLDiagnosticsOperation MakeNewImpl(IDictionaryObjectEx rootPart) {
			var impl = new GLDiagnosticsOperationSeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
			ImplCache.Register(impl);
			Host.Admin.ToFacade<GLDiagnosticsOperation>(impl);

			return impl;
		}
		IImplSingleBranchOperation IAbstractEntityImplAccessor<IImplSingleBranchOperation>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}
		IImplOperation IAbstractEntityImplAccessor<IImplOperation>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		/// <summary>
		/// used when the concrete type corresponding to this GLDiagnosticsOperationSeabedImplAccessor is created by code. All the initial property value pairs are supplied <b>at creation time</b>
		/// for <b>immutable</b> properties. For non-immutable properties, use normal property assignment.
		/// <param name="initValuePairs">the set of init properties to set upon construction, containing name/value pairs correctly typed for the given type</param>
		/// </summary>
		/// <returns>The new implementation</returns>
		protected override IImplGLDiagnosticsOperation MakeNewImpl(object[] initValuePairs) {
			return new GLDiagnosticsOperationSeabedImpl(Cache, this, DataSource, initValuePairs);
		}
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		/// <summary>
		/// Deletes the given implementation from the data store.
		/// </summary>
		/// <param name="impl">The implementation to delete</param>
		/// <returns><code>true</code> if the implementation was deleted</returns>
		public override bool DeleteImpl(IImplGLDiagnosticsOperation impl) {
			return ((IDomainObjectImpl)impl).IsGood && ((GLDiagnosticsOperationSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
		}
		#endregion // Factories

		#region Metaschema
		/// <summary>
		/// create the query processor for the registered concrete subtypes of metaclass 'GLDiagnosticsOperation'
		/// </summary>
		/// <param name="metaModel">The meta model reference</param>
		/// <returns>Processor</returns>
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel) {
			return new QueryProcessor(metaModel);
		}

		#region QueryProcessor
		/// <summary>
		/// The AbstractQueryProcessor for valid concrete subtypes
		/// </summary>
		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		internal class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor {
			private static string[] ms_ConcreteSubtypeNames = new string[] { Annotations.dh17u8.StringResource("ρυστυρρώ︀ρυσ", 27550) };
			
			/// <summary>
			/// Constructs the query processor
			/// </summary>
			/// <param name="metaModel">The meta model</param>
			public QueryProcessor(IModel metaModel) : base(metaModel) { }

			/// <summary>
			/// The entity type name of the root of this entity
			/// </summary>
			protected override string RootEntityTypeName {
				get { return Annotations.dh17u8.StringResource("οϡϕρρσϵϹϘ︀ϡϕρ", 27550); }
			}
			
			/// <summary>
			/// Gets the names of the concrete subtypes handled by this processor
			/// </summary>
			/// <returns>names</returns>
			protected override string[] GetConcreteSubtypeNames() {
				return ms_ConcreteSubtypeNames;
			}
			#region

			#region Condition Creation
			protected IConditional GetDiagnosticsType(GLDiagnosticsOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IConditional cond = null;
				var entityTable = GetSimpleTableReference(Annotations.dh17u8.StringResource("ﬥ￥ﬦ", 1184), Model.GetEntity(Annotations.dh17u8.StringResource("οϡϕρρσϵϹϘ︀ϡϕρ", 27550)));
				if (criteria.DiagnosticsType.Operator == PredicateOperator.IS_NULL ||
					criteria.DiagnosticsType.Operator == PredicateOperator.IS_NOT_NULL) { // unary
					cond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
					entityTable.QueryEntity.GetAttribute(Annotations.dh17u8.StringResource("ﬣﬠ﬩ﬢﬡﬠﬦﬥﬥﬧ", 14464)), entityTable), criteria.DiagnosticsType.Operator);
					return cond;
				}
				if (criteria.DiagnosticsType.Operator != PredicateOperator.BETWEEN && criteria.DiagnosticsType.Operator != PredicateOperator.NOT_BETWEEN) { // binary
					cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityTable.QueryEntity.GetAttribute(Annotations.dh17u8.StringResource("ﬣﬠ﬩ﬢﬡﬠﬦﬥﬥﬧ", 14464)), entityTable), criteria.DiagnosticsType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, Annotations.dh17u8.StringResource("ŵĶĹŵŷƄĵŵÂ", 56119))); // scalar binary operation
					if (criteria.DiagnosticsType.SetConstraintValues != null) { string[] arr = new string[criteria.DiagnosticsType.SetConstraintValues.Count];
						List<GLDiagnosticType> values = (List<GLDiagnosticType>)criteria.DiagnosticsType.SetConstraintValues;
						for (int i = 0; i < criteria.DiagnosticsType.SetConstraintValues.Count; i++) { arr[i] = GLDiagnosticsOperationSeabedImpl.ConvertToString(values[i]);}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(arr)));
					} else { // scalar binary 
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(GLDiagnosticsOperationSeabedImpl.ConvertToString(criteria.DiagnosticsType.SingletonConstraintValue))));
					}
					return cond;
				}
				return cond;
			}

			protected IConditional GetGasSpecificGravity(GLDiagnosticsOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IConditional cond = null;
				var entityTable = GetSimpleTableReference(Annotations.dh17u8.StringResource("ﬥ￥ﬦ", 1184), Model.GetEntity(Annotations.dh17u8.StringResource("οϡϕρρσϵϹϘ︀ϡϕρ", 27550)));
				if (criteria.GasSpecificGravity.Operator == PredicateOperator.IS_NULL ||
					criteria.GasSpecificGravity.Operator == PredicateOperator.IS_NOT_NULL) { // unary
					cond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
					entityTable.QueryEntity.GetAttribute(Annotations.dh17u8.StringResource("ﬧ🤅ﬤ￧ﬢ", 10364)), entityTable), criteria.GasSpecificGravity.Operator);
					return cond;
				}
				if (criteria.GasSpecificGravity.Operator != PredicateOperator.BETWEEN && criteria.GasSpecificGravity.Operator != PredicateOperator.NOT_BETWEEN) { // binary
					cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityTable.QueryEntity.GetAttribute(Annotations.dh17u8.StringResource("ﬧ🤅ﬤ￧ﬢ", 10364)), entityTable), criteria.GasSpecificGravity.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, Annotations.dh17u8.StringResource("ŵŵŹŶÂÇŷŴŹŴ", 42544))); // scalar binary operation
					if (criteria.GasSpecificGravity.SetConstraintValues != null) {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.GasSpecificGravity.SetConstraintValues)));
					} else { // scalar binary 
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GasSpecificGravity.SingletonConstraintValue)));
					}
					return cond;
				}
				return cond;
			}

			protected IConditional GetMinValveInjectionDP(GLDiagnosticsOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IConditional cond = null;
				var entityTable = GetSimpleTableReference(Annotations.dh17u8.StringResource("ﬥ￥ﬦ", 1184), Model.GetEntity(Annotations.dh17u8.StringResource("οϡϕρρσϵϹϘ︀ϡϕρ", 27550)));
				if (criteria.MinValveInjectionDP.Operator == PredicateOperator.IS_NULL ||
					criteria.MinValveInjectionDP.Operator == PredicateOperator.IS_NOT_NULL) { // unary
					cond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
					entityTable.QueryEntity.GetAttribute(Annotations.dh17u8.StringResource("ﬣ￫ﬣﬨﬡ﬩ﬢﬨﬤﬥﬠ", 58163)), entityTable), criteria.MinValveInjectionDP.Operator);
					return cond;
				}
				if (criteria.MinValveInjectionDP.Operator != PredicateOperator.BETWEEN && criteria.MinValveInjectionDP.Operator != PredicateOperator.NOT_BETWEEN) { // binary
					cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityTable.QueryEntity.GetAttribute(Annotations.dh17u8.StringResource("ﬣ￫ﬣﬨﬡ﬩ﬢﬨﬤﬥﬠ", 58163)), entityTable), criteria.MinValveInjectionDP.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, Annotations.dh17u8.StringResource("ŵŵŹŶÂÇŷŴŹŴ", 42544))); // scalar binary operation
					if (criteria.MinValveInjectionDP.SetConstraintValues != null) {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.MinValveInjectionDP.SetConstraintValues)));
					} else { // scalar binary 
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MinValveInjectionDP.SingletonConstraintValue)));
					}
					return cond;
				}
				return cond;
			}

			protected IConditional GetOutletPressure(GLDiagnosticsOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IConditional cond = null;
				var entityTable = GetSimpleTableReference(Annotations.dh17u8.StringResource("ﬥ￥ﬦ", 1184), Model.GetEntity(Annotations.dh17u8.StringResource("οϡϕρρσϵϹϘ︀ϡϕρ", 27550)));
				if (criteria.OutletPressure.Operator == PredicateOperator.IS_NULL ||
					criteria.OutletPressure.Operator == PredicateOperator.IS_NOT_NULL) { // unary
					cond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
					entityTable.QueryEntity.GetAttribute(Annotations.dh17u8.StringResource("￡￠ﬣﬠﬥﬡﬢﬡ", 37596)), entityTable), criteria.OutletPressure.Operator);
					return cond;
				}
				if (criteria.OutletPressure.Operator != PredicateOperator.BETWEEN && criteria.OutletPressure.Operator != PredicateOperator.NOT_BETWEEN) { // binary
					cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityTable.QueryEntity.GetAttribute(Annotations.dh17u8.StringResource("￡￠ﬣﬠﬥﬡﬢﬡ", 37596)), entityTable), criteria.OutletPressure.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, Annotations.dh17u8.StringResource("ŵŵŹŶÂÇŷŴŹŴ", 42544))); // scalar binary operation
					if (criteria.OutletPressure.SetConstraintValues != null) {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.OutletPressure.SetConstraintValues)));
					} else { // scalar binary 
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OutletPressure.SingletonConstraintValue)));
					}
					return cond;
				}
				return cond;
			}

			protected IConditional GetPressureGradientType(GLDiagnosticsOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IConditional cond = null;
				var entityTable = GetSimpleTableReference(Annotations.dh17u8.StringResource("ﬥ￥ﬦ", 1184), Model.GetEntity(Annotations.dh17u8.StringResource("οϡϕρρσϵϹϘ︀ϡϕρ", 27550)));
				if (criteria.PressureGradientType.Operator == PredicateOperator.IS_NULL ||
					criteria.PressureGradientType.Operator == PredicateOperator.IS_NOT_NULL) { // unary
					cond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
					entityTable.QueryEntity.GetAttribute(Annotations.dh17u8.StringResource("￣ﬡﬨשׂﬨ﬩ﬢﬤﬤﬥﬨ", 39485)), entityTable), criteria.PressureGradientType.Operator);
					return cond;
				}
				if (criteria.PressureGradientType.Operator != PredicateOperator.BETWEEN && criteria.PressureGradientType.Operator != PredicateOperator.NOT_BETWEEN) { // binary
					cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityTable.QueryEntity.GetAttribute(Annotations.dh17u8.StringResource("￣ﬡﬨשׂﬨ﬩ﬢﬤﬤﬥﬨ", 39485)), entityTable), criteria.PressureGradientType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, Annotations.dh17u8.StringResource("ŵĶĹŵŷƄĵŵÂ", 56119))); // scalar binary operation
					if (criteria.PressureGradientType.SetConstraintValues != null) { string[] arr = new string[criteria.PressureGradientType.SetConstraintValues.Count];
						List<PressureGradientType> values = (List<PressureGradientType>)criteria.PressureGradientType.SetConstraintValues;
						for (int i = 0; i < criteria.PressureGradientType.SetConstraintValues.Count; i++) { arr[i] = GLDiagnosticsOperationSeabedImpl.ConvertToString(values[i]);}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(arr)));
					} else { // scalar binary 
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(GLDiagnosticsOperationSeabedImpl.ConvertToString(criteria.PressureGradientType.SingletonConstraintValue))));
					}
					return cond;
				}
				return cond;
			}

			protected IConditional GetSurfaceGasPressure(GLDiagnosticsOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IConditional cond = null;
				var entityTable = GetSimpleTableReference(Annotations.dh17u8.StringResource("ﬥ￥ﬦ", 1184), Model.GetEntity(Annotations.dh17u8.StringResource("οϡϕρρσϵϹϘ︀ϡϕρ", 27550)));
				if (criteria.SurfaceGasPressure.Operator == PredicateOperator.IS_NULL ||
					criteria.SurfaceGasPressure.Operator == PredicateOperator.IS_NOT_NULL) { // unary
					cond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
					entityTable.QueryEntity.GetAttribute(Annotations.dh17u8.StringResource("￡￠ﬣﬠﬥﬡﬢﬡ", 27923)), entityTable), criteria.SurfaceGasPressure.Operator);
					return cond;
				}
				if (criteria.SurfaceGasPressure.Operator != PredicateOperator.BETWEEN && criteria.SurfaceGasPressure.Operator != PredicateOperator.NOT_BETWEEN) { // binary
					cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityTable.QueryEntity.GetAttribute(Annotations.dh17u8.StringResource("￡￠ﬣﬠﬥﬡﬢﬡ", 27923)), entityTable), criteria.SurfaceGasPressure.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, Annotations.dh17u8.StringResource("ŵŵŹŶÂÇŷŴŹŴ", 42544))); // scalar binary operation
					if (criteria.SurfaceGasPressure.SetConstraintValues != null) {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.SurfaceGasPressure.SetConstraintValues)));
					} else { // scalar binary 
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.SurfaceGasPressure.SingletonConstraintValue)));
					}
					return cond;
				}
				return cond;
			}

			protected IConditional GetSurfaceGasTemperature(GLDiagnosticsOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IConditional cond = null;
				var entityTable = GetSimpleTableReference(Annotations.dh17u8.StringResource("ﬥ￥ﬦ", 1184), Model.GetEntity(Annotations.dh17u8.StringResource("οϡϕρρσϵϹϘ︀ϡϕρ", 27550)));
				if (criteria.SurfaceGasTemperature.Operator == PredicateOperator.IS_NULL ||
					criteria.SurfaceGasTemperature.Operator == PredicateOperator.IS_NOT_NULL) { // unary
					cond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
					entityTable.QueryEntity.GetAttribute(Annotations.dh17u8.StringResource("ﬡﬠﬣﬢﬨﬡשׁﬤﬦ", 10775)), entityTable), criteria.SurfaceGasTemperature.Operator);
					return cond;
				}
				if (criteria.SurfaceGasTemperature.Operator != PredicateOperator.BETWEEN && criteria.SurfaceGasTemperature.Operator != PredicateOperator.NOT_BETWEEN) { // binary
					cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityTable.QueryEntity.GetAttribute(Annotations.dh17u8.StringResource("ﬡﬠﬣﬢﬨﬡשׁﬤﬦ", 10775)), entityTable), criteria.SurfaceGasTemperature.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, Annotations.dh17u8.StringResource("ŵŵŹŶÂÇŷŴŹŴ", 42544))); // scalar binary operation
					if (criteria.SurfaceGasTemperature.SetConstraintValues != null) {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.SurfaceGasTemperature.SetConstraintValues)));
					} else { // scalar binary 
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.SurfaceGasTemperature.SingletonConstraintValue)));
					}
					return cond;
				}
				return cond;
			}

			protected IConditional GetTargetInjectionRate(GLDiagnosticsOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IConditional cond = null;
				var entityTable = GetSimpleTableReference(Annotations.dh17u8.StringResource("ﬥ￥ﬦ", 1184), Model.GetEntity(Annotations.dh17u8.StringResource("οϡϕρρσϵϹϘ︀ϡϕρ", 27550)));
				if (criteria.TargetInjectionRate.Operator == PredicateOperator.IS_NULL ||
					criteria.TargetInjectionRate.Operator == PredicateOperator.IS_NOT_NULL) { // unary
					cond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
					entityTable.QueryEntity.GetAttribute(Annotations.dh17u8.StringResource("￣ﬢﬠ﬩ﬠ﬩ﬥﬧשׁﬤ", 22840)), entityTable), criteria.TargetInjectionRate.Operator);
					return cond;
				}
				if (criteria.TargetInjectionRate.Operator != PredicateOperator.BETWEEN && criteria.TargetInjectionRate.Operator != PredicateOperator.NOT_BETWEEN) { // binary
					cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityTable.QueryEntity.GetAttribute(Annotations.dh17u8.StringResource("￣ﬢﬠ﬩ﬠ﬩ﬥﬧשׁﬤ", 22840)), entityTable), criteria.TargetInjectionRate.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, Annotations.dh17u8.StringResource("ŵŵŹŶÂÇŷŴŹŴ", 42544))); // scalar binary operation
					if (criteria.TargetInjectionRate.SetConstraintValues != null) {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.TargetInjectionRate.SetConstraintValues)));
					} else { // scalar binary 
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.TargetInjectionRate.SingletonConstraintValue)));
					}
					return cond;
				}
				return cond;
			}

			protected IConditional GetThrottlingOption(GLDiagnosticsOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IConditional cond = null;
				var entityTable = GetSimpleTableReference(Annotations.dh17u8.StringResource("ﬥ￥ﬦ", 1184), Model.GetEntity(Annotations.dh17u8.StringResource("οϡϕρρσϵϹϘ︀ϡϕρ", 27550)));
				if (criteria.ThrottlingOption.Operator == PredicateOperator.IS_NULL ||
					criteria.ThrottlingOption.Operator == PredicateOperator.IS_NOT_NULL) { // unary
					cond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
					entityTable.QueryEntity.GetAttribute(Annotations.dh17u8.StringResource("ﬡﬤﬠﬡﬠﬧ", 22267)), entityTable), criteria.ThrottlingOption.Operator);
					return cond;
				}
				if (criteria.ThrottlingOption.Operator != PredicateOperator.BETWEEN && criteria.ThrottlingOption.Operator != PredicateOperator.NOT_BETWEEN) { // binary
					cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityTable.QueryEntity.GetAttribute(Annotations.dh17u8.StringResource("ﬡﬤﬠﬡﬠﬧ", 22267)), entityTable), criteria.ThrottlingOption.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, Annotations.dh17u8.StringResource("ŵĶĹŵŷƄĵŵÂ", 56119))); // scalar binary operation
					if (criteria.ThrottlingOption.SetConstraintValues != null) { string[] arr = new string[criteria.ThrottlingOption.SetConstraintValues.Count];
						List<Throttling> values = (List<Throttling>)criteria.ThrottlingOption.SetConstraintValues;
						for (int i = 0; i < criteria.ThrottlingOption.SetConstraintValues.Count; i++) { arr[i] = GLDiagnosticsOperationSeabedImpl.ConvertToString(values[i]);}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(arr)));
					} else { // scalar binary 
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(GLDiagnosticsOperationSeabedImpl.ConvertToString(criteria.ThrottlingOption.SingletonConstraintValue))));
					}
					return cond;
				}
				return cond;
			}

			/// <summary>
			/// Gets the primary key attributes for the POTypes implementing this Std.MD.Operation.
			/// </summary>
			/// <returns>Zero, one or more attributes.</returns>
			public override IOperand[] GetPrimaryKeyAttributes() {
				var baseEntity = Model.GetEntity(Annotations.dh17u8.StringResource("οϡϕρρσϵϹϘ︀ϡϕρ", 27550));
				return new IOperand[] {StarfishQueryFactory.CreateAttributeOperand(baseEntity.GetAttribute(Annotations.dh17u8.StringResource("ﬡwﬢඔvﬡub", 1541)), GetSimpleTableReference(Annotations.dh17u8.StringResource("ﬥ￥ﬦ", 1184), baseEntity)) };
			}
			#endregion

			/// <summary>
			/// This converts the given AbstractQueryCriteria into a structured query.
			/// </summary>
			/// <param name="criteria">actual</param>
			/// <param name="conditions">condition</param>
			/// <param name="parameterBindings">parameter</param>
			/// <returns>
			/// Returns true if all criteria were covered by native query.
			/// Otherwise false is returned and the caller has to decide what to do: throw an Exception or do post-filtering.
			/// Out properties tableref, condition and parameterBinding contain the resulting pieces.
			/// </returns>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria,
				IList<IConditional> conditions, IList<IValueOperand> parameterBindings) {
				IStructuredQueryFactory queryFactory = new CFT();
				var criteria = (GLDiagnosticsOperationAccessor.QueryCriteria)xcriteria;
				bool allCriteriaHandled= true;
				if (criteria.OutletPressure!= null) {// Attribute...
					if (criteria.OutletPressure.Operator!=null) {
						AddIfNonNull(conditions, GetOutletPressure(criteria, parameterBindings));
					}
					var outletPressureTableRef= GetSimpleTableReference(Annotations.dh17u8.StringResource("ﬥ￥ﬦ", 1184), Model.GetEntity(Annotations.dh17u8.StringResource("οϡϕρρσϵϹϘ︀ϡϕρ", 27550)));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(
					outletPressureTableRef.QueryEntity.GetAttribute(Annotations.dh17u8.StringResource("￡￠ﬣﬠﬥﬡﬢﬡ", 37596)), outletPressureTableRef),
					criteria.OutletPressure.Ordering, criteria.OutletPressure.OrderRank);
				}
				if (criteria.SurfaceGasTemperature!= null) {// Attribute...
					if (criteria.SurfaceGasTemperature.Operator!=null) {
						AddIfNonNull(conditions, GetSurfaceGasTemperature(criteria, parameterBindings));
					}
					var surfaceGasTemperatureTableRef= GetSimpleTableReference(Annotations.dh17u8.StringResource("ﬥ￥ﬦ", 1184), Model.GetEntity(Annotations.dh17u8.StringResource("οϡϕρρσϵϹϘ︀ϡϕρ", 27550)));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(
					surfaceGasTemperatureTableRef.QueryEntity.GetAttribute(Annotations.dh17u8.StringResource("ﬡﬠﬣﬢﬨﬡשׁﬤﬦ", 10775)), surfaceGasTemperatureTableRef),
					criteria.SurfaceGasTemperature.Ordering, criteria.SurfaceGasTemperature.OrderRank);
				}
				if (criteria.SurfaceGasPressure!= null) {// Attribute...
					if (criteria.SurfaceGasPressure.Operator!=null) {
						AddIfNonNull(conditions, GetSurfaceGasPressure(criteria, parameterBindings));
					}
					var surfaceGasPressureTableRef= GetSimpleTableReference(Annotations.dh17u8.StringResource("ﬥ￥ﬦ", 1184), Model.GetEntity(Annotations.dh17u8.StringResource("οϡϕρρσϵϹϘ︀ϡϕρ", 27550)));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(
					surfaceGasPressureTableRef.QueryEntity.GetAttribute(Annotations.dh17u8.StringResource("￡￠ﬣﬠﬥﬡﬢﬡ", 27923)), surfaceGasPressureTableRef),
					criteria.SurfaceGasPressure.Ordering, criteria.SurfaceGasPressure.OrderRank);
				}
				if (criteria.TargetInjectionRate!= null) {// Attribute...
					if (criteria.TargetInjectionRate.Operator!=null) {
						AddIfNonNull(conditions, GetTargetInjectionRate(criteria, parameterBindings));
					}
					var targetInjectionRateTableRef= GetSimpleTableReference(Annotations.dh17u8.StringResource("ﬥ￥ﬦ", 1184), Model.GetEntity(Annotations.dh17u8.StringResource("οϡϕρρσϵϹϘ︀ϡϕρ", 27550)));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(
					targetInjectionRateTableRef.QueryEntity.GetAttribute(Annotations.dh17u8.StringResource("￣ﬢﬠ﬩ﬠ﬩ﬥﬧשׁﬤ", 22840)), targetInjectionRateTableRef),
					criteria.TargetInjectionRate.Ordering, criteria.TargetInjectionRate.OrderRank);
				}
				if (criteria.GasSpecificGravity!= null) {// Attribute...
					if (criteria.GasSpecificGravity.Operator!=null) {
						AddIfNonNull(conditions, GetGasSpecificGravity(criteria, parameterBindings));
					}
					var gasSpecificGravityTableRef= GetSimpleTableReference(Annotations.dh17u8.StringResource("ﬥ￥ﬦ", 1184), Model.GetEntity(Annotations.dh17u8.StringResource("οϡϕρρσϵϹϘ︀ϡϕρ", 27550)));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(
					gasSpecificGravityTableRef.QueryEntity.GetAttribute(Annotations.dh17u8.StringResource("ﬧ🤅ﬤ￧ﬢ", 10364)), gasSpecificGravityTableRef),
					criteria.GasSpecificGravity.Ordering, criteria.GasSpecificGravity.OrderRank);
				}
				if (criteria.MinValveInjectionDP!= null) {// Attribute...
					if (criteria.MinValveInjectionDP.Operator!=null) {
						AddIfNonNull(conditions, GetMinValveInjectionDP(criteria, parameterBindings));
					}
					var minValveInjectionDPTableRef= GetSimpleTableReference(Annotations.dh17u8.StringResource("ﬥ￥ﬦ", 1184), Model.GetEntity(Annotations.dh17u8.StringResource("οϡϕρρσϵϹϘ︀ϡϕρ", 27550)));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(
					minValveInjectionDPTableRef.QueryEntity.GetAttribute(Annotations.dh17u8.StringResource("ﬣ￫ﬣﬨﬡ﬩ﬢﬨﬤﬥﬠ", 58163)), minValveInjectionDPTableRef),
					criteria.MinValveInjectionDP.Ordering, criteria.MinValveInjectionDP.OrderRank);
				}
				if (criteria.DiagnosticsType!= null) {// Attribute...
					if (criteria.DiagnosticsType.Operator!=null) {
						AddIfNonNull(conditions, GetDiagnosticsType(criteria, parameterBindings));
					}
					if (criteria.DiagnosticsType.Ordering != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Ordering.None)
						throw new NotSupportedException();
				}
				if (criteria.ThrottlingOption!= null) {// Attribute...
					if (criteria.ThrottlingOption.Operator!=null) {
						AddIfNonNull(conditions, GetThrottlingOption(criteria, parameterBindings));
					}
					if (criteria.ThrottlingOption.Ordering != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Ordering.None)
						throw new NotSupportedException();
				}
				if (criteria.PressureGradientType!= null) {// Attribute...
					if (criteria.PressureGradientType.Operator!=null) {
						AddIfNonNull(conditions, GetPressureGradientType(criteria, parameterBindings));
					}
					if (criteria.PressureGradientType.Ordering != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Ordering.None)
						throw new NotSupportedException();
				}
				allCriteriaHandled= base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
				// Main table reference
				TableReferences[Annotations.dh17u8.StringResource("ﬥ￥ﬦ", 1184)] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(Annotations.dh17u8.StringResource("οϡϕρρσϵϹϘ︀ϡϕρ", 27550)), Annotations.dh17u8.StringResource("ﬥ￥ﬦ", 1184));
				IEntityDefinition entityDefinition= Model.GetEntity(Annotations.dh17u8.StringResource("οϡϕρρσϵϹϘ︀ϡϕρ", 27550));
				ISimpleTableReference modelEntityTable= GetSimpleTableReference(Annotations.dh17u8.StringResource("ﬥ￥ﬦ", 1184), entityDefinition);

				return allCriteriaHandled;
			}
			#endregion
		}
		#endregion // Query processing

		#endregion // Metaschema
	}
	#endregion
}
#pragma warning restore 1591
