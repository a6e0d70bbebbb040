/*
 * Connector counterpart to connection insertion: starting is checked against the to-side item and
 * port alone, completion against both endpoints, and the connector is then inserted between them
 * and styled.
 */
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
   public interface IInsertConnectorStrategy
   {
      void StyleConnector(IConnection connection);

      bool CanStartConnector(Id toId, Port toPort);

      bool CanCompleteConnector(Id fromId, Port fromPort, Id toId, Port toPort);

      void InsertConnector(Id fromId, Port fromPort, Id toItemId, Port toPort);
   }
}
