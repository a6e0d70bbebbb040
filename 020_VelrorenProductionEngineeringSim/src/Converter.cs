using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Simulation.Olga
{
    /// <summary>
    /// Turns an open model into an OlgaModel: the case keywords, a black-oil feed per black-oil
    /// fluid, the network's flowlines as flowpaths (one per branch between nodes, with the branch's
    /// equipment placed on their pipes), the sources, sinks, junctions, separators and wells as
    /// nodes with their connections; every flowpath's pipes are then split into sections.
    /// </summary>
    public class Converter
    {
        public OlgaModel Convert(Model.StandardDomain.Model model)
        {
            ConversionHelper.FlowlinesConverted = 0;
            ConversionHelper.DownholePipes = 0;
            ConversionHelper.DiscardReservoir = 0;
            var unitManager = UnitManager.Instance;
            if (unitManager.UnitSystem == null)
            {
                unitManager.UnitSystem = ServiceDirectory.GetService<IUnitServiceSettings>()?.CurrentUISystem?.Name;
            }

            var olga = new OlgaModel();
            var caseDefinition = olga.Case.CaseDefinition;
            var flowComponent = olga.Case.FlowComponent;
            var networks = model.Networks.ToList();
            var equipment = networks.SelectMany(x => x.Equipment).ToList();

            GenerateCaseKeywords(caseDefinition, model);
            foreach (var fluid in model.Fluids.OfType<BlackOilFluid>())
            {
                var feed = new BlackOilFeed();
                feed.GenerateFrom(networks.FirstOrDefault(), fluid, out var oil, out var gas, out var water);
                caseDefinition.BlackOilFeed.Add(feed);
                caseDefinition.OilComponent.Add(oil);
                caseDefinition.GasComponent.Add(gas);
                caseDefinition.WaterComponent.Add(water);
                caseDefinition.Options.Compositional.Values.Clear();
                caseDefinition.Options.Compositional.Values.Add("BLACKOIL");
            }

            var branches = FindBranches(equipment);
            var flowpaths = flowComponent.ConnectionCollection.GenerateFrom(model, branches);
            flowComponent.NetworkCollection.NetworkEquipment.AddRange(flowpaths.NetworkEquipment);
            foreach (var branch in branches)
            {
                AddBranchEquipment(branch, flowpaths.NetworkEquipment.OfType<OlgaFlowpath>().ToList());
            }

            foreach (var item in equipment)
            {
                GenerateNode(flowComponent, model, item);
            }

            foreach (var flowpath in flowComponent.NetworkCollection.NetworkEquipment.OfType<OlgaFlowpath>())
            {
                flowpath.Discretize();
            }

            return olga;
        }

        /// <summary>The case's own keywords, each tagged by its type; the title is the model's name.</summary>
        private static void GenerateCaseKeywords(OlgaCaseDefinition caseDefinition, Model.StandardDomain.Model model)
        {
            var keywords = new (OlgaKeyword Keyword, string Type)[]
            {
                (caseDefinition.CaseParameters, "CASE"), (caseDefinition.Options, "OPTIONS"), (caseDefinition.Files, "FILES"),
                (caseDefinition.Integration, "INTEGRATION"), (caseDefinition.Restart, "RESTART"), (caseDefinition.WaterOptions, "WATEROPTIONS"),
                (caseDefinition.Output, "OUTPUT"), (caseDefinition.Trend, "TREND"), (caseDefinition.Profile, "PROFILE"),
                (caseDefinition.TrendData, "TRENDDATA"), (caseDefinition.ProfileData, "PROFILEDATA"),
            };
            foreach (var (keyword, type) in keywords)
            {
                keyword.Type = type;
                keyword.Tag = type;
            }

            caseDefinition.CaseParameters.Title.Values.Add(model.Name);
        }

        /// <summary>
        /// The branches of the network: from each source, sink, junction, separator and well, one
        /// per connection, up to the next of them; a branch found from both of its ends is kept
        /// once.
        /// </summary>
        private static List<OuterBranch> FindBranches(IEnumerable<Equipment> equipment)
        {
            var branches = new List<OuterBranch>();
            var seen = new HashSet<Connection>();
            foreach (var node in equipment.Where(IsNode))
            {
                foreach (var connection in node.GetConnections())
                {
                    node.FindOuterBranch(connection, out var nodes, out var connections);
                    if (connections.Any(seen.Contains))
                    {
                        continue;
                    }

                    connections.ForEach(x => seen.Add(x));
                    branches.Add(new OuterBranch(nodes, connections));
                }
            }

            return branches;
        }

        private static bool IsNode(Equipment equipment)
        {
            return equipment is Source || equipment is Sink || equipment is WellHead || ConversionHelper.IsBoundaryEquipment(equipment);
        }

        /// <summary>
        /// Places each equipment between a branch's ends on the flowpath of the flowline before it
        /// (at the end of its last pipe), or of the flowline after it (at the start of its first
        /// pipe).
        /// </summary>
        private static void AddBranchEquipment(OuterBranch branch, List<OlgaFlowpath> flowpaths)
        {
            for (var i = 1; i < branch.Nodes.Count - 1; i++)
            {
                var item = branch.Nodes[i];
                if (item is Flowline)
                {
                    continue;
                }

                var before = branch.Nodes.Take(i).OfType<Flowline>().LastOrDefault();
                var after = branch.Nodes.Skip(i + 1).OfType<Flowline>().FirstOrDefault();
                var flowline = before ?? after;
                var flowpath = flowline == null ? null : flowpaths.FirstOrDefault(x => x.OrderedIDList.Contains(flowline.Id));
                var pipes = flowpath?.Pipes.Where(x => x.FlowlineID == flowline.Id).ToList();
                if (pipes == null || pipes.Count == 0)
                {
                    continue;
                }

                var pipe = before != null ? pipes.Last() : pipes.First();
                var boundary = before != null ? int.Parse(pipe.NSegment.Values[0], CultureInfo.InvariantCulture) + 1 : 1;
                flowpath.AddEquipment(pipe, item, boundary);
            }
        }

        /// <summary>
        /// A source becomes a pressure node when only its pressure is given, else a mass flow
        /// node; a sink a pressure node; a junction an internal node; a separator a separator with
        /// its outlets; a well its flowpaths, closed ends and their connections.
        /// </summary>
        private static void GenerateNode(OlgaFlowComponent flowComponent, Model.StandardDomain.Model model, Equipment item)
        {
            var network = flowComponent.NetworkCollection.NetworkEquipment;
            switch (item)
            {
                case Source source when source.GetBoundaryCondition() == BoundarySpec.conditionPressure:
                    var pressure = new OlgaPressure();
                    pressure.GenerateFrom(source);
                    network.Add(pressure);
                    break;
                case Source source:
                    var massFlow = new OlgaMassFLow();
                    massFlow.GenerateFrom(source);
                    network.Add(massFlow);
                    break;
                case Sink sink:
                    var sinkPressure = new OlgaPressure();
                    sinkPressure.GenerateFrom(sink, model.Fluids);
                    network.Add(sinkPressure);
                    break;
                case Junction junction:
                    var node = new OlgaInternal();
                    node.GenerateFrom(junction);
                    if (network.All(x => x.Tag != node.Tag))
                    {
                        network.Add(node);
                    }

                    break;
                case TwoPhaseSeparator twoPhase:
                    var separator = new OlgaSeparator();
                    separator.GenerateFrom(flowComponent, twoPhase);
                    network.Add(separator);
                    break;
                case ThreePhaseSeparator threePhase:
                    var threePhaseSeparator = new OlgaSeparator();
                    threePhaseSeparator.GenerateFrom(flowComponent, threePhase);
                    network.Add(threePhaseSeparator);
                    break;
                case WellHead wellHead:
                    new Well().GenerateFrom(flowComponent, wellHead);
                    break;
            }
        }
    }
}
