namespace Velroren.Production.Engineering.Model.StandardDomain {
	using System;
	using System.CodeDom.Compiler;
	using System.Collections.Generic;
	using System.Collections.Immutable;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;
	using System.Security.Cryptography;
	using JetBrains.Annotations;
	using Newtonsoft.Json;
	using Velroren.Production.Common.Diagnostics;
	using Velroren.Production.Common.Radix;
	using Velroren.Production.Engineering.EngineService.Client;
	using Velroren.Production.Engineering.Model.Infrastructure;
	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
	using Velroren.Production.Engineering.Model.StandardDomain;
	
	/// <summary><b>WellCalibrationOperationSeabedImplAccessor</b> is the implementation accessor for
	/// IImplWellCalibrationOperation mapped to the Seabed data store.</summary>
	[Description("<b>WellCalibrationOperationSeabedImplAccessor</b> is the implementation accessor for IImplWellCalibrationOperation mapped to the Seabed data store.")]
	[ExcludeFromCodeCoverage]
	public partial class WellCalibrationOperationSeabedImplAccessor : ImplAccessor<IImplWellCalibrationOperation>
		, IAbstractEntityImplAccessor<IImplSingleBranchOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem> {
		#region Construction
		
		
		private WellCalibrationOperationSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
			: base(dataSource, host, associationService)
		{
			ImplRemoving += OnImplRemoving;
		}
		#endregion
	
		#region Properties
		
		
		protected override StringDataModelType DataModelType {
			get {return ms_DataModelType;}
		}
		#endregion
	
		#region UI Access
		
		
		internal bool OnImplRemoving(IImplWellCalibrationOperation impl) {
			return base.OnImplRemoving(impl);
		}
		#endregion
		
		#region Indexed accessors
		
		
		internal static WellCalibrationOperationSeabedImplAccessor Create(OdtDataSource a_DataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> a_assocSvc) {
			return new WellCalibrationOperationSeabedImplAccessor(a_DataSource, host, a_assocSvc);
		}
		
		
		#region IAbstractEntityImplAccessor<IImplModelItem> members
		
		
		
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id) {
			return GetImpl(id);
		}
		#endregion
		#region IAbstractEntityImplAccessor<IImplOperation> members
		
		
		
		IImplOperation IAbstractEntityImplAccessor<IImplOperation>.GetImpl(DurableId id) {
			return GetImpl(id);
		}
		#endregion
		#region IAbstractEntityImplAccessor<IImplSingleBranchOperation> members
		
		
		
		IImplSingleBranchOperation IAbstractEntityImplAccessor<IImplSingleBranchOperation>.GetImpl(DurableId id) {
			return GetImpl(id);
		}
		#endregion
		#endregion
		
