/*
 * Resolves geographic survey domain objects in the Seabed data store by dispatching on the stored
 * type name to concrete accessors. A lazily built map ties each of the two survey type names to a
 * list of accessors fetched from Host.Admin. MakeNewImpl, CreateImpl, GetImpl and HasImpl look up
 * that list from the root part's type or the DurableId's type name, and each returns the first
 * useful answer an accessor gives. IsCompatibleRootPart accepts only those two type names, which
 * are also the only keys in the map. Property names are translated to stored attribute names for
 * queries, and deletion goes through the impl before the base class removes it.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// <b>GeographicSurveySeabedImplAccessor</b> is the implementation accessor for
    /// IImplGeographicSurvey mapped to the Seabed data store.
    /// </summary>
    [System.ComponentModel.Description("<b>GeographicSurveySeabedImplAccessor</b> is the implementation accessor for IImplGeographicSurvey mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public partial class GeographicSurveySeabedImplAccessor : ImplAccessor<IImplGeographicSurvey>, IAbstractEntityImplAccessor<IImplGeographicSurvey>, IAbstractEntityImplAccessor<IImplDeviationSurvey>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// Shared by every instance; DataModelType hands back this one object, which names the
        /// stored entity "Survey".
        /// </summary>
        private static StringDataModelType ms_dataModelType = new StringDataModelType( "Survey" ); 
		
		/// <summary>
		/// Starts null and is filled once, on first access through ConcreteImplAccessorsForType;
		/// read it only through that property.
		/// </summary>
		private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplGeographicSurvey>>> _concreteImplAccessorsForType; 

		/// <summary>
		/// Private, so instances are made only through Create.
		/// </summary>
		private GeographicSurveySeabedImplAccessor( OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService ) : 
        base(dataSource, host, associationService)
        {
        }
		
 		protected override StringDataModelType DataModelType
        {
            get
            {
                return ms_dataModelType;
            }
        }
		
		/// <summary>
		/// Builds the type-name map lazily. CompareExchange stores the new map only if the field is
		/// still null. If two threads race, both may build a map, but only the first one stored is
		/// kept and returned to both; the other map is discarded. Building on first use puts off
		/// the Host.Admin accessor lookups until an accessor is actually needed.
		/// </summary>
		private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplGeographicSurvey>>> ConcreteImplAccessorsForType
        {
            get
            {
                if (_concreteImplAccessorsForType == null)
                {
				 	System.Threading.Interlocked.CompareExchange( 
						ref _concreteImplAccessorsForType, BuildImplAccessorsMap(), null );
                }
                return _concreteImplAccessorsForType;
            }
        }

		/// <summary>
		/// Exposes the protected OnImplRemoving hook to other code in this assembly and returns its
		/// result unchanged.
		/// </summary>
		internal bool OnImplRemovingInternal(IImplGeographicSurvey impl)
		{
			return this.OnImplRemoving(impl);
		}

        internal static GeographicSurveySeabedImplAccessor Create(
			OdtDataSource dataSource, IDomainObjectHost host, 
			IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new GeographicSurveySeabedImplAccessor(dataSource, host, associationService);
        }
		
		/// <summary>
		/// Each key maps to a one-element array holding the accessor that Host.Admin returns for
		/// the same DataSource. The cast requires that accessor to implement
		/// IAbstractEntityImplAccessor&lt;IImplGeographicSurvey&gt;, or it throws
		/// InvalidCastException. Dictionary.Add would also throw on a duplicate key.
		/// </summary>
		private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplGeographicSurvey>>> BuildImplAccessorsMap()
		{
			Dictionary<string,IList<IAbstractEntityImplAccessor<IImplGeographicSurvey>>> concreteImplAccessorsForType =
				new Dictionary<string,IList<IAbstractEntityImplAccessor<IImplGeographicSurvey>>>();
			concreteImplAccessorsForType.Add( "DetailedGeographicSurvey", new IAbstractEntityImplAccessor<IImplGeographicSurvey>[] { (IAbstractEntityImplAccessor<IImplGeographicSurvey>)this.Host.Admin.GetImplAccessor( this.DataSource, typeof(IImplSimpleGeographicSurvey) )});
			concreteImplAccessorsForType.Add( "SimpleGeographicSurvey", new IAbstractEntityImplAccessor<IImplGeographicSurvey>[] { (IAbstractEntityImplAccessor<IImplGeographicSurvey>)this.Host.Admin.GetImplAccessor( this.DataSource, typeof(IImplDetailedGeographicSurvey) )});
			
			return concreteImplAccessorsForType; 
		}
		
		/// <summary>
		/// Uses the dictionary indexer, so a type name other than the two keys throws
		/// KeyNotFoundException rather than returning an empty list. Every dispatching method below
		/// lets that exception pass through.
		/// </summary>
		private IList<IAbstractEntityImplAccessor<IImplGeographicSurvey>> GetAccessorsForType(string typeName)
		{
			return this.ConcreteImplAccessorsForType[typeName];
		}

        /// <summary>
        /// The three explicit GetImpl implementations forward to the public override, so each
        /// interface view resolves through the same type-name dispatch.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor< IImplModelItem>.GetImpl(DurableId DurableId)
        {
            return this.GetImpl(DurableId);
        }

        IImplDeviationSurvey IAbstractEntityImplAccessor< IImplDeviationSurvey>.GetImpl(DurableId DurableId)
        {
            return this.GetImpl(DurableId);
        }

        IImplGeographicSurvey IAbstractEntityImplAccessor< IImplGeographicSurvey>.GetImpl(DurableId DurableId)
        {
            return this.GetImpl(DurableId);
        }
		
		/// <summary>
		/// Maps a domain property name to an attribute on the root part; a null partName means the
		/// root. Matching is ordinal and case-sensitive. Most names map to an attribute of the same
		/// name, but some differ: OdtFlag becomes IsOccupiedFlag, TrueVerticalDepth becomes
		/// WaterDepth, SurveyDatumId becomes Datum_Coordinate_ID, and the underscore-prefixed grid
		/// coordinates lose the underscore.
		/// </summary>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            if ("PointNo".Equals(propertyName))
            {
                partName = null;
                attributeNames = new string[] { "PointNo" };
                return true;
            }

            if ("PointType".Equals(propertyName))
            {
                partName = null;
                attributeNames = new string[] { "PointType" };
                return true;
            }

            if ("IsVertex".Equals(propertyName))
            {
                partName = null;
                attributeNames = new string[] { "IsVertex" };
                return true;
            }

            if ("OdtFlag".Equals(propertyName))
            {
                partName = null;
                attributeNames = new string[] { "IsOccupiedFlag" };
                return true;
            }

            if ("Latitude".Equals(propertyName))
            {
                partName = null;
                attributeNames = new string[] { "Latitude" };
                return true;
            }

            if ("Longitude".Equals(propertyName))
            {
                partName = null;
                attributeNames = new string[] { "Longitude" };
                return true;
            }

            if ("TrueVerticalDepth".Equals(propertyName))
            {
                partName = null;
                attributeNames = new string[] { "WaterDepth" };
                return true;
            }

            if ("UTMZone".Equals(propertyName))
            {
                partName = null;
                attributeNames = new string[] { "UTMZone" };
                return true;
            }

            if ("_EasternGridCoordinate".Equals(propertyName))
            {
                partName = null;
                attributeNames = new string[] { "EasternGridCoordinate" };
                return true;
            }

            if ("_NorthernGridCoordinate".Equals(propertyName))
            {
                partName = null;
                attributeNames = new string[] { "NorthernGridCoordinate" };
                return true;
            }

            if ("SurveyDatumId".Equals(propertyName))
            {
                partName = null;
                attributeNames = new string[] { "Datum_Coordinate_ID" };
                return true;
            }

            if ("GridConversionSystemID".Equals(propertyName))
            {
                partName = null;
                attributeNames = new string[] { "GridConversionSystemID" };
                return true;
            }

            // Unlisted names are left to the base class, which sets the outputs and the return
            // value.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }
		
		/// <summary>
		/// Adds nothing to the conditions, joins, parameter bindings or attribute lists it is
		/// given, and returns an empty array.
		/// </summary>
		protected override string[] GetPartConditionsAndParameters(
				string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference,
				IDictionary<string, ISimpleTableReference> tableReferences,
				IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
		    IEntityDefinition rootEntity = metaModel.GetEntity( "Survey" );
       		ISimpleTableReference rootTable = getSimpleTableReference( "root", rootEntity );
			
            return new string[] {};
		}

        /// <summary>
        /// Each HasImpl view forwards to the public override.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplGeographicSurvey>.HasImpl(DurableId DurableId)
        {
            return this.HasImpl(DurableId);
        }

        bool IAbstractEntityImplAccessor<IImplDeviationSurvey>.HasImpl(DurableId DurableId)
        {
            return this.HasImpl(DurableId);
        }

        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId DurableId)
        {
            return this.HasImpl(DurableId);
        }

        /// <summary>
        /// Tries each accessor registered for the root part's type, in list order. It returns the
        /// first non-null impl from an accessor that accepts the root part, or null if none does.
        /// An unregistered type name throws through GetAccessorsForType.
        /// </summary>
        protected override IImplGeographicSurvey MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IList<IAbstractEntityImplAccessor< IImplGeographicSurvey>> accessors = this.GetAccessorsForType(rootPart.Type.ToString());
            for (int accessorNo = 0; accessorNo < accessors.Count; accessorNo++)
            {
                IAbstractEntityImplAccessor< IImplGeographicSurvey> accessor = accessors[accessorNo];
                if (accessor.IsCompatibleRootPart(rootPart))
                {
                    IImplGeographicSurvey impl = accessor.MakeNewImpl( rootPart );
                    if (impl != null)
                    {
                        return impl;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// These explicit MakeNewImpl views forward to the protected override above.
        /// </summary>
        IImplGeographicSurvey IAbstractEntityImplAccessor<IImplGeographicSurvey>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return this.MakeNewImpl(rootPart);
        }

        IImplDeviationSurvey IAbstractEntityImplAccessor<IImplDeviationSurvey>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return this.MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Creating from name/value pairs throws NotSupportedException; use the root-part overload
        /// instead.
        /// </summary>
        protected override IImplGeographicSurvey MakeNewImpl(object[] initValuePairs)
        {
            throw new System.NotSupportedException("Version 1.0 does not support MakeNewImpl(object[] initValuePairs).");
        }

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }
		
		/// <summary>
		/// Uses the same first-match dispatch as MakeNewImpl, but returns the accessor's CreateImpl
		/// result as an IDomainObjectImpl.
		/// </summary>
		public override IDomainObjectImpl CreateImpl( IDictionaryObjectEx rootPart )
        {			
            IList<IAbstractEntityImplAccessor< IImplGeographicSurvey>> accessors = 
				 this.GetAccessorsForType( rootPart.Type.ToString() );
								
            foreach ( IAbstractEntityImplAccessor< IImplGeographicSurvey> accessor in accessors )
            {
                if ( accessor.IsCompatibleRootPart( rootPart ) )
                {
                    IDomainObjectImpl impl = accessor.CreateImpl( rootPart );
                    if ( impl != null )
                    {
                        return impl;
                    }
                }
            }            
            return null;
        }
		
		/// <summary>
		/// Requires impl to be a GeographicSurveySeabedImpl; the cast throws otherwise. If the impl
		/// is not IsGood, or its own Delete returns false, it is left in place and false is
		/// returned. The base removal runs only after Delete succeeds.
		/// </summary>
		public override bool DeleteImpl( IImplGeographicSurvey impl )
        {
			if ( impl.IsGood )
            {
			   if ( ((GeographicSurveySeabedImpl)impl).Delete() ) 
               {
                    return base.DeleteImpl( impl );
               } 
               else
               {
			        return false; 
               }
            }
			return false; 
        }
		
		/// <summary>
		/// Dispatches on the type name carried in the DurableId rather than on a root part, and
		/// returns the first non-null impl. Unlike MakeNewImpl, it makes no compatibility check.
		/// </summary>
		public override IImplGeographicSurvey GetImpl( DurableId DurableId )
        {			
            IList<IAbstractEntityImplAccessor< IImplGeographicSurvey>> accessors = 
				 this.GetAccessorsForType( ObjectId.TypeNameOf( DurableId ) );

            foreach ( IAbstractEntityImplAccessor< IImplGeographicSurvey> accessor in accessors )
            {
                IImplGeographicSurvey impl = accessor.GetImpl( DurableId );
                if ( impl != null )
                {
					return impl;
                }
            }            
            return null;
        }
		
		/// <summary>
		/// Returns true as soon as any accessor for the id's type name reports the id, and false if
		/// none does.
		/// </summary>
		public override bool HasImpl( DurableId DurableId )
        {			
            IList<IAbstractEntityImplAccessor< IImplGeographicSurvey>> accessors = 
				 this.GetAccessorsForType( ObjectId.TypeNameOf( DurableId ) );

            foreach ( IAbstractEntityImplAccessor< IImplGeographicSurvey> accessor in accessors )
            {
                if ( accessor.HasImpl( DurableId ) ) 
                {
					return true;
                }
            }            
            return false;
        }
		
		/// <summary>
		/// Accepts exactly the two type names that are keys in the accessor map, so a root part
		/// that passes this check can be dispatched without KeyNotFoundException.
		/// </summary>
		public override bool IsCompatibleRootPart(IDictionaryObjectEx obj)
        {
            if ("DetailedGeographicSurvey".Equals( obj.Type.ToString() ))
            {
                return true;
            }

            if ("SimpleGeographicSurvey".Equals( obj.Type.ToString() ))
            {
                return true;
            }

            return false;
        }
    }
}
