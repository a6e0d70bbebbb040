using System;
using System.Linq;
using System.Threading;
using Velroren.Production.Engineering.Model.Infrastructure.CommandLine;
using Xunit;

namespace Velroren.Production.Engineering.Desktop.Tests
{
    /// <summary>Public static methods that the desktop's test runner finds in this assembly.</summary>
    public static class RunnerSamples
    {
        public static void RunnerSamplePasses()
        {
        }

        public static void RunnerSampleFails()
        {
            throw new InvalidOperationException("sample failure");
        }
    }

    [Collection("NuSystem")]
    public class TestRunnerTests
    {
        /// <summary>
        /// The -Test start (App: TestRunnerWindow, WPF) shows the runner's view model: the public
        /// static methods of the test container whose names match the -Test patterns, each run
        /// to Completed or Failed with its error.
        /// </summary>
        [Fact]
        public void The_test_runner_runs_the_matching_methods_of_the_test_container()
        {
            var commandLine = new CommandLineService(new[] { "-testcontainer", typeof(RunnerSamples).Assembly.GetName().Name, "-Test", "^runnersample" });
            var runner = new TestRunnerViewModel(commandLine);

            var tests = runner.Tests.OrderBy(test => test.Method).ToList();
            Assert.Equal(new[] { "RunnerSampleFails", "RunnerSamplePasses" }, tests.Select(test => test.Method));
            Assert.All(tests, test => Assert.Equal(TestStatus.Waiting, test.Status));

            runner.RunAll.Execute(null);

            Assert.True(SpinWait.SpinUntil(() => tests.All(test => test.Status >= TestStatus.Completed), 10000));
            Assert.Equal(TestStatus.Failed, tests[0].Status);
            Assert.Equal("sample failure", tests[0].Error.InnerException.Message);
            Assert.Equal(TestStatus.Completed, tests[1].Status);
            Assert.Null(tests[1].Error);

            // Run selected: only the tests handed in.
            var again = new TestRunnerViewModel(commandLine).Tests.OrderBy(test => test.Method).ToList();
            new TestRunnerViewModel(commandLine).RunSelected.Execute(new[] { again[1] });
            Assert.True(SpinWait.SpinUntil(() => again[1].Status == TestStatus.Completed, 10000));
            Assert.Equal(TestStatus.Waiting, again[0].Status);
        }
    }
}
