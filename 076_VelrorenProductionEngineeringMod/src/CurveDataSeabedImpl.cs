/*
 * Represents one curve-data record, one point on a pump curve, as a domain object over a root
 * dictionary part. The double properties Flowrate, Head, Efficiency, Power and Torque read and
 * write columns of that part. The ESP, generic and PCP catalog references are each stored as an
 * integer id column. Each resolves lazily through a cached static select query and is held in a
 * CacheReference until an assignment, an uncache or the deletion of the referenced catalog clears
 * it. The class also decides whether it may be deleted, maps columns to property names, clones its
 * catalog references by cloning rule and copies its columns into a new version.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using System.Collections;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	#region Domain Class Implementation

	//ImplementInterfaceGeneratorTemplate/DomainClassImpl/ImplementInterfaceGenerator.tt
	/// <summary>
	/// Implementation for IImplCurveData
	/// </summary>
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	public class CurveDataSeabedImpl : ModelItemSeabedImpl, IImplCurveData
	{
		#region Attributes

		/// <sDoc author="autodoc">
		/// Gets or sets the Efficiency
		/// </sDoc>
		[UnitMeasurement( @"Efficiency" )]
		public double Efficiency
		{
			// Reading uses the default GetRootPart overload, while the setter below passes
			// CreateAlways, so writing a value to an object that has no root part yet creates that
			// part first.
			get { return GetDouble( GetRootPart(), @"Efficiency" ); }
			set { PutDouble( GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateAlways), @"Efficiency", value ); }
		}

		/// <sDoc author="autodoc">
		/// Gets or sets the ESPCatalogData
		/// </sDoc>
		[Cached]
		public IImplESPCatalogData ESPCatalogData
		{
			// Get returns the cached catalog and calls ESPCatalogData__fetch only when the cache
			// is empty, for example after Uncache or the first time it is read.
			get
			{
				return _iESPCatalogData.Get(ESPCatalogData__fetch);
			}
			set
			{
				// Assigning null always runs the body, even when the reference is already null. A
				// non-null value runs it only when it differs from the current reference, which
				// the getter may first fetch from the stored id.
				if(value == null || value != ESPCatalogData)
				{
					// The old catalog must be read before the cache is cleared and the id column
					// is overwritten, because after that the getter would resolve the new id
					// instead.
					IImplESPCatalogData oldPrn = ESPCatalogData;
					// The deletion subscription is made for the incoming value, so deleting that
					// catalog later clears this object's cached reference through the dispatcher
					// below.
					SubscribeToObjectDeleted(value, this, ESPCatalogData_ObjectDeletedDispatched);
					_iESPCatalogData.Uncache();
					// The id is written only when the value is good and already has a stored root
					// part; otherwise the column becomes null. The cast requires value to be an
					// ESPCatalogDataSeabedImpl and throws InvalidCastException for any other
					// IImplESPCatalogData.
					if(value != null && value.IsGood && ((ESPCatalogDataSeabedImpl)value).GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.OnlyIfExists) != null)
						PutColumn(GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateAlways), @"refIdESPCatalogData", ((ESPCatalogDataSeabedImpl)value).GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.OnlyIfExists).GetInt(@"IdDataObject"));
					else
						PutColumn(GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateAlways), @"refIdESPCatalogData", null);
					// Both the old and the new catalog hold a back collection of curves, so each
					// one has that collection uncached and a change raised. For example, moving a
					// curve from catalog A to catalog B refreshes A's list without it and B's list
					// with it.
					if((ESPCatalogDataSeabedImpl)oldPrn != null)
					{
						((ESPCatalogDataSeabedImpl)oldPrn).ESPPerformanceCurves_back_on_ESPCatalogData_uncache_collection(  false);
						((ESPCatalogDataSeabedImpl)oldPrn).RaiseCollectionChanged(@"ESPPerformanceCurves_back_on_ESPCatalogData");
					}
					if((ESPCatalogDataSeabedImpl)value != null)
					{
						((ESPCatalogDataSeabedImpl)value).ESPPerformanceCurves_back_on_ESPCatalogData_uncache_collection(  false);
						((ESPCatalogDataSeabedImpl)value).RaiseCollectionChanged(@"ESPPerformanceCurves_back_on_ESPCatalogData");
					}
					// Storing the value in the cache lets the next get return it without running
					// the select query.
					_iESPCatalogData.Update(value);
				}
			}
		}

		/// <sDoc author="autodoc">
		/// Gets or sets the Flowrate
		/// </sDoc>
		[UnitMeasurement( @"Liquid_Flowrate" )]
		public double Flowrate
		{
			get { return GetDouble( GetRootPart(), @"Flowrate" ); }
			// As with every numeric setter here, CreateAlways makes the root part exist before the
			// column is written.
			set { PutDouble( GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateAlways), @"Flowrate", value ); }
		}

		/// <sDoc author="autodoc">
		/// Gets or sets the GenericPumpCatalogData
		/// </sDoc>
		[Cached]
		public IImplGenericPumpCatalogData GenericPumpCatalogData
		{
			get
			{
				return _iGenericPumpCatalogData.Get(GenericPumpCatalogData__fetch);
			}
			set
			{
				// The logic matches the ESPCatalogData setter but works on the
				// refIdGenericPumpCatalogData column and the Pumps back collection.
				if(value == null || value != GenericPumpCatalogData)
				{
					IImplGenericPumpCatalogData oldPrn = GenericPumpCatalogData;
					SubscribeToObjectDeleted(value, this, GenericPumpCatalogData_ObjectDeletedDispatched);
					_iGenericPumpCatalogData.Uncache();
					if(value != null && value.IsGood && ((GenericPumpCatalogDataSeabedImpl)value).GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.OnlyIfExists) != null)
						PutColumn(GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateAlways), @"refIdGenericPumpCatalogData", ((GenericPumpCatalogDataSeabedImpl)value).GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.OnlyIfExists).GetInt(@"IdDataObject"));
					else
						PutColumn(GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateAlways), @"refIdGenericPumpCatalogData", null);
					// On a generic pump catalog the back collection is refreshed through
					// ClearChildrenCaches, not through a collection-specific uncache method.
					if((GenericPumpCatalogDataSeabedImpl)oldPrn != null)
					{
						((GenericPumpCatalogDataSeabedImpl)oldPrn).ClearChildrenCaches(false);
						((GenericPumpCatalogDataSeabedImpl)oldPrn).RaiseCollectionChanged(@"Pumps_back_on_GenericPumpCatalogData");
					}
					if((GenericPumpCatalogDataSeabedImpl)value != null)
					{
						((GenericPumpCatalogDataSeabedImpl)value).ClearChildrenCaches(false);
						((GenericPumpCatalogDataSeabedImpl)value).RaiseCollectionChanged(@"Pumps_back_on_GenericPumpCatalogData");
					}
					_iGenericPumpCatalogData.Update(value);
				}
			}
		}

		/// <sDoc author="autodoc">
		/// Gets or sets the Head
		/// </sDoc>
		[UnitMeasurement( @"Length" )]
		public double Head
		{
			// Head is measured in the Length unit category, as the attribute above states.
			get { return GetDouble( GetRootPart(), @"Head" ); }
			set { PutDouble( GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateAlways), @"Head", value ); }
		}

		#endregion

		#region Constructors

		/// <sDoc author="autodoc">
		/// Constructor for CurveDataSeabedImpl
		/// </sDoc>
		internal CurveDataSeabedImpl( Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, IDictionaryObject rootPart  )
			: base( cacheApiInstance, accessor, dataSource, rootPart )
		{
		}

		/// <sDoc author="autodoc">
		/// Constructor for CurveDataSeabedImpl
		/// </sDoc>
		internal CurveDataSeabedImpl( Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, Object[] initValuePairs  )
			: base( cacheApiInstance, accessor, dataSource, initValuePairs )
		{
		}

		#endregion

		#region IImplCurveData Members
		/// <sDoc author="autodoc">
		/// Gets InterfaceType
		/// </sDoc>
		public override System.Type InterfaceType
		{
			// The interface type is IImplCurveData for every instance.
			get { return typeof(IImplCurveData); }
		}

		/// <sDoc author="autodoc">
		/// Gets or sets the PCPCatalogData
		/// </sDoc>
		[Cached]
		public IImplPCPCatalogData PCPCatalogData
		{
			get
			{
				return _iPCPCatalogData.Get(PCPCatalogData__fetch);
			}
			set
			{
				// The logic matches the ESPCatalogData setter, using the refIdPCPCatalogData
				// column and the PCP performance-curve back collection.
				if(value == null || value != PCPCatalogData)
				{
					IImplPCPCatalogData oldPrn = PCPCatalogData;
					SubscribeToObjectDeleted(value, this, PCPCatalogData_ObjectDeletedDispatched);
					_iPCPCatalogData.Uncache();
					if(value != null && value.IsGood && ((PCPCatalogDataSeabedImpl)value).GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.OnlyIfExists) != null)
						PutColumn(GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateAlways), @"refIdPCPCatalogData", ((PCPCatalogDataSeabedImpl)value).GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.OnlyIfExists).GetInt(@"IdDataObject"));
					else
						PutColumn(GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateAlways), @"refIdPCPCatalogData", null);
					// The old and the new PCP catalog each drop their performance-curve cache
					// through UncachePerformanceCurve before the collection change is raised.
					if((PCPCatalogDataSeabedImpl)oldPrn != null)
					{
						((PCPCatalogDataSeabedImpl)oldPrn).UncachePerformanceCurve(false);
						((PCPCatalogDataSeabedImpl)oldPrn).RaiseCollectionChanged(@"PCPPerformanceCurves_back_on_PCPCatalogData");
					}
					if((PCPCatalogDataSeabedImpl)value != null)
					{
						((PCPCatalogDataSeabedImpl)value).UncachePerformanceCurve(false);
						((PCPCatalogDataSeabedImpl)value).RaiseCollectionChanged(@"PCPPerformanceCurves_back_on_PCPCatalogData");
					}
					_iPCPCatalogData.Update(value);
				}
			}
		}

		/// <sDoc author="autodoc">
		/// Gets or sets the Power
		/// </sDoc>
		[UnitMeasurement( @"Power" )]
		public double Power
		{
			get { return GetDouble( GetRootPart(), @"Power" ); }
			set { PutDouble( GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateAlways), @"Power", value ); }
		}

		/// <sDoc author="autodoc">
		/// Gets RootModelType
		/// </sDoc>
		public override Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDataModelType RootModelType
		{
			// A new StringDataModelType naming the CurveData model type is built on each read.
			get { return new StringDataModelType(@"CurveData"); }
		}

		/// <sDoc author="autodoc">
		/// Gets or sets the Torque
		/// </sDoc>
		[UnitMeasurement( @"Torque" )]
		public double Torque
		{
			get { return GetDouble( GetRootPart(), @"Torque" ); }
			set { PutDouble( GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateAlways), @"Torque", value ); }
		}
		

		#endregion
		#region Relationship Methods

		/// <summary>
		/// The column-to-property map is static, so it is built once and then shared by every
		/// instance; GetPartToAttributePropertyPairsMap fills it.
		/// </summary>
		private static System.Collections.Generic.IDictionary<string, System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<string>>> _partToAttrMapper;

		/// <summary>
		/// The three select queries are static and built lazily. Each is reused while it is asked
		/// for with the same model reference as s_cached_model.
		/// </summary>
		private static ISelectQuery s_selectQueryESPCatalogData__1;

		private static ISelectQuery s_selectQueryGenericPumpCatalogData__2;

		private static ISelectQuery s_selectQueryPCPCatalogData__3;

		/// <summary>
		/// This is the last model passed to any of the three query builders; all three compare
		/// against it.
		/// </summary>
		private static IModel s_cached_model;

		/// <summary>
		/// The per-instance caches below hold the resolved catalog objects so that repeated reads
		/// skip the query.
		/// </summary>
		private CacheReference<IImplESPCatalogData> _iESPCatalogData = new CacheReference<IImplESPCatalogData>();

		private CacheReference<IImplGenericPumpCatalogData> _iGenericPumpCatalogData = new CacheReference<IImplGenericPumpCatalogData>();

		private CacheReference<IImplPCPCatalogData> _iPCPCatalogData = new CacheReference<IImplPCPCatalogData>();

		#endregion
			
		#region Overridden Members

		/// <sDoc author="autodoc">
		/// Determines whether CanDelete is satisfied
		/// </sDoc>
		internal override bool CanDelete( Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollection<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> candidates )
		{
			// The accessor's OnImplRemovingWrapper can veto the removal. When it returns false,
			// the base checks are never run.
			if(!((CurveDataSeabedImplAccessor)GetImplAccessor<IImplCurveData>( DataSource )).OnImplRemovingWrapper((CurveDataSeabedImpl)this)){
				return false;
			}
			return base.CanDelete(candidates);
		}

		/// <sDoc author="autodoc">
		/// Deletes the object from the DataSource.
		/// </sDoc>
		internal override bool Delete()
		{
			// An empty candidate collection is built and filled by CanDelete; base.Delete then
			// receives that same collection. When CanDelete fails, nothing is deleted and the
			// method returns false.
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollection<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> candidates = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollectionFactory<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject>.NewCollection();
			if(!this.CanDelete(candidates))
			return false;
			return base.Delete(candidates);
		}


		//ImplementInterfaceGeneratorTemplate/DomainClassImpl/ImplementInterfaceGenerator.tt
		/// <summary>
		/// Determines whether the specified Object is equal to the current IImplCurveData.
		/// </summary>
		/// <param name="src">Object to compare to</param>
		/// <returns>true/false</returns>
		bool System.IEquatable<IImplCurveData>.Equals(IImplCurveData src)
		{
			// Typed equality defers to the object Equals override, so both comparisons agree.
			return this.Equals((object) src);
		}
		#endregion

		#region Cache Handling for Calculated Attribute
		/// <Summary>
		/// Dynamically handle the Object Deleted event
		/// </Summary>
		private static void ESPCatalogData_ObjectDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((CurveDataSeabedImpl)e.TargetObject).IESPCatalogData_ObjectDeletedEvtHandler( e.DeletedObject, null );
		}
		/// <summary>
		/// These static dispatchers cast e.TargetObject to CurveDataSeabedImpl and forward the
		/// deleted object to that instance's handler; the ESP dispatcher above works the same way.
		/// A target of any other type would throw InvalidCastException.
		/// </summary>
		private static void PCPCatalogData_ObjectDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((CurveDataSeabedImpl)e.TargetObject).IPCPCatalogData_ObjectDeletedEvtHandler( e.DeletedObject, null );
		}
		private static void GenericPumpCatalogData_ObjectDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((CurveDataSeabedImpl)e.TargetObject).IGenericPumpCatalogData_ObjectDeletedEvtHandler( e.DeletedObject, null );
		}
		/// <summary>
		/// The query selects IdDataObject from the PumpCatalog entity where IdDataObject equals
		/// integer parameter 0. The fetch method fills that parameter with the stored reference id.
		/// </summary>
		private static ISelectQuery SelectQueryGenericPumpCatalogData__2( IModel model, IStructuredQueryFactory queryFactory )
		{
			// The cached query is returned only when one exists and the same model instance is
			// passed in; otherwise the query is rebuilt against the given model.
			if(s_selectQueryGenericPumpCatalogData__2 != null && model == s_cached_model)
				return s_selectQueryGenericPumpCatalogData__2;
			IEntityDefinition table = model.GetEntity( @"PumpCatalog" );
			ISimpleTableReference fromTable = queryFactory.CreateSimpleTableReference( table, @"GenericPumpCatalogData__2" );

			// The projection is the single IdDataObject column of the aliased table.
			IAttributeExpression ixp = queryFactory.CreateAttributeExpression( false, false, new IOperand [] {
							queryFactory.CreateAttributeOperand(table.GetAttribute( @"IdDataObject" ), fromTable)});

			s_selectQueryGenericPumpCatalogData__2 = queryFactory.CreateSelectQuery( ixp, fromTable,
					 queryFactory.CreateBinaryPredicate( queryFactory.CreateAttributeOperand(table.GetAttribute( @"IdDataObject" ), fromTable), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand( 0, QueryDataTypes.INTEGER, @"", 0 )),  null);
			// The model is recorded after the query is built, so the next call with the same model
			// reuses it.
			s_cached_model = model;
			return s_selectQueryGenericPumpCatalogData__2;
		}
		private static ISelectQuery SelectQueryESPCatalogData__1( IModel model, IStructuredQueryFactory queryFactory )
		{
			if(s_selectQueryESPCatalogData__1 != null && model == s_cached_model)
				return s_selectQueryESPCatalogData__1;
			// The ESP catalog reference is looked up in the BaseCatalogPumpSeabedDataObject
			// entity, with the same single-id projection and parameter as the other builders.
			IEntityDefinition table = model.GetEntity( @"BaseCatalogPumpSeabedDataObject" );
			ISimpleTableReference fromTable = queryFactory.CreateSimpleTableReference( table, @"ESPCatalogData__1" );

			IAttributeExpression ixp = queryFactory.CreateAttributeExpression( false, false, new IOperand [] {
							queryFactory.CreateAttributeOperand(table.GetAttribute( @"IdDataObject" ), fromTable)});

			s_selectQueryESPCatalogData__1 = queryFactory.CreateSelectQuery( ixp, fromTable,
					 queryFactory.CreateBinaryPredicate( queryFactory.CreateAttributeOperand(table.GetAttribute( @"IdDataObject" ), fromTable), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand( 0, QueryDataTypes.INTEGER, @"", 0 )),  null);
			s_cached_model = model;
			return s_selectQueryESPCatalogData__1;
		}
		private static ISelectQuery SelectQueryPCPCatalogData__3( IModel model, IStructuredQueryFactory queryFactory )
		{
			if(s_selectQueryPCPCatalogData__3 != null && model == s_cached_model)
				return s_selectQueryPCPCatalogData__3;
			// The PCP catalog reference is looked up in the PCPCatalog entity, again matching
			// IdDataObject against integer parameter 0.
			IEntityDefinition table = model.GetEntity( @"PCPCatalog" );
			ISimpleTableReference fromTable = queryFactory.CreateSimpleTableReference( table, @"PCPCatalogData__3" );

			IAttributeExpression ixp = queryFactory.CreateAttributeExpression( false, false, new IOperand [] {
							queryFactory.CreateAttributeOperand(table.GetAttribute( @"IdDataObject" ), fromTable)});

			s_selectQueryPCPCatalogData__3 = queryFactory.CreateSelectQuery( ixp, fromTable,
					 queryFactory.CreateBinaryPredicate( queryFactory.CreateAttributeOperand(table.GetAttribute( @"IdDataObject" ), fromTable), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand( 0, QueryDataTypes.INTEGER, @"", 0 )),  null);
			s_cached_model = model;
			return s_selectQueryPCPCatalogData__3;
		}

		#endregion

		#region Partial to Attribute Mapping
		/// <sDoc> 
		/// Returns the attributes for each part. 
		/// </sDoc> 
		protected override System.Collections.Generic.IDictionary<string, System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<string>>> GetPartToAttributePropertyPairsMap() 
		{
			// The map is created on the first call and returned as is on later calls.
			if (_partToAttrMapper == null)
			{
				_partToAttrMapper = new Dictionary<string,IDictionary<string,IList<string>>>();
				// The capacity of 13 matches the thirteen column entries added below.
				Dictionary<string, IList<string>> rootPartMapper = new Dictionary<string, IList<string>>(13);
				rootPartMapper.Add( @"Flowrate", new string [] {@"Flowrate"});
				rootPartMapper.Add( @"Head", new string [] {@"Head"});
				rootPartMapper.Add( @"Efficiency", new string [] {@"Efficiency"});
				rootPartMapper.Add( @"Power", new string [] {@"Power"});
				rootPartMapper.Add( @"Torque", new string [] {@"Torque"});
				rootPartMapper.Add( @"IdDataObject", new string [] {@"IdDataObject"});
				// Most columns map to the same property name, but some do not. Marshalled maps to
				// attrHistTrackMarshalled, and the refId columns map to their reference
				// properties, so refIdOwner maps to OwnerIS.
				rootPartMapper.Add( @"Marshalled", new string [] {@"attrHistTrackMarshalled"});
				rootPartMapper.Add( @"refIdObjSource", new string [] {@"ObjectSource"});
				rootPartMapper.Add( @"refIdOwner", new string [] {@"OwnerIS"});
				rootPartMapper.Add( @"refIdStatus", new string [] {@"ObjectStatus"});
				rootPartMapper.Add( @"refIdGenericPumpCatalogData", new string [] {@"GenericPumpCatalogData"});
				rootPartMapper.Add( @"refIdESPCatalogData", new string [] {@"ESPCatalogData"});
				rootPartMapper.Add( @"refIdPCPCatalogData", new string [] {@"PCPCatalogData"});
				// The empty-string key stands for the root part, which is the only part this type
				// maps.
				_partToAttrMapper.Add(string.Empty, rootPartMapper );
			}
			return _partToAttrMapper;
		}
		#endregion



		#region BusinessRules
		/// <sDoc> 
		/// Resets any caches in an uncached object.
		/// </sDoc>
		protected override void OnUncache()
		{
			// The base uncache runs first, then all three catalog reference caches are cleared, so
			// each reference is fetched again from its id column on the next read.
			base.OnUncache();
			GenericPumpCatalogData_uncache_fields( false );
			ESPCatalogData_uncache_fields( false );
			PCPCatalogData_uncache_fields( false );
		}

        /// <sDoc>
		/// Returns true if and only if it sets the sub object properly for the given part name.
		/// </sDoc>
		protected override bool SetPartByName(string partName, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx part)
        {
          // No part name is handled here, so the method reports false for every name.
          return false;
        }
        //BusinessRuleGenerator/BusinessRules/Uncache_fields_CachedAttribute.tt

		internal void ESPCatalogData_uncache_fields(bool internalOnly)
		{
			// Clearing only empties the cache reference; the stored id column is left as is, and
			// the next read refetches from it.
			_iESPCatalogData.Uncache();
		}
		#region BusinessRule

		/// <sDoc> 
		/// Fetches the referenced ESPCatalogData.
		/// </sDoc>
		private IImplESPCatalogData ESPCatalogData__fetch()
		{
			IImplESPCatalogData impl2 = null;
			/// Let part that is not null refresh first.
			object refIdESPCatalogData = DBNull.Value;
			// OnlyIfExists keeps a read from creating a root part. When there is no part, the id
			// stays DBNull and the method returns null.
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx part1 = GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.OnlyIfExists);
			if (part1 != null)
				refIdESPCatalogData = part1.Get(@"refIdESPCatalogData");
			// A DBNull id means no catalog is referenced, so no query runs.
			if (refIdESPCatalogData != DBNull.Value)
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery selectQuery = null;
				// The static query is fetched or rebuilt for the current meta model, and the
				// stored id is bound as its INTEGER parameter. For example, an id of 42 selects
				// the catalog row whose IdDataObject is 42.
				selectQuery = SelectQueryESPCatalogData__1( OdtDataSource.StarfishMetaModel, StarfishQueryFactory );

				if (impl2 == null)
					impl2 = QueryEntity<IImplESPCatalogData>( (ISimpleTableReference) selectQuery.TableReference, selectQuery,  new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand []
					{StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(refIdESPCatalogData, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, @""))});
			}

			// Subscribing here as well as in the setter means a catalog found by fetching also
			// clears this cache when it is deleted.
			SubscribeToObjectDeleted(impl2, this, ESPCatalogData_ObjectDeletedDispatched);
			return impl2;
		}
		#endregion

		#region BusinessRule

		/// <sDoc> 
		/// Private Function that marks the cache of ESPCatalogData as invalid.
		/// </sDoc>
        [InvalidatingCachesRule(Attributes:new[]{"ESPPerformanceCurves_back_on_ESPCatalogData"},
	DependentProperties:new[]{"ESPCatalogData"},
	Usage=InvalidateCachesUsage.DriverIsInputToCallerRule,
	DriverDependentTypes=new[]{typeof(ESPCatalogDataSeabedImpl),typeof(CurveDataSeabedImpl)},
	HasNoExternalDependencies=true,
	HasNoInternalDependents=false,
	CacheType="CachedAttribute")]
		//BusinessRuleGenerator/BusinessRules/InvalidateCachesRuleTemplate.tt
		private void IESPCatalogData_ObjectDeletedEvtHandler(object objectDeleted, System.EventArgs eventArgs)
		{
			// The sender is cast to IDictionaryObjectEx, so the dispatched deleted object must
			// implement it.
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx deletedObject = (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx) objectDeleted;
			// The check is a flag test, so a state that combines Deleted with other flags still
			// clears the cached catalog; any other state leaves the cache intact.
			if ((deletedObject.State & ObjectState.Deleted) == ObjectState.Deleted) 
				ESPCatalogData_uncache_fields( true );
		}

		#endregion
		#region BusinessRule

		/// <sDoc> 
		/// Fetches the referenced GenericPumpCatalogData.
		/// </sDoc>
		private IImplGenericPumpCatalogData GenericPumpCatalogData__fetch()
		{
			IImplGenericPumpCatalogData impl2 = null;
			/// Let part that is not null refresh first.
			object refIdGenericPumpCatalogData = DBNull.Value;
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx part1 = GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.OnlyIfExists);
			if (part1 != null)
				refIdGenericPumpCatalogData = part1.Get(@"refIdGenericPumpCatalogData");
			// The fetch follows the same steps as the ESP fetch: it reads the
			// refIdGenericPumpCatalogData column without creating the part and queries only for a
			// non-DBNull id.
			if (refIdGenericPumpCatalogData != DBNull.Value)
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery selectQuery = null;
				selectQuery = SelectQueryGenericPumpCatalogData__2( OdtDataSource.StarfishMetaModel, StarfishQueryFactory );

				if (impl2 == null)
					impl2 = QueryEntity<IImplGenericPumpCatalogData>( (ISimpleTableReference) selectQuery.TableReference, selectQuery,  new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand []
					{StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(refIdGenericPumpCatalogData, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, @""))});
			}

				// The result is subscribed to deletion even when no id was stored and the result
				// is null.
				SubscribeToObjectDeleted(impl2, this, GenericPumpCatalogData_ObjectDeletedDispatched);
			return impl2;
		}
		#endregion

		#region BusinessRule

		/// <sDoc> 
		/// Private Function that marks the cache of GenericPumpCatalogData as invalid.
		/// </sDoc>
        [InvalidatingCachesRule(Attributes:new[]{"Pumps_back_on_GenericPumpCatalogData"},
	DependentProperties:new[]{"GenericPumpCatalogData"},
	Usage=InvalidateCachesUsage.DriverIsInputToCallerRule,
	DriverDependentTypes=new[]{typeof(GenericPumpCatalogDataSeabedImpl),typeof(CurveDataSeabedImpl)},
	HasNoExternalDependencies=true,
	HasNoInternalDependents=false,
	CacheType="CachedAttribute")]
		//BusinessRuleGenerator/BusinessRules/InvalidateCachesRuleTemplate.tt
		private void IGenericPumpCatalogData_ObjectDeletedEvtHandler(object objectDeleted, System.EventArgs eventArgs)
		{
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx deletedObject = (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx) objectDeleted;
			// Only an object whose state includes the Deleted flag clears the generic pump catalog
			// cache.
			if ((deletedObject.State & ObjectState.Deleted) == ObjectState.Deleted) 
				GenericPumpCatalogData_uncache_fields( true );
		}

		#endregion
		internal void GenericPumpCatalogData_uncache_fields(bool internalOnly)
		{
			_iGenericPumpCatalogData.Uncache();
		}
		#region BusinessRule

		/// <sDoc> 
		/// Fetches the referenced PCPCatalogData.
		/// </sDoc>
		private IImplPCPCatalogData PCPCatalogData__fetch()
		{
			IImplPCPCatalogData impl2 = null;
			/// Let part that is not null refresh first.
			object refIdPCPCatalogData = DBNull.Value;
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx part1 = GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.OnlyIfExists);
			if (part1 != null)
				refIdPCPCatalogData = part1.Get(@"refIdPCPCatalogData");
			// The PCP fetch queries only when refIdPCPCatalogData holds a non-DBNull value,
			// binding it as the INTEGER parameter of the PCPCatalog query.
			if (refIdPCPCatalogData != DBNull.Value)
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery selectQuery = null;
				selectQuery = SelectQueryPCPCatalogData__3( OdtDataSource.StarfishMetaModel, StarfishQueryFactory );

				if (impl2 == null)
					impl2 = QueryEntity<IImplPCPCatalogData>( (ISimpleTableReference) selectQuery.TableReference, selectQuery,  new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand []
					{StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(refIdPCPCatalogData, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, @""))});
			}

				SubscribeToObjectDeleted(impl2, this, PCPCatalogData_ObjectDeletedDispatched);
			return impl2;
		}
		#endregion

		#region BusinessRule

		/// <sDoc> 
		/// Private Function that marks the cache of PCPCatalogData as invalid.
		/// </sDoc>
        [InvalidatingCachesRule(Attributes:new[]{"PCPPerformanceCurves_back_on_PCPCatalogData"},
	DependentProperties:new[]{"PCPCatalogData"},
	Usage=InvalidateCachesUsage.DriverIsInputToCallerRule,
	DriverDependentTypes=new[]{typeof(PCPCatalogDataSeabedImpl),typeof(CurveDataSeabedImpl)},
	HasNoExternalDependencies=true,
	HasNoInternalDependents=false,
	CacheType="CachedAttribute")]
		//BusinessRuleGenerator/BusinessRules/InvalidateCachesRuleTemplate.tt
		private void IPCPCatalogData_ObjectDeletedEvtHandler(object objectDeleted, System.EventArgs eventArgs)
		{
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx deletedObject = (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx) objectDeleted;
			// A PCP catalog whose state includes Deleted clears the cached PCPCatalogData, which
			// is then re-resolved from the id column when next read.
			if ((deletedObject.State & ObjectState.Deleted) == ObjectState.Deleted) 
				PCPCatalogData_uncache_fields( true );
		}

		#endregion
		internal void PCPCatalogData_uncache_fields(bool internalOnly)
		{
			_iPCPCatalogData.Uncache();
		}

		#endregion
		#region Implement Core Object Cloning
		//WriteDomainClassImpl/CoreObjectCloningrule/ImplementCoreObjectCloning.tt
		/// <summary>
		/// Override this method to define cloning semantics between two implementation objects
		/// </summary>
		/// <param name="visitor">DomainObjectImplVisitorBase instance</param>
		/// <param name="implVersion">Implementation Object to be cloned</param>
		/// <param name="cloningContext">Cloning context used to handle cloning rules</param>
		/// <param name="destinationDataSource">Data source of cloned object</param>
		/// <returns>Cloned implementation object</returns>
		public override Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
		{
			// A null implVersion makes the method return null; an object of another type makes the
			// cast throw.
			CurveDataSeabedImpl implVersionCurveData = (CurveDataSeabedImpl) implVersion;
			if( implVersionCurveData == null ) return null;
			// Each reference is handled only when this object's reference is non-null. The cloning
			// rule is read from implVersion, and the value assigned lands on implVersionCurveData.
			if(GenericPumpCatalogData != null) {
				var chasingTechnique = implVersion.GetCloningRule(@"GenericPumpCatalogData", cloningContext);
				// IncludeWithTheObject clones the catalog into the destination data source through
				// the visitor and assigns the clone.
				if ( chasingTechnique == ChasingTechnique.IncludeWithTheObject ) {
					GenericPumpCatalogDataSeabedImpl catalogData = (GenericPumpCatalogDataSeabedImpl) GenericPumpCatalogData;
					implVersionCurveData.GenericPumpCatalogData = (IImplGenericPumpCatalogData) visitor.Execute( catalogData, destinationDataSource );
				}
				// ResolveCorrespondingObject hands the assignment to a callback, so the reference
				// is set whenever the visitor resolves the matching object in the destination.
				if (chasingTechnique == ChasingTechnique.ResolveCorrespondingObject) {
					GenericPumpCatalogDataSeabedImpl catalogData = (GenericPumpCatalogDataSeabedImpl) GenericPumpCatalogData;
					visitor.Resolve(catalogData,destinationDataSource,obj=>{implVersionCurveData.GenericPumpCatalogData = (GenericPumpCatalogDataSeabedImpl) obj;});
				}
				// IncludeByReference clears the reference on the cloned object; any other
				// technique leaves it as it was.
				if ( chasingTechnique == ChasingTechnique.IncludeByReference ) {
					implVersionCurveData.GenericPumpCatalogData = null;
				}
			}
			if(ESPCatalogData != null) {
				var chasingTechnique = implVersion.GetCloningRule(@"ESPCatalogData", cloningContext);
				if ( chasingTechnique == ChasingTechnique.IncludeWithTheObject ) {
					ESPCatalogDataSeabedImpl catalogData = (ESPCatalogDataSeabedImpl) ESPCatalogData;
					implVersionCurveData.ESPCatalogData = (IImplESPCatalogData) visitor.Execute( catalogData, destinationDataSource );
				}
				if (chasingTechnique == ChasingTechnique.ResolveCorrespondingObject) {
					ESPCatalogDataSeabedImpl catalogData = (ESPCatalogDataSeabedImpl) ESPCatalogData;
					visitor.Resolve(catalogData,destinationDataSource,obj=>{implVersionCurveData.ESPCatalogData = (ESPCatalogDataSeabedImpl) obj;});
				}
				if ( chasingTechnique == ChasingTechnique.IncludeByReference ) {
					implVersionCurveData.ESPCatalogData = null;
				}
			}
			if(PCPCatalogData != null) {
				var chasingTechnique = implVersion.GetCloningRule(@"PCPCatalogData", cloningContext);
				if ( chasingTechnique == ChasingTechnique.IncludeWithTheObject ) {
					PCPCatalogDataSeabedImpl catalogData = (PCPCatalogDataSeabedImpl) PCPCatalogData;
					implVersionCurveData.PCPCatalogData = (IImplPCPCatalogData) visitor.Execute( catalogData, destinationDataSource );
				}
				if (chasingTechnique == ChasingTechnique.ResolveCorrespondingObject) {
					PCPCatalogDataSeabedImpl catalogData = (PCPCatalogDataSeabedImpl) PCPCatalogData;
					visitor.Resolve(catalogData,destinationDataSource,obj=>{implVersionCurveData.PCPCatalogData = (PCPCatalogDataSeabedImpl) obj;});
				}
				if ( chasingTechnique == ChasingTechnique.IncludeByReference ) {
					implVersionCurveData.PCPCatalogData = null;
				}
			}

			// The same object that was passed in is returned, with its catalog references updated.
			return implVersionCurveData;	
		}
		#endregion

		#region Implement MakeNewVersion

		/// <sDoc>
		/// Override this method to implement MakeNewVersion
		/// </sDoc>
		public override Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
		{
			CurveDataSeabedImpl newVersionCurveData = null;
			// The new version is created through the facade accessor in the destination data
			// source with no initial values and is then converted to its implementation object.
			IDomainObject newVersionCurveDataDomainObject = ((CurveDataAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
			newVersionCurveData = (CurveDataSeabedImpl)Accessor.Host.Admin.ToImpl<IImplCurveData>(newVersionCurveDataDomainObject);
			// Columns are copied only when this object has a root part; otherwise the new version
			// keeps its defaults and gets no VersionInfo.
			if(GetRootPart() != null)
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx curIDOE = newVersionCurveData.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateAlways);
				// VersionInfo is set from the argument and the listed columns are copied one by
				// one, so a column added to the root part must also be added here to carry over
				// into new versions.
				curIDOE.Set(@"VersionInfo",versionInfo);
				curIDOE.Set(@"Efficiency", GetRootPart().Get(@"Efficiency"));
				curIDOE.Set(@"Flowrate", GetRootPart().Get(@"Flowrate"));
				curIDOE.Set(@"Head", GetRootPart().Get(@"Head"));
				curIDOE.Set(@"Power", GetRootPart().Get(@"Power"));
				curIDOE.Set(@"Torque", GetRootPart().Get(@"Torque"));
				curIDOE.Set(@"MarkForMigrationTimestamp", GetRootPart().Get(@"MarkForMigrationTimestamp"));
				curIDOE.Set(@"Memo", GetRootPart().Get(@"Memo"));
				curIDOE.Set(@"refIdObjSource", GetRootPart().Get(@"refIdObjSource"));
				curIDOE.Set(@"Marshalled", GetRootPart().Get(@"Marshalled"));
				curIDOE.Set(@"attrHistTrackValidated", GetRootPart().Get(@"attrHistTrackValidated"));
			}
			return newVersionCurveData;
		}
		#endregion

	}

	#endregion

}
