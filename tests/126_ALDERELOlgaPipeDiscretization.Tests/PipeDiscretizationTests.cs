using System.Collections.Generic;
using System.Linq;
using ALDEREL.Olga.PipeDiscretization;
using Xunit;

namespace ALDEREL.Olga.PipeDiscretization.Tests
{
    public class PipeDiscretizationTests
    {
        static List<PipeDef> Pipes(params double[] lengths)
        {
            return lengths.Select(l => new PipeDef(l, 1, 1000.0)).ToList();
        }

        [Fact]
        public void Discretize_KeepsEachPipeLengthAndTheLimits()
        {
            var pipes = Pipes(100.0, 10.0, 400.0);
            PipeDiscretization.Discretize(pipes, 2, 50.0, 500);

            Assert.Equal(3, pipes.Count);
            double[] lengths = { 100.0, 10.0, 400.0 };
            for (int i = 0; i < pipes.Count; i++)
            {
                Assert.Equal(lengths[i], pipes[i].SectionLengths.Sum(), 6);
                Assert.True(pipes[i].Count >= 2);
                Assert.All(pipes[i].SectionLengths, s => Assert.True(s > 0.0 && s <= 1.1 * 50.0));
            }
            // Neighbouring cells across each joint differ by at most about a factor of two.
            var cells = pipes.SelectMany(p => p.SectionLengths).ToList();
            for (int i = 1; i < cells.Count; i++)
                Assert.True(cells[i] / cells[i - 1] < 2.2 && cells[i - 1] / cells[i] < 2.2);
        }

        [Fact]
        public void Discretize_EvenPipesStayEven()
        {
            var pipes = Pipes(30.0, 30.0);
            PipeDiscretization.Discretize(pipes, 3, 100.0, 100);

            Assert.All(pipes, p => Assert.Equal(3, p.Count));
            Assert.All(pipes.SelectMany(p => p.SectionLengths), s => Assert.Equal(10.0, s, 9));
        }

        [Fact]
        public void Discretize_EmptyListIsLeftAlone()
        {
            var pipes = new List<PipeDef>();
            PipeDiscretization.Discretize(pipes, 2, 10.0, 100);
            Assert.Empty(pipes);
        }

        [Fact]
        public void Discretize_MaxCountStopsTheRemesh()
        {
            // With room for few cells, the remesh of the joint between a short and a long pipe stops
            // early, and leaves no zero-length cell behind.
            var few = Pipes(1.0, 1000.0);
            PipeDiscretization.Discretize(few, 1, 10000.0, 2);
            var many = Pipes(1.0, 1000.0);
            PipeDiscretization.Discretize(many, 1, 10000.0, 1000);

            Assert.True(few[1].Count <= 2);
            Assert.All(few.SelectMany(p => p.SectionLengths), s => Assert.True(s > 0.0));
            Assert.True(many[1].Count > 5);
            Assert.Equal(1000.0, few[1].SectionLengths.Sum(), 6);
            Assert.Equal(1000.0, many[1].SectionLengths.Sum(), 6);
        }

        [Fact]
        public void Discretize_SplitsCellsLongerThanTheMaximum()
        {
            // A single pipe is cut evenly into cells of at most the maximum: 25 long with cells of at
            // most 10 -> 3 cells; 205 with at most 100 -> 3 cells, not 2 of 102.5.
            var pipes = new List<PipeDef> { new PipeDef(25.0, 1, 100.0) };
            PipeDiscretization.Discretize(pipes, 1, 10.0, 100);
            Assert.Equal(25.0, pipes[0].SectionLengths.Sum(), 9);
            Assert.All(pipes[0].SectionLengths, s => Assert.True(s <= 10.0));
            var single = Pipes(205.0);
            PipeDiscretization.Discretize(single, 2, 100.0, 1000);
            Assert.All(single[0].SectionLengths, s => Assert.True(s <= 100.0));
        }
    }
}
