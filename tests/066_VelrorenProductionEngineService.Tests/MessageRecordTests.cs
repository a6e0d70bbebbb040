using System.Collections.Generic;
using System.Linq;
using Velroren.Production.EngineService.Fluid;
using Velroren.Production.EngineService.Simulation;
using Xunit;
using static Velroren.Production.EngineService.Tests.AvroRecords;

namespace Velroren.Production.EngineService.Tests
{
    public class MessageRecordTests
    {
        [Fact]
        public void SimulationResponse_CarriesAPTProfileResult()
        {
            var stream = New<FluidStream>();
            stream.rate = new Flowrate { type = FlowrateType.Gas, flowrate = 12.5 };
            stream.pressure = 101.3;
            var atChoke = New<StreamResultsAtEquipmentResponse>();
            atChoke.equipment_label = "Choke";
            atChoke.streams.Add(stream);
            var equipment = New<EquipmentResults>();
            equipment.results.Add(new Result { variable_type_id = 1, value = 3 });
            equipment.results.Add(new Result { variable_type_id = 2, value = "open" });
            equipment.results.Add(new Result { variable_type_id = 3, value = new List<double> { 1, 2 } });
            var profile = New<PTProfileResponseMessage>();
            profile.value = 42;
            profile.stream_results.Add(atChoke);
            profile.equipment_results.Add(equipment);
            var response = New<SimulationResponseMessage>();
            response.success = true;
            response.pt_profile_response_message = profile;

            var read = RoundTrip(response);

            Assert.Equal(SimulationType.PTProfile, read.type);
            Assert.Null(read.gas_lift_response_message);
            var readProfile = read.pt_profile_response_message;
            Assert.Equal(42, readProfile.value);
            var readStream = readProfile.stream_results.Single().streams.Single();
            Assert.Equal(FlowrateType.Gas, readStream.rate.type);
            Assert.Equal(12.5, readStream.rate.flowrate);
            Assert.Equal(101.3, readStream.pressure);
            var values = readProfile.equipment_results.Single().results.Select(r => r.value).ToList();
            Assert.Equal(3, values[0]);
            Assert.Equal("open", values[1]);
            Assert.Equal(new[] { 1.0, 2.0 }, (IEnumerable<double>)values[2]);
        }

        [Fact]
        public void SimulationResponse_CarriesAModelQueryWithFluidsAndNodes()
        {
            var fluid = New<ModelFluid>();
            fluid.name = "Gas condensate";
            fluid.compositional = New<ModelCompositionalData>();
            fluid.compositional.components.Add(new ModelFluidComponent
            {
                name = "C7+", mole_fraction = 0.1, molecular_weight = 180, type = FluidComponentType.PetroleumFraction
            });
            var sink = New<ModelNode>();
            sink.name = "Sink";
            sink.node_type = NodeType.Sink;
            sink.node_data = new SinkNode { connected_branch_id = 4, pressure = 20 };
            var query = New<ModelQueryResponseMessage>();
            query.fluids.Add(fluid);
            query.nodes.Add(sink);
            var response = New<SimulationResponseMessage>();
            response.type = SimulationType.ModelQuery;
            response.model_query_response_message = query;

            var read = RoundTrip(response).model_query_response_message;

            var component = read.fluids.Single().compositional.components.Single();
            Assert.Equal(FluidComponentType.PetroleumFraction, component.type);
            Assert.Equal(180, component.molecular_weight);
            Assert.Null(read.fluids.Single().black_oil);
            var node = read.nodes.Single();
            Assert.Equal(NodeType.Sink, node.node_type);
            Assert.Equal(20, ((SinkNode)node.node_data).pressure);
        }

        [Fact]
        public void SimulationRequest_CarriesOneCalculationRequest()
        {
            var design = New<GasLiftDesignRequestMessage>();
            var request = New<SimulationRequestMessage>();
            request.type = SimulationType.GasLift;
            request.options.Add("verbose");
            request.gas_lift_request_message = design;

            var read = RoundTrip(request);

            Assert.Equal(SimulationType.GasLift, read.type);
            Assert.Equal("verbose", read.options.Single());
            Assert.NotNull(read.gas_lift_request_message);
            Assert.Null(read.pt_profile_request_message);
            Assert.Null(read.network_request_message);
        }

        [Fact]
        public void WellOptimizerResponse_CarriesTheOptimalControlsAndCurves()
        {
            var curve = New<TransformedCurveResult>();
            curve.well_uid = 7;
            curve.points.Add(new TransformedCurvePoint { x_value = 1.5, y1_value = 120, y2_value = 3 });
            var response = New<WellOptimizerResponseMessage>();
            response.status = WellOptimizerStatus.Success;
            response.control_variable_optimal = new[] { new ControlVariable { uid = 7, control_type = ControlType.Status, value = 0.8 } };
            response.operating_curves.Add(curve);

            var read = RoundTrip(response);

            Assert.Equal(WellOptimizerStatus.Success, read.status);
            ControlVariable control = Assert.Single(read.control_variable_optimal);
            Assert.Equal(ControlType.Status, control.control_type);
            Assert.Equal(0.8, control.value);
            Assert.Equal(120, Assert.Single(Assert.Single(read.operating_curves).points).y1_value);
            Assert.Null(read.initial_results);
            Assert.NotNull(read.optimized_results.directory);
        }
    }
}
