/*
 * Backs a test runner window: it loads the assembly named on the command line, treats every public
 * static method whose name the command line filter accepts as a test, and wraps each in a
 * TestViewModel. The two commands run either all tests or the selected ones, one after another, on
 * a single long-running background task. A new run starts only when no earlier run is still in
 * progress.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.CommandLine;

namespace Velroren.Production.Engineering.Desktop
{
	#region class TestRunnerViewModel
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	internal class TestRunnerViewModel
    {
        #region constructors
        internal TestRunnerViewModel(CommandLineService args)
        {
            var assembly = Assembly.Load(args.TestContainer);
            // Methods are gathered across all types in the assembly, and the filter sees only the
            // method name, so same-named methods in different types are both included.
            var testServices = assembly.GetTypes().SelectMany(x => x.GetMethods(BindingFlags.Static | BindingFlags.Public)).Where(x => args.MatchTest(x.Name));
            this.tests = testServices.Select(x => new TestViewModel(x)).ToArray();

            this.RunAll = new RelayCommand(this.RunAllExecute);
            this.RunSelected = new RelayCommand(this.RunSelectedExecute);
        }
        #endregion


        #region public properties
        public ICommand RunAll { get; private set; }
        public ICommand RunSelected { get; private set; }
        public IEnumerable<TestViewModel> Tests{get{return this.tests;}}
        public IList SelectedTests { get; set; }
        #endregion

        #region private methods
        #region void RunAllExecute(object parameter)
        private void RunAllExecute(object parameter)
        {
            // A command issued while a run is active is ignored rather than queued.
            if (this.task == null || this.task.IsCompleted)
            {
                this.task = Task.Factory.StartNew(this.TaskAction, TaskCreationOptions.LongRunning);
            }
        }
        #endregion
        #region void RunSelectedExecute(object parameter)
        private void RunSelectedExecute(object parameter)
        {
            if (this.task == null || this.task.IsCompleted)
            {
                // The command parameter must be an enumerable; anything in it that is not a
                // TestViewModel is skipped.
                this.task = Task.Factory.StartNew(() => this.TaskAction(((IEnumerable) parameter).OfType<TestViewModel>()), TaskCreationOptions.LongRunning);
            }
        }
        #endregion
        #region void TaskAction(IEnumerable<TestViewModel> testsToRuns)
        private void TaskAction(IEnumerable<TestViewModel> testsToRuns)
        {
            foreach (var test in testsToRuns)
            {
                // Tests run sequentially on the background task, each through its own RunCommand.
                test.RunCommand.Execute(null);
            }
        }
        #endregion

        #region void TaskAction()
        private void TaskAction()
        {
            this.TaskAction(this.Tests);
        }
        #endregion
        #endregion

        #region fields
        private readonly TestViewModel[] tests;
        private Task task;
        #endregion
    }
    #endregion
}