		#region Query support
		
		
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames) {
			if (ms_CalibrationProcessType_RootEntityPropertyName == propertyName) {
				partName = null;
				attributeNames = new string[]{ms_CalibrationProcessType_RootEntityPropertyName};
				return true;
			} else if (ms_FluidType_RootEntityPropertyName == propertyName) {
				partName = null;
				attributeNames = new string[]{ms_FluidType_RootEntityPropertyName};
				return true;
			} else if (ms_PressureWeightFactor_RootEntityPropertyName == propertyName) {
				partName = null;
				attributeNames = new string[]{ms_PressureWeightFactor_RootEntityPropertyName};
				return true;
			} else if (ms_TemperatureWeightFactor_RootEntityPropertyName == propertyName) {
				partName = null;
				attributeNames = new string[]{ms_TemperatureWeightFactor_RootEntityPropertyName};
				return true;
			} else if (ms_OverrideHeatTransferOptions_RootEntityPropertyName == propertyName) {
				partName = null;
				attributeNames = new string[]{ms_OverrideHeatTransferOptions_RootEntityPropertyName};
				return true;
			} else if (ms_FlowCorrelation_RootEntityPropertyName == propertyName) {
				partName = null;
				attributeNames = new string[]{ms_FlowCorrelation_RootEntityPropertyName};
				return true;
			} else if (ms_HeatTransferOptions_RootEntityPropertyName == propertyName) {
				partName = null;
				attributeNames = new string[]{ms_HeatTransferOptions_RootEntityPropertyName};
				return true;
			} else if (ms_CalibrationParameters_RootEntityPropertyName == propertyName) {
				partName = null;
				attributeNames = new string[]{ms_CalibrationParameters_RootEntityPropertyName};
				return true;
			} else if (ms_TestData_RootEntityPropertyName == propertyName) {
				partName = null;
				attributeNames = new string[]{ms_TestData_RootEntityPropertyName};
				return true;
			} else if ("CalibrationParametersAsJsonString" == propertyName) {
				partName = null;
				attributeNames = new string[]{"CalibrationParametersAsJsonString"};
				return true;
			} else if ("TestDataAsJsonString" == propertyName) {
				partName = null;
				attributeNames = new string[]{"TestDataAsJsonString"};
				return true;
			} else if ("CalibratorId" == propertyName) {
				partName = null;
				attributeNames = new string[]{"CalibratorId"};
				return true;
			} else if ("FlowCorrelationOptions" == propertyName) {
				partName = null;
				attributeNames = new string[]{"FlowCorrelationOptions"};
				return true;
			} else if (ms_Id_RootEntityPropertyName == propertyName) {
				partName = null;
				attributeNames = new string[]{ms_Id_RootEntityPropertyName};
				return true;
			} else if ("HeatTransferOption" == propertyName) {
				partName = null;
				attributeNames = new string[]{"HeatTransferOption"};
				return true;
			} else if ("HeatTransferRegionOption" == propertyName) {
				partName = null;
				attributeNames = new string[]{"HeatTransferRegionOption"};
				return true;
			} else if ("IsCalibratorInherited" == propertyName) {
				partName = null;
				attributeNames = new string[]{"IsCalibratorInherited"};
				return true;
			} else if ("IsIHTEquationSolutionMethodInherited" == propertyName) {
				partName = null;
				attributeNames = new string[]{"IsIHTEquationSolutionMethodInherited"};
				return true;
			} else if ("RunningInServerModeOverrideForProxyMode" == propertyName) {
				partName = null;
				attributeNames = new string[]{"τϘϚϗCϘϣυsϒτonτϔυCϛsϔϜτDϜltϘϝϑϞͻϑϐϞϿͺϘϐUƏºtϚͺϝϡͼ"};
				return true;
			} else if ("FlowCorrelationOptionsAsJson" == propertyName) {
				partName = null;
				attributeNames = new string[]{"FlowCorrelationOptionsAsLegacyv4Json"};
				return true;
			} else if ("HeatTransferOptionAsJson" == propertyName) {
				partName = null;
				attributeNames = new string[]{"HeatTransferOptionAsLegacyv4Json"};
				return true;
			} else if ("HeatTransferRegionOptionAsJson" == propertyName) {
				partName = null;
				attributeNames = new string[]{"HeatTransferRegionOptionAsLegacyv4Json"};
				return true;
			} else if ("CalibratorName" == propertyName) {
				partName = null;
				attributeNames = new string[]{"CalibratorName"};
				return true;
			} else if ("FlowCorrelationName" == propertyName) {
				partName = null;
				attributeNames = new string[]{"FlowCorrelationName"};
				return true;
			} else if ("HeatTransferOptionName" == propertyName) {
				partName = null;
				attributeNames = new string[]{"HeatTransferOptionName"};
				return true;
			} else if ("HeatTransferRegionOptionName" == propertyName) {
				partName = null;
				attributeNames = new string[]{"HeatTransferRegionOptionName"};
				return true;
			}
			// Fall through
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}
		
		
		protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes) {
			// Get the root entity and associated table reference
			IEntityDefinition entity = metaModel.GetEntity(ms_ActualRootEntityTypeName);
			ISimpleTableReference entityTable = getSimpleTableReference(ms_ConstraintVirtualTableObject, entity);
	
			// Determine Parts, Applicabilities and Conditions
			if (string.IsNullOrEmpty(partName)) {
				// No applicabilities needed
				return new string[]{};
			}
			// No valid applicabilities.
			return new string[]{};
		}
		#endregion
		
		#region IAbstractEntityImplAccessor<IImplSingleBranchOperation> members
		
		
		
		bool IAbstractEntityImplAccessor<IImplSingleBranchOperation>.HasImpl(DurableId id) {
			return HasImpl(id);
		}
		#endregion
		#region IAbstractEntityImplAccessor<IImplOperation> members
		
		
		
		bool IAbstractEntityImplAccessor<IImplOperation>.HasImpl(DurableId id) {
			return HasImpl(id);
		}
		#endregion
		#region IAbstractEntityImplAccessor<IImplModelItem> members
		
		
		
		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id) {
			return HasImpl(id);
		}
		#endregion
		
		#region Api Handlers

		private void OnImplRemoving(object sender, ImplDeletingEventArgs<IImplWellCalibrationOperation> e) {
			var facade = this.Host.Admin.ToFacade<WellCalibrationOperation>(e.Impl);
			var accessor = (Accessor<WellCalibrationOperation, IImplWellCalibrationOperation>)Host.Admin.GetFacadeAccessor(e.Impl);
			if (facade != null && !accessor.OnFacadeDeleting(facade)) {
                e.SetCancelled();
            }
		}
		#endregion
		#region Impl Construction Methods

		protected override IImplWellCalibrationOperation MakeNewImpl(IDictionaryObjectEx rootPart) {
			var impl = new WellCalibrationOperationSeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
			ImplCache.Register(impl);
			Host.Admin.ToFacade<WellCalibrationOperation>(impl);
			return impl;
		}
		
		
		IImplSingleBranchOperation IAbstractEntityImplAccessor<IImplSingleBranchOperation>.MakeNewImpl(IDictionaryObjectEx rootPart) {
			return MakeNewImpl(rootPart);
		}
		
		
		IImplOperation IAbstractEntityImplAccessor<IImplOperation>.MakeNewImpl(IDictionaryObjectEx rootPart) {
			return MakeNewImpl(rootPart);
		}
		
		protected override IImplWellCalibrationOperation MakeNewImpl(object[] initValuePairs) {
			return new WellCalibrationOperationSeabedImpl(Cache, this, DataSource, initValuePairs);
		}
		
		
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart) {
			return MakeNewImpl(rootPart);
		}
		#endregion
		#region Query processor

		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel) {
			return new QueryProcessor(metaModel);
		}
		#endregion
		#region Deletion methods

		public override bool DeleteImpl(IImplWellCalibrationOperation impl) {
			return impl.IsGood && ((WellCalibrationOperationSeabedImpl)impl).Delete() && base.DeleteImpl((IImplWellCalibrationOperation)impl);
		}
		#endregion
		#region Constants

		private static StringDataModelType ms_DataModelType = new StringDataModelType(ms_ActualRootEntityTypeName);
		#endregion
		#region Embedded classes

		/// <summary>Implementation of the QueryProcessor class for the Seabed store.</summary>
		[ExcludeFromCodeCoverage]
		internal partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor {
			public QueryProcessor(IModel metaModel)
				: base(metaModel) {
			}
			protected override string RootEntityTypeName {
				get {return ms_ActualRootEntityTypeName;}
			}
			protected IConditional GetCalibrationParameters(WellCalibrationOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IEntityDefinition entity = Model.GetEntity(RootEntityTypeName);
				ISimpleTableReference tableReference = GetSimpleTableReference(ms_ConstraintVirtualTableObject, entity);
				IModel model = Model;
				return null;
			}
			protected IConditional GetCalibrationProcessType(WellCalibrationOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IConditional conditional = null;
				ISimpleTableReference tableReference = GetSimpleTableReference(ms_ConstraintVirtualTableObject, Model.GetEntity(RootEntityTypeName));
				if (criteria.CalibrationProcessType.Operator == PredicateOperator.IS_NULL || criteria.CalibrationProcessType.Operator == PredicateOperator.IS_NOT_NULL) {
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ms_CalibrationProcessType_RootEntityPropertyName), tableReference), criteria.CalibrationProcessType.Operator);
					return conditional;
				}
				if (criteria.CalibrationProcessType.Operator != PredicateOperator.BETWEEN && criteria.CalibrationProcessType.Operator != PredicateOperator.NOT_BETWEEN) {
					conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ms_CalibrationProcessType_RootEntityPropertyName), tableReference), criteria.CalibrationProcessType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "sd46ygsyd17fdmmamkdh"));
					if ((criteria.CalibrationProcessType.SetConstraintValues) != null) {
						var strarr6 = new string[criteria.CalibrationProcessType.SetConstraintValues.Count];
						var setElementValues6 = (List<CalibrationProcessType>)criteria.CalibrationProcessType.SetConstraintValues;
						for (int i = 0; i < criteria.CalibrationProcessType.SetConstraintValues.Count; i++) {
							strarr6[i] = WellCalibrationOperationSeabedImpl.ConvertToString(setElementValues6[i]);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(strarr6)));
					} else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(WellCalibrationOperationSeabedImpl.ConvertToString(criteria.CalibrationProcessType.SingletonConstraintValue))));
					}
					return conditional;
				}
				return conditional;
			}
			protected override string[] GetConcreteSubtypeNames() {
				return ms_ConcreteSubtypeNames;
			}
			protected IConditional GetFlowCorrelation(WellCalibrationOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IEntityDefinition entity = Model.GetEntity(RootEntityTypeName);
				ISimpleTableReference tableReference = GetSimpleTableReference(ms_ConstraintVirtualTableObject, entity);
				IModel model = Model;
				if (criteria.FlowCorrelation.Operator == PredicateOperator.IS_NULL) {
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ms_FlowCorrelation_AccessPropertyName), tableReference), PredicateOperator.IS_NULL);
				}
				if (criteria.FlowCorrelation.Operator == PredicateOperator.IS_NOT_NULL) {
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ms_FlowCorrelation_AccessPropertyName), tableReference), PredicateOperator.IS_NOT_NULL);
				}
				if (criteria.FlowCorrelation.Operator == PredicateOperator.EQUAL_TO) {
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ms_FlowCorrelation_AccessPropertyName), tableReference), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
					QueryDataTypes.INTEGER, "PVTSimulationCase", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
						ToImpl<FlowCorrelationSeabedImpl>(criteria.FlowCorrelation.SingletonConstraintValue).GetRootPart(EntityCreateOption.NoCreate).GetInt(ms_Id_RootEntityPropertyName))));
					return predicate;
				}
				if (criteria.FlowCorrelation.Operator == PredicateOperator.NOT_EQUAL_TO) {
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ms_FlowCorrelation_AccessPropertyName), tableReference), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
					QueryDataTypes.INTEGER, "PVTSimulationCase", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
						ToImpl<FlowCorrelationSeabedImpl>(criteria.FlowCorrelation.SingletonConstraintValue).GetRootPart(EntityCreateOption.NoCreate).GetInt(ms_Id_RootEntityPropertyName))));
					return predicate;
				}
				if (criteria.FlowCorrelation.Operator == PredicateOperator.IN) {
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ms_FlowCorrelation_AccessPropertyName), tableReference), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
					QueryDataTypes.INTEGER, "PVTSimulationCase", 0));
					if ((criteria.FlowCorrelation.SetConstraintValues) != null) {
						var intarr = new int[criteria.FlowCorrelation.SetConstraintValues.Count];
						for (int i = 0; i < criteria.FlowCorrelation.SetConstraintValues.Count; i++) { intarr[i] = ToImpl<FlowCorrelationSeabedImpl>(((IList<FlowCorrelation>)criteria.FlowCorrelation.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.NoCreate).GetInt(ms_Id_RootEntityPropertyName);}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intarr)));
					} else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
						ToImpl<FlowCorrelationSeabedImpl>(criteria.FlowCorrelation.SingletonConstraintValue).GetRootPart(EntityCreateOption.NoCreate).GetInt(ms_Id_RootEntityPropertyName))));
					}
					return predicate;
				}
				if (criteria.FlowCorrelation.Operator == PredicateOperator.NOT_IN) {
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ms_FlowCorrelation_AccessPropertyName), tableReference), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
					QueryDataTypes.INTEGER, "PVTSimulationCase", 0));
					if ((criteria.FlowCorrelation.SetConstraintValues) != null) {
						var intarr = new int[criteria.FlowCorrelation.SetConstraintValues.Count];
						for (int i = 0; i < criteria.FlowCorrelation.SetConstraintValues.Count; i++) { intarr[i] = ToImpl<FlowCorrelationSeabedImpl>(((IList<FlowCorrelation>)criteria.FlowCorrelation.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.NoCreate).GetInt(ms_Id_RootEntityPropertyName);}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intarr)));
					} else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
						ToImpl<FlowCorrelationSeabedImpl>(criteria.FlowCorrelation.SingletonConstraintValue).GetRootPart(EntityCreateOption.NoCreate).GetInt(ms_Id_RootEntityPropertyName))));
					}
					return predicate;
				}
				return null;
			}
			protected IConditional GetFluidType(WellCalibrationOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IConditional conditional = null;
				ISimpleTableReference tableReference = GetSimpleTableReference(ms_ConstraintVirtualTableObject, Model.GetEntity(RootEntityTypeName));
				if (criteria.FluidType.Operator == PredicateOperator.IS_NULL || criteria.FluidType.Operator == PredicateOperator.IS_NOT_NULL) {
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ms_FluidType_RootEntityPropertyName), tableReference), criteria.FluidType.Operator);
					return conditional;
				}
				if (criteria.FluidType.Operator != PredicateOperator.BETWEEN && criteria.FluidType.Operator != PredicateOperator.NOT_BETWEEN) {
					conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ms_FluidType_RootEntityPropertyName), tableReference), criteria.FluidType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "sd46ygsyd17fdmmamkdh"));
					if ((criteria.FluidType.SetConstraintValues) != null) {
						var strarr4 = new string[criteria.FluidType.SetConstraintValues.Count];
						var setElementValues4 = (List<CalibrationFluidType>)criteria.FluidType.SetConstraintValues;
						for (int i = 0; i < criteria.FluidType.SetConstraintValues.Count; i++) {
							strarr4[i] = WellCalibrationOperationSeabedImpl.ConvertToString(setElementValues4[i]);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(strarr4)));
					} else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(WellCalibrationOperationSeabedImpl.ConvertToString(criteria.FluidType.SingletonConstraintValue))));
					}
					return conditional;
				}
				return conditional;
			}
			protected IConditional GetHeatTransferOptions(WellCalibrationOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IEntityDefinition entity = Model.GetEntity(RootEntityTypeName);
				ISimpleTableReference tableReference = GetSimpleTableReference(ms_ConstraintVirtualTableObject, entity);
				IModel model = Model;
				if (criteria.HeatTransferOptions.Operator == PredicateOperator.IS_NULL) {
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ms_HeatTransferOptions_AccessPropertyName), tableReference), PredicateOperator.IS_NULL);
				}
				if (criteria.HeatTransferOptions.Operator == PredicateOperator.IS_NOT_NULL) {
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ms_HeatTransferOptions_AccessPropertyName), tableReference), PredicateOperator.IS_NOT_NULL);
				}
				if (criteria.HeatTransferOptions.Operator == PredicateOperator.EQUAL_TO) {
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ms_HeatTransferOptions_AccessPropertyName), tableReference), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
					QueryDataTypes.INTEGER, "PVTSimulationCase", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
						ToImpl<HeatTransferOptionsSeabedImpl>(criteria.HeatTransferOptions.SingletonConstraintValue).GetRootPart(EntityCreateOption.NoCreate).GetInt(ms_Id_RootEntityPropertyName))));
					return predicate;
				}
				if (criteria.HeatTransferOptions.Operator == PredicateOperator.NOT_EQUAL_TO) {
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ms_HeatTransferOptions_AccessPropertyName), tableReference), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
					QueryDataTypes.INTEGER, "PVTSimulationCase", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
						ToImpl<HeatTransferOptionsSeabedImpl>(criteria.HeatTransferOptions.SingletonConstraintValue).GetRootPart(EntityCreateOption.NoCreate).GetInt(ms_Id_RootEntityPropertyName))));
					return predicate;
				}
				if (criteria.HeatTransferOptions.Operator == PredicateOperator.IN) {
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ms_HeatTransferOptions_AccessPropertyName), tableReference), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
					QueryDataTypes.INTEGER, "PVTSimulationCase", 0));
					if ((criteria.HeatTransferOptions.SetConstraintValues) != null) {
						var intarr = new int[criteria.HeatTransferOptions.SetConstraintValues.Count];
						for (int i = 0; i < criteria.HeatTransferOptions.SetConstraintValues.Count; i++) { intarr[i] = ToImpl<HeatTransferOptionsSeabedImpl>(((IList<HeatTransferOptions>)criteria.HeatTransferOptions.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.NoCreate).GetInt(ms_Id_RootEntityPropertyName);}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intarr)));
					} else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
						ToImpl<HeatTransferOptionsSeabedImpl>(criteria.HeatTransferOptions.SingletonConstraintValue).GetRootPart(EntityCreateOption.NoCreate).GetInt(ms_Id_RootEntityPropertyName))));
					}
					return predicate;
				}
				if (criteria.HeatTransferOptions.Operator == PredicateOperator.NOT_IN) {
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ms_HeatTransferOptions_AccessPropertyName), tableReference), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
					QueryDataTypes.INTEGER, "PVTSimulationCase", 0));
					if ((criteria.HeatTransferOptions.SetConstraintValues) != null) {
						var intarr = new int[criteria.HeatTransferOptions.SetConstraintValues.Count];
						for (int i = 0; i < criteria.HeatTransferOptions.SetConstraintValues.Count; i++) { intarr[i] = ToImpl<HeatTransferOptionsSeabedImpl>(((IList<HeatTransferOptions>)criteria.HeatTransferOptions.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.NoCreate).GetInt(ms_Id_RootEntityPropertyName);}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intarr)));
					} else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
						ToImpl<HeatTransferOptionsSeabedImpl>(criteria.HeatTransferOptions.SingletonConstraintValue).GetRootPart(EntityCreateOption.NoCreate).GetInt(ms_Id_RootEntityPropertyName))));
					}
					return predicate;
				}
				return null;
			}
			protected IConditional GetOverrideHeatTransferOptions(WellCalibrationOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IConditional conditional = null;
				ISimpleTableReference tableReference = GetSimpleTableReference(ms_ConstraintVirtualTableObject, Model.GetEntity(RootEntityTypeName));
				if (criteria.OverrideHeatTransferOptions.Operator == PredicateOperator.IS_NULL || criteria.OverrideHeatTransferOptions.Operator == PredicateOperator.IS_NOT_NULL) {
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ms_OverrideHeatTransferOptions_RootEntityPropertyName), tableReference), criteria.OverrideHeatTransferOptions.Operator);
					return conditional;
				}
				if (criteria.OverrideHeatTransferOptions.Operator != PredicateOperator.BETWEEN && criteria.OverrideHeatTransferOptions.Operator != PredicateOperator.NOT_BETWEEN) {
					conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ms_OverrideHeatTransferOptions_RootEntityPropertyName), tableReference), criteria.OverrideHeatTransferOptions.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "PVTSimulationCase"));
					if ((criteria.OverrideHeatTransferOptions.SetConstraintValues) != null) {
						var strarr = new int[criteria.OverrideHeatTransferOptions.SetConstraintValues.Count];
						var setElementValues = (List<bool>)criteria.OverrideHeatTransferOptions.SetConstraintValues;
						for (int i = 0; i < criteria.OverrideHeatTransferOptions.SetConstraintValues.Count; i++) {
							strarr[i] = OperationSeabedImpl.ConvertToInt32Internal(setElementValues[i]);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(strarr)));
					} else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(OperationSeabedImpl.ConvertToInt32Internal(criteria.OverrideHeatTransferOptions.SingletonConstraintValue))));
					}
					return conditional;
				}
				return conditional;
			}
			protected IConditional GetPressureWeightFactor(WellCalibrationOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IConditional conditional = null;
				ISimpleTableReference tableReference = GetSimpleTableReference(ms_ConstraintVirtualTableObject, Model.GetEntity(RootEntityTypeName));
				if (criteria.PressureWeightFactor.Operator == PredicateOperator.IS_NULL || criteria.PressureWeightFactor.Operator == PredicateOperator.IS_NOT_NULL) {
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ms_PressureWeightFactor_RootEntityPropertyName), tableReference), criteria.PressureWeightFactor.Operator);
					return conditional;
				}
				if (criteria.PressureWeightFactor.Operator != PredicateOperator.BETWEEN && criteria.PressureWeightFactor.Operator != PredicateOperator.NOT_BETWEEN) {
					conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ms_PressureWeightFactor_RootEntityPropertyName), tableReference), criteria.PressureWeightFactor.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "idhyα48YUCh38429RFUf"));
					if ((criteria.PressureWeightFactor.SetConstraintValues) != null) {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.PressureWeightFactor.SetConstraintValues)));
					} else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.PressureWeightFactor.SingletonConstraintValue)));
					}
					return conditional;
				}
				return conditional;
			}
			protected IConditional GetTemperatureWeightFactor(WellCalibrationOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IConditional conditional = null;
				ISimpleTableReference tableReference = GetSimpleTableReference(ms_ConstraintVirtualTableObject, Model.GetEntity(RootEntityTypeName));
				if (criteria.TemperatureWeightFactor.Operator == PredicateOperator.IS_NULL || criteria.TemperatureWeightFactor.Operator == PredicateOperator.IS_NOT_NULL) {
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ms_TemperatureWeightFactor_RootEntityPropertyName), tableReference), criteria.TemperatureWeightFactor.Operator);
					return conditional;
				}
				if (criteria.TemperatureWeightFactor.Operator != PredicateOperator.BETWEEN && criteria.TemperatureWeightFactor.Operator != PredicateOperator.NOT_BETWEEN) {
					conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ms_TemperatureWeightFactor_RootEntityPropertyName), tableReference), criteria.TemperatureWeightFactor.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "idhyα48YUCh38429RFUf"));
					if ((criteria.TemperatureWeightFactor.SetConstraintValues) != null) {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.TemperatureWeightFactor.SetConstraintValues)));
					} else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.TemperatureWeightFactor.SingletonConstraintValue)));
					}
					return conditional;
				}
				return conditional;
			}
			protected IConditional GetTestData(WellCalibrationOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IEntityDefinition entity = Model.GetEntity(RootEntityTypeName);
				ISimpleTableReference tableReference = GetSimpleTableReference(ms_ConstraintVirtualTableObject, entity);
				IModel model = Model;
				return null;
			}

			public override IOperand[] GetPrimaryKeyAttributes() {
				var entity = Model.GetEntity(RootEntityTypeName);
				return new IOperand[]{StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ms_Id_RootEntityPropertyName), GetSimpleTableReference(ms_ConstraintVirtualTableObject, entity))};
			}
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings) {
				IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
				var criteria = (WellCalibrationOperationAccessor.QueryCriteria)xcriteria;
				var fromPrev = true;
				//query on properties lead back to root 
				if (criteria.CalibrationProcessType != null) {
					if (criteria.CalibrationProcessType.Operator != null)
						AddIfNonNull(conditions, GetCalibrationProcessType(criteria, parameterBindings));
					if (criteria.CalibrationProcessType.Ordering != Ordering.NONE) {
						throw new NotImplementedException();
					}
				}
				if (criteria.FluidType != null) {
					if (criteria.FluidType.Operator != null)
						AddIfNonNull(conditions, GetFluidType(criteria, parameterBindings));
					if (criteria.FluidType.Ordering != Ordering.NONE) {
						throw new NotImplementedException();
					}
				}
				if (criteria.PressureWeightFactor != null) {
					if (criteria.PressureWeightFactor.Operator != null)
						AddIfNonNull(conditions, GetPressureWeightFactor(criteria, parameterBindings));
					ISimpleTableReference tableReference = GetSimpleTableReference(ms_ConstraintVirtualTableObject, Model.GetEntity(RootEntityTypeName));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ms_PressureWeightFactor_RootEntityPropertyName), tableReference), criteria.PressureWeightFactor.Ordering, criteria.PressureWeightFactor.OrderRank);
				}
				if (criteria.TemperatureWeightFactor != null) {
					if (criteria.TemperatureWeightFactor.Operator != null)
						AddIfNonNull(conditions, GetTemperatureWeightFactor(criteria, parameterBindings));
					ISimpleTableReference tableReference = GetSimpleTableReference(ms_ConstraintVirtualTableObject, Model.GetEntity(RootEntityTypeName));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ms_TemperatureWeightFactor_RootEntityPropertyName), tableReference), criteria.TemperatureWeightFactor.Ordering, criteria.TemperatureWeightFactor.OrderRank);
				}
				if (criteria.OverrideHeatTransferOptions != null) {
					if (criteria.OverrideHeatTransferOptions.Operator != null)
						AddIfNonNull(conditions, GetOverrideHeatTransferOptions(criteria, parameterBindings));
					ISimpleTableReference tableReference = GetSimpleTableReference(ms_ConstraintVirtualTableObject, Model.GetEntity(RootEntityTypeName));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ms_OverrideHeatTransferOptions_RootEntityPropertyName), tableReference), criteria.OverrideHeatTransferOptions.Ordering, criteria.OverrideHeatTransferOptions.OrderRank);
				}
				if (criteria.FlowCorrelation != null) {
					IConditional boolVarFlowCorrelation = GetFlowCorrelation(criteria, parameterBindings);
					if (boolVarFlowCorrelation != null) {
						AddIfNonNull(conditions, boolVarFlowCorrelation);
					} else {
						return false;
					}
					if (criteria.FlowCorrelation.Ordering != Ordering.NONE) {
						throw new NotImplementedException();
					}
				}
				if (criteria.HeatTransferOptions != null) {
					IConditional boolVarHeatTransferOptions = GetHeatTransferOptions(criteria, parameterBindings);
					if (boolVarHeatTransferOptions != null) {
						AddIfNonNull(conditions, boolVarHeatTransferOptions);
					} else {
						return false;
					}
					if (criteria.HeatTransferOptions.Ordering != Ordering.NONE) {
						throw new NotImplementedException();
					}
				}
				if (criteria.CalibrationParameters != null) {
					if (criteria.CalibrationParameters.Operator != null)
						AddIfNonNull(conditions, GetCalibrationParameters(criteria, parameterBindings));
					if (criteria.CalibrationParameters.Ordering != Ordering.NONE) {
						throw new NotImplementedException();
					}
				}
				if (criteria.TestData != null) {
					if (criteria.TestData.Operator != null)
						AddIfNonNull(conditions, GetTestData(criteria, parameterBindings));
					if (criteria.TestData.Ordering != Ordering.NONE) {
						throw new NotImplementedException();
					}
				}
				fromPrev = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
				TableReferences[ms_ConstraintVirtualTableObject] = StarfishQueryFactory.CreateSimpleTableReference(
					Model.GetEntity(ms_ActualRootEntityTypeName), ms_ConstraintVirtualTableObject);
	
				IEntityDefinition svt_entity = Model.GetEntity(ms_ActualRootEntityTypeName);
				ISimpleTableReference svt_table = GetSimpleTableReference(ms_ConstraintVirtualTableObject, svt_entity);
				return fromPrev;
			}
			#region Constants
			private static String[] ms_ConcreteSubtypeNames = new string[] {ms_ActualRootEntityTypeName};
			#endregion
		}
		#endregion
		
	}
}
