/*
 * Builds a branch from its JSON map. The "Name" and "@id" tokens become optional strings, and each
 * entry of the "BranchEquipments" array is wrapped as a BranchEquipment that shares the same web
 * service. Everything is read once in the constructor, though the properties can be reassigned
 * afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Simulate
{
    public class Branch : IBranch
    {
        public Branch(IPipesimWebService pipesimWebService, IJsonMapFacade json)
        {
            Preconditions.ArgumentNotNull(pipesimWebService, "pipesimWebService");
            Preconditions.ArgumentNotNull(json, "json");

            var name = string.Empty;

            if (json.TokenExists("Name"))
            {
                name = json.Get<string>("Name");
            }

            var id = string.Empty;

            if (json.TokenExists("@id"))
            {
                id = json.Get<string>("@id");
            }

            // A missing token and an empty value both end as None, because name and id keep
            // string.Empty unless their token holds text.
            Name = string.IsNullOrEmpty(name) ? StrictOption.None<string>() : StrictOption.Some(name);
            Id = string.IsNullOrEmpty(id) ? StrictOption.None<string>() : StrictOption.Some(id);

            BranchEquipmentList = LoadBranchEquipment(pipesimWebService, json);
        }

        public IStrictOption<string> Id { get; set; }

        public IStrictOption<string> Name { get; set; }

        public IStrictOption<IEnumerable<IBranchEquipment>> BranchEquipmentList { get; set; }

        /// <summary>
        /// A missing "BranchEquipments" token yields Some of an empty list rather than None, so
        /// callers can enumerate the result without checking it first.
        /// </summary>
        private IStrictOption<IEnumerable<IBranchEquipment>> LoadBranchEquipment(IPipesimWebService pipesimWebService, IJsonMapFacade json)
        {
            if (!json.TokenExists("BranchEquipments"))
            { 
                return StrictOption.Some<IEnumerable<IBranchEquipment>>(new List<IBranchEquipment>());
            }
            
            var branchEquipmentArray = json.Get("BranchEquipments");
            // Select is deferred, so the BranchEquipment objects are built each time the list is
            // enumerated, and a second enumeration creates new instances.
            var branchEquipmentList = branchEquipmentArray.Enumerate().Select((e) => new BranchEquipment(pipesimWebService, e));
            return StrictOption.Some<IEnumerable<IBranchEquipment>>(branchEquipmentList);
        }
    }
}
