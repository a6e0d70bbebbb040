/*
 * Implements a network's query, cache invalidation, cloning and versioning behaviour. A static
 * select query for the Network entity is built once per model instance and then reused.
 * State-change handlers for related objects (connections, equipment, flow correlations, model,
 * network views, pipes, zones) clear the matching cache whenever the sender carries the Deleted
 * flag. The Update…Cache methods pass each collection to UpdateCollectionCache together with a
 * deletion handler. ExecuteOnDomainObjectFields walks the model reference and six child
 * collections during cloning, following per-field cloning rules from the target, while
 * MakeNewVersion creates a fresh network and copies descriptor properties onto it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

// disable warnings for missing xml comment
#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region VideoWindowDeclarationBegin
    public partial class NetworkSeabedImpl: ModelItemSeabedImpl , IImplNetwork
    {
        #region Query
        
        /// <summary>
        /// Returns a query that selects Model, Name, Group, Id and Network from the Network entity,
        /// filtered by Id equal to integer parameter 0 named "Id". The built query is kept in the
        /// static field r4jxr7gyt9dgsuf7whi and reused only while the same model instance, compared
        /// by reference and stored in cif9kb1n, is passed. Passing a different model rebuilds the
        /// query and replaces both fields, so alternating between two models rebuilds it on every
        /// call.
        /// </summary>
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetNetworkSelectQuery (global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
        {
            // Both conditions are needed: the null check covers the first call, and the model
            // check stops a query built from another model's entity and attribute definitions from
            // being returned.
            if (r4jxr7gyt9dgsuf7whi != null && model == cif9kb1n)
            {
                return r4jxr7gyt9dgsuf7whi ;
            }
            // The entity and the table alias are both named "Network", and every attribute operand
            // below is bound to this one table reference, so the projected columns and the
            // predicate refer to the same source.
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity = model.GetEntity ( "Network" );
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference ( entity , "Network" );
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression attributeExpression = queryFactory.CreateAttributeExpression ( false , false , queryFactory.CreateAttributeOperand ( entity.GetAttribute ( "Model" ) , tableReference ) , queryFactory.CreateAttributeOperand ( entity.GetAttribute ( "Name" ) , tableReference ) , queryFactory.CreateAttributeOperand ( entity.GetAttribute ( "Group" ) , tableReference ) , queryFactory.CreateAttributeOperand ( entity.GetAttribute ( "Id" ) , tableReference ) , queryFactory.CreateAttributeOperand ( entity.GetAttribute ( "Network" ) , tableReference ) );
            // The predicate compares Id with parameter slot 0, so callers must supply the Id value
            // for that slot when the query runs.
            r4jxr7gyt9dgsuf7whi = queryFactory.CreateSelectQuery ( attributeExpression , tableReference , queryFactory.CreateBinaryPredicate ( queryFactory.CreateAttributeOperand ( entity.GetAttribute ( "Id" ) , tableReference ) , PredicateOperator.EQUAL_TO , queryFactory.CreateParameterOperand ( 0 , global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER , "Id" , 0 ) ) , null );
            // The model is recorded only after the query is built, so if any build step throws,
            // the previous query and model stay paired.
            cif9kb1n = model;
            return r4jxr7gyt9dgsuf7whi;
        }
        #endregion Query
        #region ImplEventHandler

        
        //We need to handle event raised from other affected ImplObject like change or deletion on our opposites. But also on our part if required
        private static void OnZoneDeletedDispatched ( object sender, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ObjectDeletedDispatchedEventArgs e)
        {
            ( ( NetworkSeabedImpl ) e.TargetObject ).OnZoneStateChanged ( e.DeletedObject , null );
        }
        /// <summary>
        /// The sender is cast to IDictionaryObjectEx, so any other sender type throws
        /// InvalidCastException. Only the Deleted bit matters: the mask test fires whenever that
        /// bit is set, even alongside other flags, and any state without it is ignored.
        /// </summary>
        private void OnConnectionStateChanged ( object sender , System.EventArgs e )
        {
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx a = ( global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx ) sender;
            //handle state transition
            if ( ( a.State & global::Velroren.Production.Engineering.Model.Infrastructure.Data.ModelingState.Deleted ) == global::Velroren.Production.Engineering.Model.Infrastructure.Data.ModelingState.Deleted )
            {
                // The whole connections cache is cleared rather than only the deleted member
                // removed, so none of its earlier contents are kept.
                OnConnectionObjectsDeleted ( true );
            }
            
        }
        /// <summary>
        /// Internal entry point that drops the cached connections; the state handler above calls
        /// it, and other code in the same assembly can call it directly.
        /// </summary>
        internal void OnConnectionObjectsDeleted ( bool header )
        {
            connectionsCache.Uncache();
        }
        /// <summary>
        /// Applies the same Deleted-flag test to equipment and clears equipmentCache through
        /// OnEquipmentObjectsDeleted.
        /// </summary>
        private void OnEquipmentStateChanged ( object sender , System.EventArgs e )
        {
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx a = ( global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx ) sender;
            //handle state transition
            if ( ( a.State & global::Velroren.Production.Engineering.Model.Infrastructure.Data.ModelingState.Deleted ) == global::Velroren.Production.Engineering.Model.Infrastructure.Data.ModelingState.Deleted )
            {
                OnEquipmentObjectsDeleted ( true );
            }
            
        }
        /// <summary>
        /// Applies the same Deleted-flag test to flow correlations and clears
        /// flowCorrelationsCache.
        /// </summary>
        private void OnFlowCorrelationStateChanged ( object sender , System.EventArgs e )
        {
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx a = ( global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx ) sender;
            //handle state transition
            if ( ( a.State & global::Velroren.Production.Engineering.Model.Infrastructure.Data.ModelingState.Deleted ) == global::Velroren.Production.Engineering.Model.Infrastructure.Data.ModelingState.Deleted )
            {
                OnFlowCorrelationObjectsDeleted ( true );
            }
            
        }
        /// <summary>
        /// Returns false for every part name, so no part is ever assigned by name on a network.
        /// </summary>
        protected override bool SetPartByName(string partName, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx part)
        {
            return false;
        }
        /// <summary>
        /// Clears the equipment cache; it is internal so same-assembly code can force this without
        /// raising a state change.
        /// </summary>
        internal void OnEquipmentObjectsDeleted ( bool header )
        {
            equipmentCache.Uncache();
        }
        /// <summary>
        /// Clears the flow-correlation cache, reached from OnFlowCorrelationStateChanged or called
        /// directly.
        /// </summary>
        internal void OnFlowCorrelationObjectsDeleted ( bool header )
        {
            flowCorrelationsCache.Uncache();
        }
        /// <summary>
        /// Model is a single reference rather than a collection, so this handler routes to
        /// OnModelObjectDeleted, which clears modelCache.
        /// </summary>
        private void OnModelStateChanged ( object sender , System.EventArgs e )
        {
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx a = ( global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx ) sender;
            //handle state transition
            if ( ( a.State & global::Velroren.Production.Engineering.Model.Infrastructure.Data.ModelingState.Deleted ) == global::Velroren.Production.Engineering.Model.Infrastructure.Data.ModelingState.Deleted )
            {
                OnModelObjectDeleted ( true );
            }
            
        }
        internal void OnModelObjectDeleted ( bool header )
        {
            modelCache.Uncache();
        }
        /// <summary>
        /// Applies the same Deleted-flag test to network views and clears networkViewsCache.
        /// </summary>
        private void OnNetworkViewStateChanged ( object sender , System.EventArgs e )
        {
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx a = ( global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx ) sender;
            //handle state transition
            if ( ( a.State & global::Velroren.Production.Engineering.Model.Infrastructure.Data.ModelingState.Deleted ) == global::Velroren.Production.Engineering.Model.Infrastructure.Data.ModelingState.Deleted )
            {
                OnNetworkViewObjectsDeleted ( true );
            }
            
        }
        internal void OnNetworkViewObjectsDeleted ( bool header )
        {
            networkViewsCache.Uncache();
        }
        /// <summary>
        /// Applies the same Deleted-flag test to pipes and clears pipesCache.
        /// </summary>
        private void OnPipeStateChanged ( object sender , System.EventArgs e )
        {
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx a = ( global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx ) sender;
            //handle state transition
            if ( ( a.State & global::Velroren.Production.Engineering.Model.Infrastructure.Data.ModelingState.Deleted ) == global::Velroren.Production.Engineering.Model.Infrastructure.Data.ModelingState.Deleted )
            {
                OnPipeObjectsDeleted ( true );
            }
            
        }
        internal void OnPipeObjectsDeleted ( bool header )
        {
            pipesCache.Uncache();
        }
        internal void OnZoneObjectsDeleted ( bool header )
        {
            zonesCache.Uncache();
        }
        /// <summary>
        /// Also reached from the static OnZoneDeletedDispatched, which passes the deleted zone as
        /// sender and null as the event args. The args are never read here, so null is acceptable.
        /// </summary>
        private void OnZoneStateChanged ( object sender , System.EventArgs e )
        {
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx a = ( global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx ) sender;
            //handle state transition
            if ( ( a.State & global::Velroren.Production.Engineering.Model.Infrastructure.Data.ModelingState.Deleted ) == global::Velroren.Production.Engineering.Model.Infrastructure.Data.ModelingState.Deleted )
            {
                OnZoneObjectsDeleted ( true );
            }
            
        }
        #endregion ImplEventHandler
        #region ExecuteVisitor
        
        /// <summary>SE Cloning Event</summary>
        /// <param name="visitor">visitor</param>
        /// <param name="implVersion">implVersion</param>
        /// <param name="cloningContext">cloningContext</param>
        /// <param name="destinationDataSource">destinationDataSource</param>
        /// <returns>The target network, or null if implVersion is not a network</returns>
        public override IVersionableImpl ExecuteOnDomainObjectFields( global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectImplVisitorBase visitor , 
        global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl implVersion , 
        object cloningContext , 
        global::Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource destinationDataSource )
        {
            // Results are written onto implVersion, the target copy, while this object remains the
            // source whose fields are read.
            var implVersionNetwork = implVersion as NetworkSeabedImpl;
            
            // When the target is not a network, no field is visited and the caller gets null.
            if ( implVersionNetwork == null )
            {
                return null;
            }
            // One variable serves every field; each branch reassigns it from the cloning rule for
            // that field name.
            ChasingTechnique collectionCloneProceed;
            
            if ( this.Model != null )
            {
                // The rule is looked up on the target rather than the source, keyed by field name
                // and the caller's cloning context.
                collectionCloneProceed = implVersion.GetCloningRule( "Model", cloningContext );
                
                if (collectionCloneProceed == ChasingTechnique.Clone)
                {
                    var toBeClonedModel = this.Model as ModelSeabedImpl;
                    // Clone: the visitor produces a copy in the destination data source and the
                    // target points at it. The as cast yields null if the result is not an
                    // IImplModel.
                    implVersionNetwork.Model = visitor.Execute( toBeClonedModel, destinationDataSource ) as IImplModel;
                }
                
                if (collectionCloneProceed == ChasingTechnique.Separate)
                {
                    var toBeClonedModel = this.Model as ModelSeabedImpl;
                    
                    // Separate: the source model is not copied. The visitor resolves it against
                    // the destination, and the target's Model is set inside the callback, at
                    // whatever point the visitor invokes it.
                    visitor.Resolve( toBeClonedModel, destinationDataSource, obj => { implVersionNetwork.Model = obj as ModelSeabedImpl;} );
                }
                
                if (collectionCloneProceed == ChasingTechnique.Empty)
                {
                    // Empty clears the target's model; any other rule value leaves the target's
                    // Model unchanged.
                    implVersionNetwork.Model = null;
                } 
            }
            // For the collections only the Clone rule acts; Separate, Empty or any other value
            // leaves that collection untouched.
            if (Connections != null)
            {
                collectionCloneProceed = implVersion.GetCloningRule( "Connections", cloningContext );
                
                if (collectionCloneProceed == ChasingTechnique.Clone)
                {
                    // Children are visited in ascending Id order so repeated clones process them
                    // in the same sequence; for example, Ids 7, 3, 5 are cloned as 3, 5, 7.
                    var toBeClonedConnectionsCollection = Connections.OrderBy(x => x.Id);
                    
                    // A foreach with an explicit element type casts each element to
                    // ConnectionSeabedImpl and throws if an element is another implementation.
                    foreach (ConnectionSeabedImpl toBeClonedConnections in toBeClonedConnectionsCollection)
                    {
                        // The clone returned by the visitor is not stored or linked to
                        // implVersionNetwork by this method.
                        var toBeCloned = visitor.Execute( toBeClonedConnections, destinationDataSource );
                    }
                } 
            }
            if (this.Equipment != null)
            {
                collectionCloneProceed = implVersion.GetCloningRule( "Equipment", cloningContext );
                
                if (collectionCloneProceed == ChasingTechnique.Clone)
                {
                    // Equipment follows the same Clone-only, Id-ordered pattern as connections.
                    var toBeClonedEquipmentCollection = this.Equipment.OrderBy(x => x.Id);
                    
                    foreach (EquipmentSeabedImpl toBeClonedEquipment in toBeClonedEquipmentCollection)
                    {
                        var toBeCloned = visitor.Execute( toBeClonedEquipment, destinationDataSource );
                    }
                } 
            }
            if (FlowCorrelations != null)
            {
                collectionCloneProceed = implVersion.GetCloningRule( "FlowCorrelations", cloningContext );
                
                if (collectionCloneProceed == ChasingTechnique.Clone)
                {
                    // Flow correlations are visited in ascending Id order, each cast to
                    // FlowCorrelationSeabedImpl.
                    var toBeClonedFlowCorrelationsCollection = FlowCorrelations.OrderBy(x => x.Id);
                    
                    foreach (FlowCorrelationSeabedImpl toBeClonedFlowCorrelations in toBeClonedFlowCorrelationsCollection)
                    {
                        var toBeCloned = visitor.Execute( toBeClonedFlowCorrelations, destinationDataSource );
                    }
                } 
            }
            if (NetworkViews != null)
            {
                collectionCloneProceed = implVersion.GetCloningRule( "NetworkViews", cloningContext );
                
                if (collectionCloneProceed == ChasingTechnique.Clone)
                {
                    // Network views are visited in ascending Id order, each cast to
                    // NetworkViewSeabedImpl.
                    var toBeClonedNetworkViewsCollection = NetworkViews.OrderBy(x => x.Id);
                    
                    foreach (NetworkViewSeabedImpl toBeClonedNetworkViews in toBeClonedNetworkViewsCollection)
                    {
                        var toBeCloned = visitor.Execute( toBeClonedNetworkViews, destinationDataSource );
                    }
                } 
            }
            if (Pipes != null)
            {
                collectionCloneProceed = implVersion.GetCloningRule( "Pipes", cloningContext );
                
                if (collectionCloneProceed == ChasingTechnique.Clone)
                {
                    // Pipes are visited in ascending Id order, each cast to PipeSeabedImpl.
                    var toBeClonedPipesCollection = Pipes.OrderBy(x => x.Id);
                    
                    foreach (PipeSeabedImpl toBeClonedPipes in toBeClonedPipesCollection)
                    {
                        var toBeCloned = visitor.Execute( toBeClonedPipes, destinationDataSource );
                    }
                } 
            }
            if (Zones != null)
            {
                collectionCloneProceed = implVersion.GetCloningRule( "Zones", cloningContext );
                
                if (collectionCloneProceed == ChasingTechnique.Clone)
                {
                    // Zones are visited in ascending Id order, each cast to ZoneSeabedImpl.
                    var toBeClonedZonesCollection = Zones.OrderBy(x => x.Id);
                    
                    foreach (ZoneSeabedImpl toBeClonedZones in toBeClonedZonesCollection)
                    {
                        var toBeCloned = visitor.Execute( toBeClonedZones, destinationDataSource );
                    }
                } 
            }
            // The target is returned even when every field was skipped, so a non-null result only
            // means implVersion was a network.
            return implVersionNetwork;
        }
        #endregion ExecuteVisitor
        #region VersioningMethod
        /// <summary>Make version a new version of the networkData object</summary>
        /// <param name="visitor">visitor</param>
        /// <param name="versionInfo">versionInfo</param>
        /// <param name="destinationDataSource">destinationDataSource</param>
        public override IVersionableImpl MakeNewVersion( global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectImplVisitorBase visitor , 
        string versionInfo , 
        global::Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource destinationDataSource )
        {
            NetworkSeabedImpl current = null;
            
            // Creates an empty network in the destination data source through the facade accessor
            // resolved for this object, with no constructor arguments. The cast to NetworkAccessor
            // throws if the accessor is of another type.
            IDomainObject newNetwork = ( ( NetworkAccessor ) Accessor.Host.Admin.GetFacadeAccessor( this ) ).Create( destinationDataSource, new object[0], true ) ;
            
            // Converts the facade back to its implementation; the as cast yields null if it is not
            // a NetworkSeabedImpl.
            current = ( Accessor.Host.Admin.ToImpl<IImplNetwork>( newNetwork ) as NetworkSeabedImpl );
            
            // DoNotCreate checks for a root part without creating one on the source. If the source
            // has none, no root part is created on the new network here and none of the properties
            // below are copied.
            if ( this.GetRootPart ( EntityCreateOption.DoNotCreate ) != null )
            {
                // Create makes sure the new network has a root part to write into.
                IDictionaryObjectEx descriptor = current.GetRootPart ( EntityCreateOption.Create );
                // Version info comes from the argument, while the following six properties are
                // copied verbatim from the source's root part, which is looked up again for each
                // property.
                descriptor.Set( VersionInfoPropertyName, versionInfo);
                descriptor.Set( OriginatorPropertyName, GetRootPart ( EntityCreateOption.DoNotCreate ).Get( OriginatorPropertyName ) );
                descriptor.Set( OriginCodePropertyName, GetRootPart ( EntityCreateOption.DoNotCreate ).Get( OriginCodePropertyName ) );
                descriptor.Set( ZoomPropertyName, GetRootPart ( EntityCreateOption.DoNotCreate ).Get( ZoomPropertyName ) );
                descriptor.Set( PanningXPropertyName, GetRootPart ( EntityCreateOption.DoNotCreate ).Get( PanningXPropertyName ) );
                descriptor.Set( ShowGridPropertyName, GetRootPart ( EntityCreateOption.DoNotCreate ).Get( ShowGridPropertyName ) );
                descriptor.Set( PanningYPropertyName, GetRootPart ( EntityCreateOption.DoNotCreate ).Get( PanningYPropertyName ) );
            }
            // Only descriptor properties are carried over; the model, connections and other
            // children are not copied by this method.
            return current;
        }
        #endregion VersioningMethod
        #region Backpointers

        /// <summary>
        /// Passes the connections cache, the new members and OnConnectionDeleted to
        /// UpdateCollectionCache; the other methods here follow the same pattern with their own
        /// cache and handler.
        /// </summary>
        public virtual void UpdateConnectionsCache( IEnumerable<IImplConnection> collection)
        {
            UpdateCollectionCache( connectionsCache, collection , OnConnectionDeleted);
        }
        public virtual void UpdateEquipmentCache( IEnumerable<IImplEquipment> collection)
        {
            UpdateCollectionCache( equipmentCache, collection , OnEquipmentDeleted);
        }
        public virtual void UpdateFlowCorrelationsCache( IEnumerable<IImplFlowCorrelation> collection)
        {
            UpdateCollectionCache( flowCorrelationsCache, collection , OnFlowCorrelationDeleted);
        }
        public virtual void UpdateNetworkViewsCache( IEnumerable<IImplNetworkView> collection)
        {
            UpdateCollectionCache( networkViewsCache, collection , OnNetworkViewDeleted);
        }
        public virtual void UpdatePipesCache( IEnumerable<IImplPipe> collection)
        {
            UpdateCollectionCache( pipesCache, collection , OnPipeDeleted);
        }
        public virtual void UpdateZonesCache( IEnumerable<IImplZone> collection)
        {
            // Zones use the static OnZoneDeletedDispatched, whose event args carry the target
            // network and the deleted zone. It casts TargetObject to NetworkSeabedImpl and
            // forwards to OnZoneStateChanged, which clears zonesCache when the zone has the
            // Deleted flag.
            UpdateCollectionCache( zonesCache, collection , OnZoneDeletedDispatched);
        }
        #endregion Backpointers
    }
    #endregion VideoWindowDeclarationBegin
}
#pragma warning restore 1591
