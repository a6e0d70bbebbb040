/*
 * Reads and writes catalog entities through Entity Framework, opening a fresh CatalogEntities
 * context for each call and disposing it before returning. Queries for the interface types
 * IImplESPPump, ICable and IImplEspMotor are sent to the concrete sets ESPPump, Cable and
 * ESPMotor, and OfType casts the results back. Save and Delete commit first and only then pass the
 * entity to the base class, which records it for the CatalogChanged event. IsTypeSupported answers
 * from a fixed set of types, and IsReadOnly marks the two implementation interfaces as not
 * writable.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Linq.Expressions;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.Catalogs
{
    public class CatalogDataService : CatalogDataServiceBase
    {
        /// <summary>
        /// Entity connection string built in the constructor from the caller's string; every
        /// context this service opens uses it.
        /// </summary>
        private readonly string _connectionString;

        /// <summary>
        /// Gives the service an empty Name, so registering two such services with one proxy fails
        /// its duplicate-name check.
        /// </summary>
        public CatalogDataService(string connectionString)
            : this(String.Empty, connectionString)
        {
        }

        /// <summary>
        /// Types answered by IsTypeSupported; the three interfaces are listed because Get and Any
        /// remap them to concrete sets, and the proxy skips this service for any type missing here.
        /// </summary>
        private readonly HashSet<Type> _supportedTypes = new HashSet<Type>{
            typeof(Cable),
            typeof (ICable),

            typeof (CompressorCurve), 
            typeof(Compressor),
            typeof (ESPCurve),
            typeof (ESPPump),
            typeof (ESPStage),
            
            typeof (PCPCurve), 
            typeof (PCPPump), 
            typeof (Pipeline),
            typeof (PumpCurve), 
            typeof (Pump),
            typeof (PumpStage), 
            
            typeof (RPCompressorCollection),
            typeof (RPCompressorCurve), 
            typeof (RPCompressor),
            typeof (Tubing), 
            typeof (VersionInfo),
            typeof (IImplESPPump),
            typeof (SurveyData),
            typeof (SurveyProfileData),
            typeof (GasLiftValve),
            typeof (IImplEspMotor),
            typeof (ESPMotor),
            typeof (ESPMotorCoefficient),
            typeof (FCValve),
            typeof (FCValveCoefficient),
        };

        public CatalogDataService(string name, string connectionString)
        {
            //  don't save the given connection string but
            //  the EntityConnectionString with the appropriate provider
            if (connectionString == null)
            {
                throw new ArgumentNullException("connectionString");
            }
            var provider = new CatalogProviderSpecificData(connectionString);
            _connectionString = provider.GetEntityConnectionStringBuilder().ToString();
            Name = name;
        }

        public override IEnumerable<T> Get<T>(bool includeForwardNavigationProperties = false)
        {
            return this.Get<T>(includeForwardNavigationProperties, false);
        }

        public override IEnumerable<T> Get<T>(bool includeForwardNavigationProperties, bool includeBackwardNavigationProperties)
        {
            if (typeof (T) == typeof (IImplESPPump))
            {
                // Recursion with the concrete ESPPump set; OfType<T> then casts each ESPPump back
                // to IImplESPPump, and the ICable and IImplEspMotor branches follow the same
                // pattern.
                return Get<ESPPump>(includeForwardNavigationProperties, includeBackwardNavigationProperties).OfType<T>();
            }
            if (typeof (T) == typeof(ICable))
            {
                return Get<Cable>(includeForwardNavigationProperties, includeBackwardNavigationProperties).OfType<T>();
            }
            if (typeof (T) == typeof(IImplEspMotor))
            {
                return
                    Get<ESPMotor>(includeForwardNavigationProperties, includeBackwardNavigationProperties).OfType<T>();
            }

            using (var catalogEntitiesContext = new CatalogEntities(_connectionString))
            {
                // ToList runs the query while the context is still open; returning the bare query
                // would leave enumeration until after the using block has disposed the context.
                return catalogEntitiesContext.Set<T>(includeForwardNavigationProperties, includeBackwardNavigationProperties).ToList();
            }
        }

        public override IEnumerable<T> Get<T>(Expression<Func<T, bool>> predicate, bool includeForwardNavigationProperties = false)
        {
            return Get(predicate, includeForwardNavigationProperties, false);
        }

        public override IEnumerable<T> Get<T>(Expression<Func<T, bool>> predicate, bool includeForwardNavigationProperties, bool includeBackwardNavigationProperties)
        {
            if (typeof (T) == typeof (IImplESPPump))
            {
                // ExpressionModifier turns the predicate over T into one over ESPPump, so the
                // recursive call takes the ordinary path against the concrete set.
                var espPumpPredicate = ExpressionModifier.ModifyInputType<T, ESPPump, bool>(predicate);
                return this.Get(espPumpPredicate, includeForwardNavigationProperties, includeBackwardNavigationProperties).OfType<T>();
            }
            if (typeof(T) == typeof(ICable))
            {
                var cablePredicate = ExpressionModifier.ModifyInputType<T, Cable, bool>(predicate);
                return this.Get(cablePredicate, includeForwardNavigationProperties, includeBackwardNavigationProperties).OfType<T>();
            }
            if (typeof (T) == typeof(IImplEspMotor))
            {
                var espMotorPredicate = ExpressionModifier.ModifyInputType<T, ESPMotor, bool>(predicate);
                return
                    this.Get(espMotorPredicate, includeForwardNavigationProperties, includeBackwardNavigationProperties)
                        .OfType<T>();
            }
            using (var ctx = new CatalogEntities(_connectionString))
            {
                // The expression is applied to the set before ToList, so the filter becomes part
                // of the database query rather than running over loaded entities.
                return ctx.Set<T>(includeForwardNavigationProperties, includeBackwardNavigationProperties).Where(predicate).ToList();
            }
        }

        /// <summary>
        /// IImplESPPump, ICable and IImplEspMotor are remapped onto their concrete entity sets
        /// before querying the context.
        /// </summary>
        public override bool Any<T>(Expression<Func<T, bool>> predicate)
        {
            if (typeof(T) == typeof(IImplESPPump))
            {
                // NOTE: exception may occur: "The specified type member 'HasGasSeparator' is not supported in LINQ to Entities. Only initializers, entity members, and entity navigation properties are supported."

                NuLogger.Debug("The use of Any<IImplESPPump> may result in exceptions because of LINQ-to-Entity translation");

                var espPumpPredicate = ExpressionModifier.ModifyInputType<T, ESPPump, bool>(predicate);
                return Any(espPumpPredicate);
            }
            if (typeof(T) == typeof(ICable))
            {
                var cablePredicate = ExpressionModifier.ModifyInputType<T, Cable, bool>(predicate);
                return Any(cablePredicate);
            }
            if (typeof(T) == typeof(IImplEspMotor))
            {
                var espMotorPredicate = ExpressionModifier.ModifyInputType<T, ESPMotor, bool>(predicate);
                return Any(espMotorPredicate);
            }


            using (var ctx = new CatalogEntities(_connectionString))
            {
                // Any executes at once and returns a bool, so the context can be disposed right
                // after; remapped interfaces never reach this line.
                return ctx.Set<T>().Any(predicate);
            }
        }

        public override void Save<T>(T entity)
        {
            using (var ctx = new CatalogEntities(_connectionString))
            {
                // The entity arrives detached from any context, so its graph is attached to this
                // new context before SaveChanges writes it in one call.
                ctx.UpdateDetachedEntityGraph(entity);
                ctx.SaveChanges();
            }

            // Runs only after SaveChanges succeeds, so a failed save adds nothing to an open event
            // scope.
            base.Save(entity);
        }
        
        public override void Delete<T>(T entity)
        {
            using (var ctx = new CatalogEntities(_connectionString))
            {
                // Same order as Save: remove and commit in a fresh context, then record the entity
                // for CatalogChanged.
                ctx.RemoveDetachedEntity(entity);

                ctx.SaveChanges();
            }

            base.Delete(entity);
        }

        public override bool IsTypeSupported<T>()
        {
            return _supportedTypes.Contains(typeof (T));
        }

        public override bool IsReadOnly<T>()
        {
            // ICable is absent here, so the proxy can route Save<ICable> and Delete<ICable> to
            // this service, while the ESP pump and motor interfaces are only readable.
            return typeof (T) == typeof (IImplESPPump) || typeof(T) == typeof (IImplEspMotor);
        }

        /// <summary>
        /// Set once by the constructor; the proxy uses it in FindProvider and in its duplicate-name
        /// check.
        /// </summary>
        public override string Name { get; }

    }
}
