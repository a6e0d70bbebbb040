namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Diagnostics.Contracts;
	using System.ServiceModel;
	using Velroren.Production.Common.Diagnostics;
	using Velroren.Production.Common.Radix;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.Infrastructure;
	using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using D = Velroren.Production.Engineering.Model.StandardDomain.Dictionary;
	/// <summary>
	/// Domain interface implementation for <see
	/// cref="DomainInterfaces.Seabed.ITrajectoryMeasurement"/>
	/// </summary>
	[ExcludeFromCodeCoverage]
	public partial class TrajectoryMeasurementSeabedImpl : ModelItemSeabedImpl, IImplTrajectoryMeasurement
	{
		/// <summary>
		/// Do not use this constructor.  It is used internally by the model framework.
		/// </summary>
		/// <param name="cacheApiInstance"></param>
		/// <param name="accessor"></param>
		/// <param name="dataSource"></param>
		/// <param name="initValuePairs"></param>
		internal TrajectoryMeasurementSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, params object[] initValuePairs) : base(cacheApiInstance, accessor, dataSource, initValuePairs)
		{
		}


		/// <summary>
		/// Do not use this constructor.  It is used internally by the model framework.
		/// </summary>
		/// <param name="cacheApiInstance"></param>
		/// <param name="accessor"></param>
		/// <param name="dataSource"></param>
		/// <param name="rootPart"></param>
		internal TrajectoryMeasurementSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : base(cacheApiInstance, accessor, dataSource, rootPart)
		{
		}


        #region Azimuth
        /// <summary>
        /// Gets or Sets <see cref="IImplTrajectoryMeasurement.Azimuth"/>
        /// </summary>
        [UnitMeasurementAttribute("Azimuth")]
		public double Azimuth
		{
			get
			{
				return GetDouble(GetRootPart(), D.Azimuth);
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.Create), D.Azimuth, value, false);
			}
		}
        #endregion


        #region Inclination
        /// <summary>
        /// Gets or Sets <see cref="IImplTrajectoryMeasurement.Inclination"/>
        /// </summary>
        [UnitMeasurementAttribute("Inclination")]
		public double Inclination
		{
			get
			{
				return GetDouble(GetRootPart(), D.Inclination);
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.Create), D.Inclination, value, false);
			}
		}
        #endregion


		/// <summary>
		/// Gets the interface type implemented by this instance.
		/// </summary>
		public override Type InterfaceType
		{
			get
			{
				return typeof(IImplTrajectoryMeasurement);
			}
		}


        #region MaxDogLegSeverity
        /// <summary>
        /// Gets or Sets <see cref="IImplTrajectoryMeasurement.MaxDogLegSeverity"/>
        /// </summary>
        [UnitMeasurementAttribute("Dog_Leg_Severity")]
		public double MaxDogLegSeverity
		{
			get
			{
				return GetDouble(GetRootPart(), D.MaxDogLegSeverity);
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.Create), D.MaxDogLegSeverity, value, false);
			}
		}
        #endregion


        #region MeasuredDepth
        /// <summary>
        /// Gets or Sets <see cref="IImplTrajectoryMeasurement.MeasuredDepth"/>
        /// </summary>
        [UnitMeasurementAttribute("Measured_Depth")]
		public double MeasuredDepth
		{
			get
			{
				return GetDouble(GetRootPart(), D.MeasuredDepth);
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.Create), D.MeasuredDepth, value, false);
			}
		}
        #endregion


		/// <summary>
		/// Gets <see cref="IDomainObjectImpl.RootModelType"/>
		/// </summary>
		public override IDataModelType RootModelType
		{
			get
			{
				return new StringDataModelType(D.RootStorageModelType);
			}
		}


        #region TrueVerticalDepth
        /// <summary>
        /// Gets or Sets <see cref="IImplTrajectoryMeasurement.TrueVerticalDepth"/>
        /// </summary>
        [UnitMeasurementAttribute("True_Vertical_Depth")]
		public double TrueVerticalDepth
		{
			get
			{
				return GetDouble(GetRootPart(), D.TrueVerticalDepth);
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.Create), D.TrueVerticalDepth, value, false);
			}
		}
        #endregion


		#region WellTrajectory
		/// <summary>
		/// Gets or Sets <see cref="IImplTrajectoryMeasurement.WellTrajectory"/>
		/// </summary>
		[Cached]
		public IImplWellTrajectory WellTrajectory
		{
			get
			{
				return mWellTrajectory.Get(LoadWellTrajectory);
			}
			set
			{
				if ((value == null) ||(value != WellTrajectory))
				{
					IImplWellTrajectory oldValue = WellTrajectory;
					SubscribeToObjectDeleted(value, this, OnWellTrajectoryDeletedDispatched);
					mWellTrajectory.Uncache();
					if ((value != null) && value.IsGood && (value as WellTrajectorySeabedImpl).GetRootPart() != null)
						PutColumn(GetRootPart(EntityCreateOption.Create), D.WellTrajectoryId, (value as WellTrajectorySeabedImpl).GetRootPart().GetInt(D.WellTrajectory.Id));
					else
						PutColumn(GetRootPart(EntityCreateOption.Create), D.WellTrajectoryId, null);

					if (oldValue as WellTrajectorySeabedImpl != null)
					{
						(oldValue as WellTrajectorySeabedImpl).UncacheMeasurementsCollection(false);
						(oldValue as WellTrajectorySeabedImpl).RaiseCollectionChanged(D.WellTrajectory.TrajectoryMeasurements);
					}
					if (value as WellTrajectorySeabedImpl != null)
					{
						(value as WellTrajectorySeabedImpl).UncacheMeasurementsCollection(false);
						(value as WellTrajectorySeabedImpl).RaiseCollectionChanged(D.WellTrajectory.TrajectoryMeasurements);
					}
					mWellTrajectory.Update(value);
				}
			}
		}


		private IImplWellTrajectory LoadWellTrajectory()
		{
			IImplWellTrajectory result = null;
			object id = DBNull.Value;
			IDictionaryObjectEx tmpLocalRootPart = GetRootPart();
			if (tmpLocalRootPart != null) 
			{
				id = tmpLocalRootPart.Get(D.WellTrajectoryId); //Not Null
			}
			if (id != DBNull.Value)
			{
				ISelectQuery selectQuery = null;
				selectQuery = OdtMetaQryWTRJ(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				if (result == null)
				{
					result = QueryEntity<IImplWellTrajectory>(selectQuery.TableReference as ISimpleTableReference, selectQuery, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(id, QueryDataTypes.INTEGER, "StarfishODTQScope")));
				}
			}
			SubscribeToObjectDeleted(result, this, OnWellTrajectoryDeletedDispatched);
			return result;
		}


		/// <summary>
		/// Simple select query builder.
		/// </summary>
		private static ISelectQuery OdtMetaQryWTRJ(IModel sourceDataModel, IStructuredQueryFactory sourceQueryFactory)
		{
			if ((sCachedOdtMetaQryWTRJ != null) && (sourceDataModel == sCachedMetaModelOdtMetaQryWTRJ))
			{
				return sCachedOdtMetaQryWTRJ;
			}
			var wellTrajectoryEntity = sourceDataModel.GetEntity(D.WellTrajectory.EntityName);
			var simpleTableReference = sourceQueryFactory.CreateSimpleTableReference(wellTrajectoryEntity, "WTRJ");
			var equalToExpression = sourceQueryFactory.CreateAttributeExpression(false, false, sourceQueryFactory.CreateAttributeOperand(wellTrajectoryEntity.GetAttribute(D.WellTrajectory.Id), simpleTableReference));
			sCachedOdtMetaQryWTRJ = sourceQueryFactory.CreateSelectQuery(equalToExpression, simpleTableReference, sourceQueryFactory.CreateBinaryPredicate(sourceQueryFactory.CreateAttributeOperand(wellTrajectoryEntity.GetAttribute(D.WellTrajectory.Id), simpleTableReference), PredicateOperator.EQUAL_TO, sourceQueryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "StarfishODTQScope", 0)), null);
			sCachedMetaModelOdtMetaQryWTRJ = sourceDataModel;
			return sCachedOdtMetaQryWTRJ;
		}


		private static void OnWellTrajectoryDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs events)
		{
			((TrajectoryMeasurementSeabedImpl) events.TargetObject).HandleWellTrajectoryDeleted(events.DeletedObject, null);
		}


		private void HandleWellTrajectoryDeleted(object sender, System.EventArgs e)
		{
			var emitter = (IDictionaryObjectEx)sender;
			if ((emitter.State & EntityState.DELETED) == EntityState.DELETED)
			{
				UncacheWellTrajectory(true);
			}
		}
		#endregion


		#region Argument attribute checking and standard object management


		/// <summary>
		/// Returns <see langword="true"/> if the instance can be deleted.
		/// </summary>
		/// <param name="dogObjectWhichCannotBeDeleted">Collection passed on to the
		/// base class check.</param>
		/// <returns><see langword="true"/> if the instance can be deleted.</returns>
		internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> dogObjectWhichCannotBeDeleted)
		{
			if (!((TrajectoryMeasurementSeabedImplAccessor) GetImplAccessor<IImplTrajectoryMeasurement>(DataSource)).OnImplRemovingPublic(this))
				return false;
			return base.CanDelete(dogObjectWhichCannotBeDeleted);
		}


		/// <summary>
		/// Deletes this instance if <see cref="CanDelete"/> allows it.
		/// </summary>
		/// <returns><see langword="true"/> if the object was deleted.  If the
		/// return value is <see langword="false"/> then the record is not deleted.
		/// </returns>
		internal override bool Delete()
		{
			DomainObjectCollection<AbstractDOGObject> removedObjects = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
			if (!CanDelete(removedObjects))
				return false;
			return base.Delete(removedObjects);
		}
		#endregion


		#region System.IEquatable<IImplTrajectoryMeasurement> Members

		/// <summary>
        /// Determines whether the specified <see cref="IImplTrajectoryMeasurement"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="IImplTrajectoryMeasurement"/> to compare with this instance.</param>
        /// <returns>
        ///     <c>true</c> if the specified <paramref name="other"/> is equal to this instance;
        ///     otherwise, <c>false</c>.
        /// </returns>
        bool IEquatable<IImplTrajectoryMeasurement>.Equals(IImplTrajectoryMeasurement other)
        {
            return this.Equals((object)other);
        }

		#endregion


		/// <summary>
		/// Gets the dictionary that maps part name to a list of attribute property
		/// pair.
		/// </summary>
		/// <remarks>
		/// A part is a piece of the implementation object; the full object is composed
		/// of all the parts that are not <see langword="null"/>.
		/// If no parts are used in the implementation of this domain object interface then
		/// the dictionary should eturn the info for an empty part name ([string.Empty]).
		/// </remarks>
		protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
		{
			if (sRootAttributesMap == null)
			{
				sRootAttributesMap = new Dictionary<string, IDictionary<string, IList<string>>>();
				var attributes = new Dictionary<string, IList<string>>(11);
				attributes.Add(D.Azimuth, new[]{D.Azimuth});
				attributes.Add(D.Inclination, new[]{D.Inclination});
				attributes.Add(D.MeasuredDepth, new[]{D.MeasuredDepth});
				attributes.Add(D.TrueVerticalDepth, new[]{D.TrueVerticalDepth});
				attributes.Add(D.MaxDogLegSeverity, new[]{D.MaxDogLegSeverity});
				attributes.Add(D.Id, new[]{D.Id});
				attributes.Add(D.WellTrajectoryOD, new[]{D.WellTrajectory.TrajectoryMeasurements});
				attributes.Add(D.WellId, new[]{D.WellTrajectory.WellId});
				attributes.Add(D.ObjectStatus, new[]{D.WellTrajectory.ObjectStatus});
				attributes.Add(D.WellboreURI, new[]{D.WellTrajectory.WellboreURI});
				attributes.Add(D.WellTrajectoryId, new[]{D.WellTrajectoryId});
				sRootAttributesMap.Add(string.Empty, attributes);
			}

			return sRootAttributesMap;
		}


		protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
		{
			return false;
		}


		#region Versioning


		/// <summary>
		/// Evaluates cloning rules and pulls all attribute properties after instance 
		/// creation.
		/// </summary>
		/// <param name="visitor">
		/// Traversing the object graph is delegated to a pluggable <see cref="DomainObjectImplVisitorBase"/>,
		/// there will be different visitors for public version, private version and low level copying (cloning).
		/// </param>
		/// <param name="implVersion">
		/// The new instance
		/// </param>
		/// <param name="cloningContext">
		/// Holds relevant information about the cloning procedure; typically exposed to the cloning rule evaluation.
		/// (e.g. identifies if public or private copy, or identical clone for low level copying)
		/// </param>
		/// <param name="destinationDataSource">
		/// The data source where the new version will be created.
		/// </param>
		public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion,
			object cloningContext, INuDataSource destinationDataSource)
		{
			var implVersionTrajectoryMeasurement = (TrajectoryMeasurementSeabedImpl)implVersion;
			if (implVersionTrajectoryMeasurement == null)
				return null;
			if (WellTrajectory != null)
			{
				ChasingTechnique isWellTrajectoryChasing = implVersion.GetCloningRule(D.WellTrajectoryId, cloningContext);
				if (isWellTrajectoryChasing == ChasingTechnique.CopyIfClone)
				{
					var WellTrajectoryVersion = WellTrajectory as WellTrajectorySeabedImpl;
					implVersionTrajectoryMeasurement.WellTrajectory = (IImplWellTrajectory)visitor.Execute(WellTrajectoryVersion, destinationDataSource);
				}
				if (isWellTrajectoryChasing == ChasingTechnique.CopyIfUsed)
				{
					var WellTrajectoryVersion = WellTrajectory as WellTrajectorySeabedImpl;
					visitor.Resolve(WellTrajectoryVersion, destinationDataSource, obj=>implVersionTrajectoryMeasurement.WellTrajectory = (WellTrajectorySeabedImpl)obj); 
				}
				if (isWellTrajectoryChasing == ChasingTechnique.DoNotChase)
					implVersionTrajectoryMeasurement.WellTrajectory = null;
			}
			return implVersionTrajectoryMeasurement;
		}


		/// <summary>
		/// Evaluates cloning rules and pulls all attribute properties after instance 
		/// creation; 
		/// </summary>
		/// <param name="visitor">
		/// Traversing the object graph is delegated to a pluggable <see cref="DomainObjectImplVisitorBase"/>,
		/// there will be different visitors for public version, private version and low level copying (cloning).
		/// </param>
		/// <param name="versionInfo">
		/// Typically holds a text message the user has typed into the UI about this new model item version.
		/// (It is used when the model item version is created)
		/// </param>
		/// <param name='destinationDataSource'>
		/// The data source where the new version will be created.
		/// </param>
		public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
		{
			TrajectoryMeasurementSeabedImpl implVersionTrajectoryMeasurement = null;
			var vSelfFacade = ((TrajectoryMeasurementAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
			implVersionTrajectoryMeasurement = (TrajectoryMeasurementSeabedImpl) Accessor.Host.Admin.ToImpl<IImplTrajectoryMeasurement>(vSelfFacade);
			if (GetRootPart() != null)
			{
				IDictionaryObjectEx tmpLocalRootPart = implVersionTrajectoryMeasurement.GetRootPart(EntityCreateOption.Create);
				tmpLocalRootPart.Set(D.VersionInfo, versionInfo);
				tmpLocalRootPart.Set(D.Azimuth, GetRootPart().Get(D.Azimuth));
				tmpLocalRootPart.Set(D.Inclination, GetRootPart().Get(D.Inclination));
				tmpLocalRootPart.Set(D.MaxDogLegSeverity, GetRootPart().Get(D.MaxDogLegSeverity));
				tmpLocalRootPart.Set(D.MeasuredDepth, GetRootPart().Get(D.MeasuredDepth));
				tmpLocalRootPart.Set(D.TrueVerticalDepth, GetRootPart().Get(D.TrueVerticalDepth));
				tmpLocalRootPart.Set(D.ObjectUID, GetRootPart().Get(D.ObjectUID));
				tmpLocalRootPart.Set(D.ObjectUIDType, GetRootPart().Get(D.ObjectUIDType));
				tmpLocalRootPart.Set(D.WellId, GetRootPart().Get(D.WellId));
				tmpLocalRootPart.Set(D.WellTrajectoryOD, GetRootPart().Get(D.WellTrajectoryOD));
				tmpLocalRootPart.Set(D.WorkflowMetaData, GetRootPart().Get(D.WorkflowMetaData));
			}
			return implVersionTrajectoryMeasurement;
		}


		#endregion


		private static IModel sCachedMetaModelOdtMetaQryWTRJ;
		private static IDictionary<string, IDictionary<string, IList<string>>> sRootAttributesMap;
		private static ISelectQuery sCachedOdtMetaQryWTRJ;


		private CacheReference<IImplWellTrajectory> mWellTrajectory = new CacheReference<IImplWellTrajectory>();


		#region Uncaching


		/// <summary>
		/// Contains logic to uncache stuff automatically when this instance
		/// is uncached.
		/// </summary>
		protected override void OnUncache()
		{
			base.OnUncache();
			UncacheWellTrajectory(false);
		}


		internal void UncacheWellTrajectory(bool resetWellTrajectoryId)
		{
			mWellTrajectory.Uncache();
		}
		#endregion
	}
}
