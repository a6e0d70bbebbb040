using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	[Description("<b>GISSettingsSeabedImplAccessor</b> is the implementation accessor for IImplGISSettings mapped to the Seabed data store.")]
	[ExcludeFromCodeCoverage]
	public partial class GISSettingsSeabedImplAccessor : ImplAccessor<IImplGISSettings>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		private GISSettingsSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) : base(dataSource, host, associationService) {
			this.ImplRemoving += new EventHandler<ImplDeletingEventArgs<IImplGISSettings>>(entityImplRemoving);
		}

		protected override StringDataModelType DataModelType { 
			get { return ms_DataModelType; }
		}

		/// <summary>
		/// [Generated] Fires the ImplDeleting event and returns false (meaning the deletion should be cancelled) if any handler calls SetCancelled().
		/// <seealso cref="ImplAccessor.OnImplRemoving"/>
		/// </summary>
		internal bool OnImplRemovingAccessor(IImplGISSettings impl) { return base.OnImplRemoving(impl); }
		/// <summary>
		/// [Generated] Creates and returns a new GISSettingsSeabedImplAccessor instance
		/// </summary>
		/// <param name="odtDataSource">Specify the OdtDataSource to use in the newly instantiated ImplAccessor.</param> 
		/// <param name="host">The IDomainObjectHost from which to get objects.</param> 
		/// <param name="associationService">Used for maintenance of relationship inverses.</param> 
		internal static GISSettingsSeabedImplAccessor Create(OdtDataSource odtDataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) {
			return new GISSettingsSeabedImplAccessor(odtDataSource, host, associationService);
		}

		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId implId) { return GetImpl(implId); }

		/// <summary>
		/// [Generated] If the property name could be mapped to the data store, this method returns true and out parameters are set describing how the named property attribute of the entity may be found in the data store.
		/// </summary>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames) {
			if (AbstractGISSettingsImplAccessor.propertyName_BaseMap==propertyName) {
				partName = null;
				attributeNames = new string[] { AbstractGISSettingsImplAccessor.propertyName_BaseMap };
				return true;
			}
			if (AbstractGISSettingsImplAccessor.propertyName_BaseID==propertyName) {
				partName = null;
				attributeNames = new string[] { AbstractGISSettingsImplAccessor.propertyName_BaseID };
				return true;
			}
			if (NullData.pid==propertyName) {
				partName = null;
				attributeNames = new string[] { NullData.pid };
				return true;
			}
			if (NullData.Vessels==propertyName) {
				partName = null;
				attributeNames = new string[] { NullData.Vessels };
				return true;
			}
			if (NullData.Flowlines==propertyName) {
				partName = null;
				attributeNames = new string[] { NullData.Flowlines };
				return true;
			}
			if (NullData.ElectricPowerCables==propertyName) {
				partName = null;
				attributeNames = new string[] { NullData.ElectricPowerCables };
				return true;
			}
			if (NullData.GISElevationSettings==propertyName) {
				partName = null;
				attributeNames = new string[] { NullData.GISElevationSettings };
				return true;
			}
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}

		/// <summary>
		/// [Generated] Returns the conditions and parameters needed to join the database tables of the named entity part in a query. This entity has no part that needs any, so the returned array is empty.
		/// </summary>
		protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes) {
			IEntityDefinition entity = metaModel.GetEntity(GISSettingsSeabedImpl.DataModelName);
			ISimpleTableReference tableReference = getSimpleTableReference("Main", entity);
			return new string[] {};
		}

		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId implId) { return HasImpl(implId); }

		/// <summary>		///  Handles the ImplRemoving event added to this accessor.		/// </summary>
		void entityImplRemoving(object sender, ImplDeletingEventArgs<IImplGISSettings> e) {
			GISSettings facade = this.Host.Admin.ToFacade<GISSettings>(e.Impl);
			// if the facade exists ask it to OnDelete. The impl should always exist.
			Accessor<GISSettings, IImplGISSettings> accessor = (Accessor<GISSettings, IImplGISSettings>)(object)this.Host.Admin.GetFacadeAccessor(e.Impl);
			if ((null!=facade) && (!accessor.OnFacadeDeleting(facade))) e.SetCancelled();
		}

		/// <summary>
		/// [Generated] This method creates a new GISSettingsSeabedImpl instance in the data file for this accessor. It is an override.
		/// </summary>
		/// <param name="initValuePairs"></param>
		/// <returns>A newly initialized GISSettingsSeabedImpl.</returns>
		protected override IImplGISSettings MakeNewImpl(params object[] initValuePairs) { return new GISSettingsSeabedImpl(this.Cache/*Normally the only Cache instance, but this object implements a different interface than most impls (which derive from AbstractODTImplementationBase in the tool kit)*/, this, this.DataSource, initValuePairs); }
		/// <summary>
		/// [Generated] This method instantiates an impl, adds the impl to the impl cache, and instantiates a facade.
		/// </summary>
		/// <param name="rootPart"></param>
		/// <returns></returns>
		protected override IImplGISSettings MakeNewImpl(IDictionaryObjectEx rootPart) {
			IImplGISSettings impl = new GISSettingsSeabedImpl(this.Cache/*Normally the only Cache instance, but this object implements a different interface than most impls (which derive from AbstractODTImplementationBase in the tool kit)*/, this, this.DataSource, (DataObject)rootPart);
			this.ImplCache.Register(impl);
			// call the constructor of the session facade. It is assumed that no additional references to this facade will be made. So we make no attempt to store it.
			this.Host.Admin.ToFacade<GISSettings>(impl);
			return impl;
		}

		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart) { return MakeNewImpl(rootPart); }

		/// <summary>
		/// [Generated] This method creates a QueryProcessor to help query the Seabed data store.
		/// <seealso cref="AbstractQueryProcessor"/>
		/// </summary>
		/// <returns></returns>
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel) { return new QueryProcessor(metaModel); }
		/// <summary>
		/// [Generated] This method sets the deleted state of the impl and also removes it from any collections containing the impl in memory
		/// </summary>
		/// <param name="impl"></param>
		/// <returns></returns>
		public override bool DeleteImpl(IImplGISSettings impl) {
			return (impl.IsGood && ((GISSettingsSeabedImpl)impl).Delete() && base.DeleteImpl(impl));
		}
		private static StringDataModelType ms_DataModelType = new StringDataModelType(GISSettingsSeabedImpl.DataModelName);

		#region QueryProcessor class

		/// <summary>
		/// [Generated]
		/// </summary>
		[ExcludeFromCodeCoverage]
		internal partial class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor {
			public QueryProcessor(IModel metaModel) : base(metaModel) { }

			protected override string RootEntityTypeName { get { return GISSettingsSeabedImpl.DataModelName; } }

			/// <summary>
			/// [Generated] This method provides a base implementation used by many fragmentation methods to adapt an IOperator criteria to an IConditional subquery.
			/// </summary>
			/// <param name="criteria"></param>
			/// <param name="parameterBindings"></param>
			/// <returns></returns>
			protected IConditional GetBaseMap(GISSettingsAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IConditional result = null;
				ISimpleTableReference tableReference = this.GetSimpleTableReference(ms_RootTableAlias, this.Model.GetEntity(GISSettingsSeabedImpl.DataModelName));

				if (PredicateOperator.IS_NULL==criteria.BaseMap.Operator || PredicateOperator.IS_NOT_NULL==criteria.BaseMap.Operator) {
					result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(AbstractGISSettingsImplAccessor.propertyName_BaseMap), tableReference), criteria.BaseMap.Operator);
					return result;
				}

				if (PredicateOperator.BETWEEN!=criteria.BaseMap.Operator && PredicateOperator.NOT_BETWEEN!=criteria.BaseMap.Operator) {
					if (criteria.BaseMap.IsCaseInsensitive) {
						result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(AbstractGISSettingsImplAccessor.propertyName_BaseMap), tableReference)), criteria.BaseMap.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, ms_DataSourceName));
						if (null!=criteria.BaseMap.SetConstraintValues) {
							string[] upperCaseStringValues = new string[criteria.BaseMap.SetConstraintValues.Count];
							criteria.BaseMap.SetConstraintValues.CopyTo(upperCaseStringValues, 0);
							for (int i=0; i<upperCaseStringValues.Length; i++) {
								upperCaseStringValues[i] = upperCaseStringValues[i].ToUpper();
							}
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])upperCaseStringValues)));
						} else {
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.BaseMap.SingletonConstraintValue.ToUpper())));
						}
					} else {
						result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(AbstractGISSettingsImplAccessor.propertyName_BaseMap), tableReference), criteria.BaseMap.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, ms_DataSourceName));
						if (null!=criteria.BaseMap.SetConstraintValues) {
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.BaseMap.SetConstraintValues)));
						} else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.BaseMap.SingletonConstraintValue)));
						}
					}
					return result;
				} else {
					return result;
				}
			}

			protected override string[] GetConcreteSubtypeNames() { return ms_ConcreteSubtypeNames; }

			/// <summary>
			/// [Generated] This method provides a base implementation used by many fragmentation methods to adapt an IOperator criteria to an IConditional subquery.
			/// </summary>
			/// <param name="criteria"></param>
			/// <param name="parameterBindings"></param>
			/// <returns></returns>
			protected IConditional GetGISElevationSettings(GISSettingsAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IEntityDefinition entity = this.Model.GetEntity(GISSettingsSeabedImpl.DataModelName);
				ISimpleTableReference tableReference = this.GetSimpleTableReference(ms_RootTableAlias, entity);
				IModel metaModel = this.Model;

				if (PredicateOperator.IS_NULL==criteria.GISElevationSettings.Operator) {
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ms_TableOfElevationSettings_columnName), tableReference),PredicateOperator.IS_NULL);
				} else if (PredicateOperator.IS_NOT_NULL==criteria.GISElevationSettings.Operator) {
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ms_TableOfElevationSettings_columnName), tableReference), PredicateOperator.IS_NOT_NULL);
				} else if (PredicateOperator.EQUAL_TO==criteria.GISElevationSettings.Operator)  {
					IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ms_TableOfElevationSettings_columnName), tableReference), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, ms_DataSourceName, 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)ToImpl<GISElevationSettingsSeabedImpl>(criteria.GISElevationSettings.SingletonConstraintValue).GetRootPart().GetInt(ms_DataMainAttrName))));
					return result;
				} else if (PredicateOperator.NOT_EQUAL_TO==criteria.GISElevationSettings.Operator) {
					IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ms_TableOfElevationSettings_columnName), tableReference), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, ms_DataSourceName, 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)ToImpl<GISElevationSettingsSeabedImpl>(criteria.GISElevationSettings.SingletonConstraintValue).GetRootPart().GetInt(ms_DataMainAttrName))));
					return result;
				} else if (PredicateOperator.IN==criteria.GISElevationSettings.Operator) {
					IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ms_TableOfElevationSettings_columnName), tableReference), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, ms_DataSourceName, 0));
					if (null!=criteria.GISElevationSettings.SetConstraintValues) {
						int[] ids = new int[criteria.GISElevationSettings.SetConstraintValues.Count];
						for (int i=0; i<criteria.GISElevationSettings.SetConstraintValues.Count; i++) {
							ids[i] = ToImpl<GISElevationSettingsSeabedImpl>(criteria.GISElevationSettings.SetConstraintValues[i]).GetRootPart().GetInt(ms_DataMainAttrName);
						}	
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[])ids)));
					} else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)ToImpl<GISElevationSettingsSeabedImpl>(criteria.GISElevationSettings.SingletonConstraintValue).GetRootPart().GetInt(ms_DataMainAttrName))));
					}
					return result;
				} else if (PredicateOperator.NOT_IN==criteria.GISElevationSettings.Operator) {
					IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ms_TableOfElevationSettings_columnName), tableReference), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, ms_DataSourceName, 0));
					if (null!=criteria.GISElevationSettings.SetConstraintValues) {
						int[] ids = new int[criteria.GISElevationSettings.SetConstraintValues.Count];
						for (int i=0; i<criteria.GISElevationSettings.SetConstraintValues.Count; i++) {
							ids[i] = ToImpl<GISElevationSettingsSeabedImpl>(criteria.GISElevationSettings.SetConstraintValues[i]).GetRootPart().GetInt(ms_DataMainAttrName);
						}	
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[])ids)));
					} else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)ToImpl<GISElevationSettingsSeabedImpl>(criteria.GISElevationSettings.SingletonConstraintValue).GetRootPart().GetInt(ms_DataMainAttrName))));
					}
					return result;
				} else {
					return null;
				}
			}

			public override IOperand[] GetPrimaryKeyAttributes() {
				IEntityDefinition entity = this.Model.GetEntity(GISSettingsSeabedImpl.DataModelName);
				return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ms_DataMainAttrName), this.GetSimpleTableReference(ms_RootTableAlias, entity)) };
			}

			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings) {
				IStructuredQueryFactory factory = new StructuredQueryFactory();
				GISSettingsAccessor.QueryCriteria criteria = (GISSettingsAccessor.QueryCriteria)xcriteria;

				bool result = true;

				if (null!=criteria.BaseMap) {
					if (null!=criteria.BaseMap.Operator) {
						this.AddIfNonNull(conditions, GetBaseMap(criteria, parameterBindings));
					}

					ISimpleTableReference tableReference_BaseMap = this.GetSimpleTableReference(ms_RootTableAlias, this.Model.GetEntity(GISSettingsSeabedImpl.DataModelName));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference_BaseMap.QueryEntity.GetAttribute(AbstractGISSettingsImplAccessor.propertyName_BaseMap), tableReference_BaseMap), criteria.BaseMap.Ordering, criteria.BaseMap.OrderRank);
				}



				if (null!=criteria.GISElevationSettings) {
					// null!=criteria.GISElevationSettings.Operator, so we call GetGISElevationSettings(criteria, parameterBindings) unconditionally.
					IConditional cond = GetGISElevationSettings(criteria, parameterBindings);
					if (null!=cond) { this.AddIfNonNull(conditions, cond); } else { return false; }
					if (Ordering.None!=criteria.GISElevationSettings.Ordering) { throw new System.NotSupportedException(); }
				}
				// add tableReference for base entity type of this accessor's impl
				result = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
				this.TableReferences[ms_RootTableAlias] = StarfishQueryFactory.CreateSimpleTableReference(this.Model.GetEntity(GISSettingsSeabedImpl.DataModelName), ms_RootTableAlias);
				IEntityDefinition entity = this.Model.GetEntity(GISSettingsSeabedImpl.DataModelName);
				ISimpleTableReference tableReference = this.GetSimpleTableReference(ms_RootTableAlias, entity);
				return result;
			}

			private static string[] ms_ConcreteSubtypeNames = new string[] { GISSettingsSeabedImpl.DataModelName };
		}

		#endregion //QueryProcessor class
	}
}
