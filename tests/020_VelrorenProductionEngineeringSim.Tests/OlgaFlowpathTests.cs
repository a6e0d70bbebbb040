using System;
using System.Globalization;
using System.Linq;
using Velroren.Production.Engineering.DatabaseManager;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Workspace;
using Velroren.Production.Engineering.Model.StandardDomain.Initialization;
using Xunit;

namespace Velroren.Production.Engineering.Simulation.Olga.Tests
{
    /// <summary>
    /// The model's system with the unit services (075's modules), which the converters read the
    /// units of the case through.
    /// </summary>
    public sealed class UnitServices : IDisposable
    {
        public UnitServices()
        {
            Assert.Empty(NuSystem.SetupBase(new ZeelandSystemFactory(), new PipesimSystemFactory(), out INuWorkspaceManager workspaceManager));
            DatabaseSelector.StartDatabaseService();
            ModelApiZeelandModule.Instance.Initialize();
            ModelApiZeelandModule.Instance.Integrate();
        }

        public void Dispose()
        {
            ModelApiZeelandModule.Instance.Disintegrate();
            ModelApiZeelandModule.Instance.Dispose();
            NuSystem.Teardown();
        }
    }

    [Collection("NuSystem")]
    public class OlgaFlowpathTests : IClassFixture<UnitServices>
    {
        [Fact]
        public void DiscretizeSplitsEachPipeIntoSectionsThatSumToItsLength()
        {
            UnitManager.Instance.UnitSystem = "Canonical";
            var flowpath = new OlgaFlowpath();
            foreach (var length in new[] { "1000", "250.5", "40" })
            {
                var pipe = new OlgaPipe();
                pipe.Length.Values.Add(length);
                pipe.NSegment.Values.Add("1");
                flowpath.Pipes.Add(pipe);
            }

            flowpath.Discretize();

            foreach (var pipe in flowpath.Pipes)
            {
                var sections = pipe.LSegment.Values.Select(x => double.Parse(x, CultureInfo.InvariantCulture)).ToList();
                Assert.Equal(double.Parse(pipe.Length.Values[0], CultureInfo.InvariantCulture), sections.Sum(), 6);
                Assert.Equal(sections.Count.ToString(CultureInfo.InvariantCulture), pipe.NSegment.Values.Single());
                // At least two sections a pipe, none much longer than 100 m (126 lets a section pass its
                // length limit by up to a tenth to keep neighbouring sections alike).
                Assert.True(sections.Count >= 2);
                Assert.All(sections, x => Assert.InRange(x, 0.0, 110.0));
                Assert.Equal("m", pipe.LSegment.Unit);
            }

            Assert.True(flowpath.Pipes[0].LSegment.Values.Count >= 10);
        }
    }
}
