/*
 * Implements a calibration test data record stored as columns on one root dictionary part.
 * Property getters read that part without creating it, and setters create it on demand. The
 * single-point calibration link is stored as an id column and resolved lazily through a
 * parameterized select query. The query, its model and the column-to-property map are static and
 * shared by every instance, and each is built on first use. Deletion lets the accessor veto before
 * the base checks run. Versioning takes two steps: MakeNewVersion copies the scalar columns into a
 * new object, and ExecuteOnDomainObjectFields carries the calibration link across according to the
 * cloning rule.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System.Diagnostics.CodeAnalysis;






namespace Velroren.Production.Engineering.Model.StandardDomain
{
	// This file is auto-generated and should not be modified.
	//
	[ExcludeFromCodeCoverage]
	public partial class CalibrationTestDataSeabedImpl : ModelItemSeabedImpl, IImplCalibrationTestData
	{
		/// <summary>
		/// Columns selected when loading the related calibration; the array length sizes the
		/// operand array in the query builder, so a name added here becomes one more selected
		/// column.
		/// </summary>
		private static readonly string[] s_singlePointCalibrationSelectAttributeNames = new string[]
		{
			"sp_calibr_attribute_01",
			"sp_calibr_attribute_02",
			"sp_calibr_attribute_03",
			"sp_calibr_attribute_04",
			"sp_calibr_attribute_05",
			"sp_calibr_attribute_06",
			"sp_calibr_attribute_07",
			"sp_calibr_attribute_08",
			"sp_calibr_attribute_09",
			"sp_calibr_attribute_10",
			"sp_calibr_attribute_11",
			"sp_calibr_attribute_12",
			"sp_calibr_attribute_13",
			"sp_calibr_attribute_14",
			"sp_calibr_attribute_15",
			"sp_calibr_attribute_16",
			"sp_calibr_attribute_17",
			"sp_calibr_attribute_18",
			"sp_calibr_attribute_19",
			"sp_calibr_attribute_20",
			"sp_calibr_id"
		};

		/// <summary>
		/// The model the cached query was built against; a call with a different model rebuilds the
		/// query and replaces both fields.
		/// </summary>
		private static IModel s_querySinglePointCalibrationModel;
		/// <summary>
		/// Built once on first call to GetPartToAttributePropertyPairsMap and then reused by all
		/// instances.
		/// </summary>
		private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributePropertyPairsMap;
		/// <summary>
		/// Select query shared by all instances; it is parameterized on the calibration id, so one
		/// query serves every record.
		/// </summary>
		private static ISelectQuery s_querySinglePointCalibration;

		// Caching objects implementation
		private readonly CacheReference<IImplSinglePointCalibration> _CacheSinglePointCalibration =
			new CacheReference<IImplSinglePointCalibration>();

		/// <summary>
		/// Creates the object from initial name/value pairs; all work is done by the base
		/// constructor.
		/// </summary>
		internal CalibrationTestDataSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
			: base(cacheApiInstance, accessor, dataSource, initValuePairs)
		{
		}

		/// <summary>
		/// Wraps an already loaded root part instead of initial values.
		/// </summary>
		internal CalibrationTestDataSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
			: base(cacheApiInstance, accessor, dataSource, rootPart)
		{
		}

		[UnitMeasurement("Gas_Viscosity")]
		public double GasViscosity
		{
			// Reading uses NoCreate so a getter never materializes the root part, while the setter
			// below uses Create so the first write does; every scalar property in this class
			// follows this pattern.
			get { return GetDouble(GetRootPart(EntityCreateOption.NoCreate),GAS_VISCOSITY_COL_NAME); }
			set { PutDouble(GetRootPart(EntityCreateOption.Create),GAS_VISCOSITY_COL_NAME, value);}
		}
		[UnitMeasurement("Dimensionless")]
		public double GasZFactor
		{
			get { return GetDouble(GetRootPart(EntityCreateOption.NoCreate),GAS_Z_FACTOR_COL_NAME); }
			set { PutDouble(GetRootPart(EntityCreateOption.Create),GAS_Z_FACTOR_COL_NAME, value);}
		}
		[UnitMeasurement("Gas_To_Liquid_Ratio")]
		public double GOR
		{
			get { return GetDouble(GetRootPart(EntityCreateOption.NoCreate),GAS_RATIO_COL_NAME); }
			set { PutDouble(GetRootPart(EntityCreateOption.Create),GAS_RATIO_COL_NAME, value);}
		}
		public override Type InterfaceType
		{
			// Reports the implementation interface rather than the concrete class.
			get { return typeof(IImplCalibrationTestData); }
		}
		[UnitMeasurement("Dimensionless")]
		public double OFVF
		{
			get { return GetDouble(GetRootPart(EntityCreateOption.NoCreate),OFVF_COL_NAME); }
			set { PutDouble(GetRootPart(EntityCreateOption.Create),OFVF_COL_NAME, value);}
		}
		[UnitMeasurement("Density")]
		public double OilDensity
		{
			get { return GetDouble(GetRootPart(EntityCreateOption.NoCreate),OIL_DENSITY_COL_NAME); }
			set { PutDouble(GetRootPart(EntityCreateOption.Create),OIL_DENSITY_COL_NAME, value);}
		}
		[UnitMeasurement("Oil_Viscosity")]
		public double OilViscosity
		{
			get { return GetDouble(GetRootPart(EntityCreateOption.NoCreate),OIL_VISCOSITY_COL_NAME); }
			set { PutDouble(GetRootPart(EntityCreateOption.Create),OIL_VISCOSITY_COL_NAME, value);}
		}
		[UnitMeasurement("Pressure")]
		public double Pressure
		{
			get { return GetDouble(GetRootPart(EntityCreateOption.NoCreate),PRESSURE_COL_NAME); }
			set { PutDouble(GetRootPart(EntityCreateOption.Create),PRESSURE_COL_NAME, value);}
		}
		public override IDataModelType RootModelType
		{
			// A new model type object is returned on each call, wrapping the root part type name.
			get { return new StringDataModelType(CALIBRATION_TEST_DATA_ROOT_PART_MODEL_TYPE); }
		}
		[Cached]
		public IImplSinglePointCalibration SinglePointCalibration
		{
			get
			{
				// The cache calls the helper only when nothing is cached; the setter and
				// InvalidateCollectionThis clear it.
				return _CacheSinglePointCalibration.Get(GetSinglePointCalibration_Helper);
			}
			set
			{
				// Assigning null always runs the body, even when the link is already empty, while
				// assigning the object already linked is skipped. The comparison reads the getter,
				// which may run the query.
				if (value == null || value != SinglePointCalibration)
				{
					// Deref the old value object
					IImplSinglePointCalibration oldSinglePointCalibration = SinglePointCalibration;

					// Watches the new target for deletion so this record can drop its cached link
					// when that happens.
					SubscribeToObjectDeleted(value, this, OnIDeletedSinglePointCalibration);

					// Cleared before the column write so that no read in between returns the old
					// target.
					_CacheSinglePointCalibration.Uncache();


					// The id is copied only from a target that is good and already has a root
					// part; for example, a target whose sp_calibr_id is 7 writes 7, while a target
					// with no root part clears the link just as null does.
					if (value != null && value.IsGood && ((SinglePointCalibrationSeabedImpl)value).GetRootPart(EntityCreateOption.NoCreate) != null)
					{
						PutColumn(GetRootPart(EntityCreateOption.Create), SP_CALIBR_ID_COL_NAME, ((SinglePointCalibrationSeabedImpl)value).GetRootPart(EntityCreateOption.NoCreate).GetInt("sp_calibr_id"));
					}
					else
					{
						PutColumn(GetRootPart(EntityCreateOption.Create), SP_CALIBR_ID_COL_NAME, null);
					}

					// The old and new targets both drop their cached test-data lists and raise a
					// change event, so each one's view of the records pointing at it refreshes.
					if (oldSinglePointCalibration != null)
					{
						((SinglePointCalibrationSeabedImpl)oldSinglePointCalibration).UncacheTestData(false);
						((AbstractDOGObject)oldSinglePointCalibration).RaiseCollectionChanged("SinglePointCalibration");
					}
					if (value != null)
					{
						((SinglePointCalibrationSeabedImpl)value).UncacheTestData(false);
						((AbstractDOGObject)value).RaiseCollectionChanged("SinglePointCalibration");
					}
					// Stores the assigned object directly so the next read does not re-run the
					// query.
					_CacheSinglePointCalibration.Update(value);
				}
			}
		}
		[UnitMeasurement("Dimensionless")]
		public double Weight
		{
			get { return GetDouble(GetRootPart(EntityCreateOption.NoCreate),WEIGHT_COL_NAME); }
			set { PutDouble(GetRootPart(EntityCreateOption.Create),WEIGHT_COL_NAME, value);}
		}

		/// <summary>
		/// This handler deletes the value object if the handler's source is deleted
		/// </summary>
		private static void OnIDeletedSinglePointCalibration(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((CalibrationTestDataSeabedImpl)e.TargetObject).OnUpstreamChanged(e.DeletedObject, null);
		}


	internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> alreadyDeletedAccumulatorCollection)
	{
		// The accessor's removal hook is asked first; if it refuses, the base checks never run.
		if (!((CalibrationTestDataSeabedImplAccessor)GetImplAccessor<IImplCalibrationTestData>(DataSource)).OnImplRemovingInternal(this)){
			return false;
		}

		return base.CanDelete(alreadyDeletedAccumulatorCollection);
	}

	internal override bool Delete()
	{
		// A fresh accumulator is used for each delete, and the same collection is passed to
		// CanDelete and then to base.Delete.
		DomainObjectCollection<AbstractDOGObject> accumulatedDeletedSetContainingCollection = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();

		if (!CanDelete(accumulatedDeletedSetContainingCollection))
		{
			// Nothing is deleted when any check refuses.
			return false;
		}

		return base.Delete(accumulatedDeletedSetContainingCollection);
	}

		// Implements IEquatable<IImplCalibrationTestData>.Equals
		bool IEquatable<IImplCalibrationTestData>.Equals(IImplCalibrationTestData other)
		{
			// Forwards to the instance Equals, so interface equality follows whatever Equals the
			// class hierarchy defines.
			return this.Equals(other);
		}

		protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
		{
			if (s_partToAttributePropertyPairsMap == null)
			{
				// The outer map has a single part entry, for the root part, whose inner map pairs
				// each column with the attribute or property names it feeds.
				s_partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();

				Dictionary<string, IList<string>> pairs = new Dictionary<string, IList<string>>(14);
				pairs.Add(PRESSURE_COL_NAME, new string[] { PRESSURE_COL_NAME });
				pairs.Add(GAS_RATIO_COL_NAME, new string[] { GAS_RATIO_COL_NAME });
				pairs.Add(OIL_DENSITY_COL_NAME, new string[] { OIL_DENSITY_COL_NAME });
				pairs.Add(OFVF_COL_NAME, new string[] { OFVF_COL_NAME });
				pairs.Add(OIL_VISCOSITY_COL_NAME, new string[] { OIL_VISCOSITY_COL_NAME });
				pairs.Add(GAS_Z_FACTOR_COL_NAME, new string[] { GAS_Z_FACTOR_COL_NAME });
				pairs.Add(GAS_VISCOSITY_COL_NAME, new string[] { GAS_VISCOSITY_COL_NAME });
				pairs.Add(WEIGHT_COL_NAME, new string[] { WEIGHT_COL_NAME });
				// Most columns map to themselves; the three clb_test_data columns map to reference
				// names, and the link id column maps to the relation name.
				pairs.Add("sp_calibr_id", new string[] { "sp_calibr_id" });
				pairs.Add("clb_test_data_name", new string[] {"reference_name"});
				pairs.Add("clb_test_data_l_oid", new string[] {"reference_l_oid"});
				pairs.Add("clb_test_data_id", new string[] {"reference_id"});
				pairs.Add(SP_CALIBR_ID_COL_NAME, new string[] { DataModelRelationNames.SP_CALIBRATION });
				s_partToAttributePropertyPairsMap.Add(string.Empty, pairs);
			}
			return s_partToAttributePropertyPairsMap;
		}


		private IImplSinglePointCalibration GetSinglePointCalibration_Helper()
		{

			IImplSinglePointCalibration tmpSinglePointCalibration = null;






                   // DBNull stands for no link, both when the root part does not exist and when
                   // the id column is empty; in either case no query runs.
                   object pid__ = DBNull.Value;
                   IDictionaryObjectEx part__ = GetRootPart(EntityCreateOption.NoCreate);
                   if (part__ != null)
					{ pid__ = part__.Get(SP_CALIBR_ID_COL_NAME); }


                   if (!Object.Equals(pid__, DBNull.Value))
					{
                       ISelectQuery query__ = null;
                       // Gets the shared query for the current meta-model, building it if the
                       // model changed.
                       query__ = GetQuery_SinglePointCalibration_sp_calibration_sp_calibr_id(OdtDataSource.StarfishMetaModel,StarfishQueryFactory);

                       if (tmpSinglePointCalibration == null)
						{
                           // Binds the stored id as an INTEGER value under the same "@@pid__" name
                           // the query declares for parameter 0.
                           tmpSinglePointCalibration = QueryEntity<IImplSinglePointCalibration>((ISimpleTableReference)query__.TableReference, query__, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(pid__, QueryDataTypes.INTEGER, "@@pid__")));
						}

					}

				// add internal cache dependencies on base objects
				SubscribeToObjectDeleted(tmpSinglePointCalibration, this, OnIDeletedSinglePointCalibration);


			// May be null when there is no link or no matching row; the deletion subscription
			// above is made either way.
			return tmpSinglePointCalibration;
		}



		protected override void OnUncache()
		{
			// After base uncaching, the cached link is cleared so the next read resolves it again
			// from the id column.
			base.OnUncache();

			// Signal children to uncache

			InvalidateCollectionThis(advisingEveryone:false);
		}


		/// <summary>
		/// Builds a select from the "sp_calibration" entity under the alias "spc", returning every
		/// column in the select list where sp_calibr_id equals parameter 0.
		/// </summary>
		private static ISelectQuery GetQuery_SinglePointCalibration_sp_calibration_sp_calibr_id(IModel model, IStructuredQueryFactory queryFactory)
		{
			if (s_querySinglePointCalibration != null && model == s_querySinglePointCalibrationModel)
			{
				// Reused only while the model is the same instance it was built for.
				return s_querySinglePointCalibration;
			}

			IEntityDefinition entity = model.GetEntity("sp_calibration");
			ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, "spc");

			IOperand[] selectOperands = new IOperand[s_singlePointCalibrationSelectAttributeNames.Length];
			for (int i = 0; i < s_singlePointCalibrationSelectAttributeNames.Length; i++)
			{
				selectOperands[i] = queryFactory.CreateAttributeOperand(entity.GetAttribute(s_singlePointCalibrationSelectAttributeNames[i]), tableReference);
			}
			IAttributeExpression selectExpression = queryFactory.CreateAttributeExpression(false, false, selectOperands);

			s_querySinglePointCalibration = queryFactory.CreateSelectQuery(
				selectExpression,
				tableReference,
				queryFactory.CreateBinaryPredicate(
					queryFactory.CreateAttributeOperand(entity.GetAttribute("sp_calibr_id"), tableReference),
					PredicateOperator.EQUAL_TO,
					queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "@@pid__", 0)),
				null);
			// Stored together with the query so that later calls can tell whether the cache
			// matches.
			s_querySinglePointCalibrationModel = model;
			return s_querySinglePointCalibration;
		}


		protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
		{
			// No named parts exist besides the root part, so every name is reported as not
			// handled.
			return false;
		}

		private void OnUpstreamChanged(object sender, EventArgs e)
		{
			IDictionaryObjectEx source = (IDictionaryObjectEx) sender;
			// Tests the ValueChanged flag with a mask, so a state that also carries other flags
			// still counts; a state without that flag leaves the cache untouched.
			if ((source.State & ObjectState.ValueChanged) == ObjectState.ValueChanged)
			{
				InvalidateCollectionThis(advisingEveryone : true);
			}
		}


		internal void InvalidateCollectionThis(bool advisingEveryone)
		{
			// Only the link cache is cleared; the id column itself is not touched.
			_CacheSinglePointCalibration.Uncache();
		}








		/// <summary>
		/// Implements IVersionable.ExecuteOnDomainFields so that to implement
		/// IVersionableImpl VisitBackward/VisitForward and MakeNewVersion behaviors for
		/// relations targeting aspect versions. Deep connectivity of a version object
		/// is set by permitting a DomainObjectImplVisitor to drive the traversing of
		/// domain object relations.
		/// </summary>
		/// <param name="visitor">
		/// visitor drives this method for resolving the issue where a source relation
		/// target is not yet cloned. Remaining of the relation cloning process is executed
		/// as an action callback of the visitor.
		/// </param>
		/// <param name="implVersion">
		/// Object which is being version of this domain object. It is already instantiated
		/// but not yet initialized.
		/// </param>
		/// <param name="cloningContext">
		/// A context which the implementors of this methods might use for passing on to the visitor.
		/// </param>
		/// <param name="destinationDataSource">
		/// the target datasource for version cloning.
		/// </param>
		/// <returns>
		/// if a relation target is not yet versioned and the chasing technique is premature resolution
		/// then a null is returned. Return the version otherwise.
		/// Return the instance of version being initialized.
		/// </returns>
		public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
		{
			// A direct cast throws on a wrong type, so this check catches only a null version
			// object.
			var implVersionCalibrationTestData = ((CalibrationTestDataSeabedImpl) implVersion);
			if (implVersionCalibrationTestData == null)
			{
				return null;
			}
			// Reads the link through the getter, which may run the query; with no link, the
			// version keeps whatever it was created with.
			if (SinglePointCalibration != null)
			{
				var chasingTechnique = implVersion.GetCloningRule(DataModelRelationNames.SP_CALIBRATION, cloningContext);
				// Version technique: the visitor produces or reuses the target's version, which is
				// assigned at once.
				if (chasingTechnique == ChasingTechnique.TechniqueVersion)
				{
					var targetImpl_ = (SinglePointCalibrationSeabedImpl)SinglePointCalibration;
					implVersionCalibrationTestData.SinglePointCalibration = (IImplSinglePointCalibration) visitor.Execute(targetImpl_, destinationDataSource);
				}


				// Premature-resolution technique: assignment is deferred to a callback that the
				// visitor invokes once the target's version exists.
				if (chasingTechnique == ChasingTechnique.TechniquePrematureResolution)
				{
				   	var targetImpl_ = (SinglePointCalibrationSeabedImpl)SinglePointCalibration;
					visitor.Resolve(
							targetImpl_,
							destinationDataSource,
							obj => implVersionCalibrationTestData.SinglePointCalibration = (SinglePointCalibrationSeabedImpl) obj);
				}


				// No-op technique: the version gets no link. Any other technique leaves the link
				// unassigned.
				if (chasingTechnique == ChasingTechnique.TechniqueNoOp)
				{
					implVersionCalibrationTestData.SinglePointCalibration = null;
				}
			}
			return implVersionCalibrationTestData;
		}
		/// <summary>
		/// Version this.
		/// </summary>
		/// <param name="visitor">
		/// for tunneling the calls to StarBrowser in user command events.
		/// </param>
		/// <param name="versionInfo">
		/// is a user comment. It is allowed to be a null reference.
		/// </param>
		/// <param name="destinationDataSource">
		/// is the data source where version will be saved.
		/// </param>
		/// <returns>
		/// the version of this domain object.
		/// </returns>
		public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
		{
			CalibrationTestDataSeabedImpl result = null;

			// create a new Impl instance together with its inverse relating objects (if any)
			IDomainObject newDomainObject = ((CalibrationTestDataAccessor) Accessor.Host.Admin.GetFacadeAccessor((IDomainObjectImpl)this)).Create(destinationDataSource, new object[0], true);
			result = (CalibrationTestDataSeabedImpl)Accessor.Host.Admin.ToImpl<IImplCalibrationTestData>(newDomainObject);

			// Values are copied only when the source has a root part; otherwise the new object is
			// returned without even the version comment.
			if (GetRootPart(EntityCreateOption.NoCreate) != null)
			{
				// clone "positive" scalar attributes
				IDictionaryObjectEx new_part = result.GetRootPart(EntityCreateOption.Create);
				// The user's version comment goes into the reference comment column and may be
				// null.
				new_part.Set(REF_COMMENT_COL_NAME, versionInfo);
				// Raw column values are copied with Get and Set, bypassing PutDouble, so null
				// values pass through unchanged.
				new_part.Set(PRESSURE_COL_NAME, GetRootPart(EntityCreateOption.NoCreate).Get(PRESSURE_COL_NAME));
				new_part.Set(GAS_RATIO_COL_NAME, GetRootPart(EntityCreateOption.NoCreate).Get(GAS_RATIO_COL_NAME));
				new_part.Set(OIL_DENSITY_COL_NAME, GetRootPart(EntityCreateOption.NoCreate).Get(OIL_DENSITY_COL_NAME));
				new_part.Set(OFVF_COL_NAME, GetRootPart(EntityCreateOption.NoCreate).Get(OFVF_COL_NAME));
				new_part.Set(OIL_VISCOSITY_COL_NAME, GetRootPart(EntityCreateOption.NoCreate).Get(OIL_VISCOSITY_COL_NAME));
				new_part.Set(GAS_Z_FACTOR_COL_NAME, GetRootPart(EntityCreateOption.NoCreate).Get(GAS_Z_FACTOR_COL_NAME));
				new_part.Set(GAS_VISCOSITY_COL_NAME, GetRootPart(EntityCreateOption.NoCreate).Get(GAS_VISCOSITY_COL_NAME));
				new_part.Set(WEIGHT_COL_NAME, GetRootPart(EntityCreateOption.NoCreate).Get(WEIGHT_COL_NAME));
				
				// Four more columns are copied that no property in this class exposes. The link id
				// is not copied here; ExecuteOnDomainObjectFields carries the link instead.
				new_part.Set("type", GetRootPart(EntityCreateOption.NoCreate).Get("type"));
				new_part.Set("clb_test_data_name", GetRootPart(EntityCreateOption.NoCreate).Get("clb_test_data_name"));
				new_part.Set("other_oil_viscosity_3", GetRootPart(EntityCreateOption.NoCreate).Get("other_oil_viscosity_3"));
				new_part.Set("other_gas_viscosity_3", GetRootPart(EntityCreateOption.NoCreate).Get("other_gas_viscosity_3"));
			}
			// The returned object still lacks its calibration link until
			// ExecuteOnDomainObjectFields is run on it.
			return result;
		}
	}


}
