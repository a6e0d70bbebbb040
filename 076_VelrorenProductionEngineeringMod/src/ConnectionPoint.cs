/*
 * Pairs a piece of equipment with a port number as a single immutable value.
 */
using Velroren.Production.Engineering.Model;
using Velroren.Production.Engineering.Model.Infrastructure;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
   /// <summary>
   /// Because this is a struct, default(ConnectionPoint) has Port 0 and a default Equipment.
   /// </summary>
   public struct ConnectionPoint
   {
      private readonly Equipment equipment;
      public readonly int Port;
      public Equipment Equipment
      {
         get
         {
            return equipment;
         }
      }
      /// <summary>
      /// Constructor to instantiate the struct field.
      /// </summary>
      public ConnectionPoint(Equipment equipment, int port)
      {
         this.equipment = equipment;
         Port = port;
      }
   }
}
