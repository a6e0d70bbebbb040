using System;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance
{
    public class VirtualJunction : INamedExtension
#if !SILVERLIGHT
        , INuIdentifiable
#endif
    {
        private readonly DurableId _durableId;
        private string _name;
        private bool _isActive = true; // virtual junction is always == true

        public VirtualJunction(string junctionName)
        {
            Random r = new Random();
            int randomNumber = r.Next(Int32.MaxValue - 1000, Int32.MaxValue - 100);
            ObjectId objectId = new ObjectId(@"VirtualJunction", new string[] { @"THP", randomNumber + @"VT" });
            _durableId = new DurableId(@"Virtual", objectId.ToString());

            Name = junctionName;
        }

        public DurableId DurableId
        {
            get { return _durableId; }
        }

        public bool IsActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public Type Type
        {
            get { return typeof(Junction); }
        }
    }
}
