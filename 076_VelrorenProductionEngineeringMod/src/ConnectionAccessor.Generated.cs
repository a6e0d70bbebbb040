/*
 * Exposes Connection domain objects through a typed facade over the generic Accessor base.
 * Instances come from CreateInstance or from the host-wide GetFacadeAccessor lookup, and every
 * query, count and event subscription is forwarded to the base with Connection-specific types.
 * Materialize wraps an IImplConnection in a Connection bound to this accessor. The static priming
 * methods fetch the shared accessor from the IDomainObjectHost service and ask it to preload
 * related objects for a batch of connections, and Prime runs three such loads inside one
 * StartPriming scope.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering;
using Velroren.Production.Engineering.Model;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using JetBrains.Annotations;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
   /// <summary>
   /// Facade accessor for Connection
   /// </summary>
   [ExcludeFromCodeCoverage]
   [Description("Facade accessor for Connection")]
   public class ConnectionAccessor : Accessor<Connection, IImplConnection>
   {
      /// <summary>
      /// Outside callers can only build an instance through this factory because the constructor is
      /// private; it just returns a new accessor, so code that wants the shared one should call
      /// GetFacadeAccessor.
      /// </summary>
      internal static ConnectionAccessor CreateInstance( IDomainObjectHost host)
      {
         return new ConnectionAccessor (host);
      }
      /// <summary>
      /// Adding or removing a handler goes straight to the base event, so handlers are stored and
      /// raised by Accessor rather than by this class; Deleted and Changed follow the same pattern.
      /// </summary>
      public event EventHandler<DomainObjectEventGroup> Created
      {
         add
         {
            base.Created += value;
         }
         remove
         {
            base.Created -= value;
         }
      }
      public event EventHandler<DomainObjectEventGroup> Deleted
      {
         add
         {
            base.Deleted += value;
         }
         remove
         {
            base.Deleted -= value;
         }
      }
      public event EventHandler<DomainObjectEventGroup> Changed
      {
         add
         {
            base.Changed += value;
         }
         remove
         {
            base.Changed -= value;
         }
      }
      private ConnectionAccessor(IDomainObjectHost host) : base (host)
      {
      }
      /// <summary>
      /// Reports no immediate subtypes of Connection, and a new empty array is allocated on each
      /// read.
      /// </summary>
      protected override IList<Type> ImmediateSubtypes { get { return new Type[0]; } }
      public static ConnectionAccessor GetFacadeAccessor(IDomainObjectHost host)
      {
         // The cast throws InvalidCastException if the base lookup returns an accessor of another
         // type for this host.
         return (ConnectionAccessor)Accessor<Connection, IImplConnection>.GetFacadeAccessor(host);
      }
      /// <summary>
      /// Inside this class QueryCriteria resolves to the nested Connection criteria, so only
      /// Connection constraints can be passed; parameterBindings receives the operands to bind when
      /// the returned query runs.
      /// </summary>
      public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
      {
         return base.GetQuery(dataSource, criteria, out parameterBindings);
      }
      public override Connection Materialize(IImplConnection domainObjectImpl)
      {
         return new Connection(this, domainObjectImpl);
      }
      public ICollection<Connection> Query(INuDataSource dataSource, QueryCriteria criteria)
      {
         return base.Query(dataSource, criteria);
      }
      public ICollection<Connection> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
      {
         return base.Query(dataSource, criteria, propertyNames);
      }
      public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
      {
         return base.QueryCount(dataSource, criteria);
      }
      public static IEnumerable<MeasurementPoint> PrimeMeasurements(IEnumerable<Connection> objects, params string[] propertyNames)
      {
         // Uses the host from the service locator rather than one supplied by the caller; Cast is
         // lazy, so an element that is not a MeasurementPoint throws only when the result is
         // enumerated.
         return ConnectionAccessor.GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(objects, JetBrains.Annotations.dh17u8.mf5ztghr("", 45057), propertyNames).Cast<MeasurementPoint>();
      }
      public static void Prime(IEnumerable<Connection> objects)
      {
         // The using block disposes the priming scope even if one of the loads throws.
         using (FacadeAccessor.StartPriming())
         {
            // The list is built once so the three loads see the same items and a single-pass
            // source is not enumerated three times.
            List<Connection> objectList = objects.ToList();
            PrimeFirstRelationship(objectList);
            PrimeSecondRelationship(objectList);
            PrimeThirdRelationship(objectList);
         }
      }
      private static void PrimeFirstRelationship(IEnumerable<Connection> objects)
      {
         ConnectionAccessor.GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(objects, JetBrains.Annotations.dh17u8.mf5ztghr("", 58853), null);
      }
      private static void PrimeSecondRelationship(IEnumerable<Connection> objects)
      {
         ConnectionAccessor.GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(objects, JetBrains.Annotations.dh17u8.mf5ztghr("", 61309), null);
      }
      private static void PrimeThirdRelationship(IEnumerable<Connection> objects)
      {
         ConnectionAccessor.GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(objects, JetBrains.Annotations.dh17u8.mf5ztghr("", 62833), null);
      }
      /// <summary>
      /// QueryCriteria belonging to the Connection domain class
      /// </summary>
      [ExcludeFromCodeCoverage]
      public new partial class QueryCriteria : ModelItemAccessor.QueryCriteria
      {
         /// <summary>
         /// Each field constrains the matching Connection property when this criteria object is
         /// passed to Query, QueryCount or GetQuery.
         /// </summary>
         public QueryConstraint<int> StartPort;
         public QueryConstraint<int> EndPort;
         public QueryConstraint<Network> Network;
         public QueryConstraint<Equipment> EndEquipment;
         public QueryConstraint<Equipment> StartEquipment;
         public QueryConstraint<MeasurementPoint> Measurements;
      }
   }
}
