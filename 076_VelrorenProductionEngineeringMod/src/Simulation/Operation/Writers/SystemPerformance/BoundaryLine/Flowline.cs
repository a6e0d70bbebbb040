/*
 * Represents a plain "FLOW" boundary line whose text is only the main code and name produced by
 * the base class. Each instance makes its own durable id from a random number when it is
 * constructed, and it never writes a flow rate.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BoundaryLine
{
    internal class Flowline : BoundaryLineBase
    {
        public Flowline(string name, BoundaryPair bp, FlowDirectionType flowDirectionType)
            : base(name, bp, flowDirectionType)
        {
            // Random.Next excludes its upper bound, so randNum lies between 2147482647 and
            // 2147483645, which gives 999 possible values; one draw of 2147483000, for example,
            // yields the id part "Flowline2147483000".
            var rand = new Random();
            int randNum = rand.Next(2147482647, 2147483646);
            var objId = new ObjectId("Flowline", new[] { "ODT", string.Format("Flowline{0}", randNum) });
            // The id is fixed once here, so it stays the same for the life of the instance but
            // differs between instances built from the same inputs.
            _durableId = new DurableId("BoundaryLine", objId.ToString());
        }

        public override string MainCode
        {
            get
            {
                return "FLOW";
            }
        }


        private readonly DurableId _durableId;
        public override DurableId DurableId
        {
            get
            {

                return _durableId;
            }
        }

        public override string GenerateBoundaryLine()
        {
            // Delegates all formatting to the base, so this line has no extra fields.
            return AddMainCodeAndName();
        }

        protected override bool CanWriteFlowRate(BoundarySpec boundarySpec)
        {
            return false;
        }
    }
}
