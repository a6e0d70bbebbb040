/*
 * Wraps one reflected test method so a data-bound view can show it and run it, exposing the
 * declaring class name, the method name, the run status and any captured exception. Executing
 * RunCommand invokes the method synchronously inside RunExecute, moving Status from Waiting to
 * Running and then to Completed or Failed. PropertyChanged for Status is raised before and after
 * the call.
 */
namespace Velroren.Production.Engineering.Desktop
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Input;

    using Velroren.Production.Engineering.Common;

    [ExcludeFromCodeCoverage]
    public class TestViewModel : INotifyPropertyChanged
    {
        #region Fields
        /// <summary>
        /// Source of the Class and Method names and the method RunExecute invokes; a null here
        /// makes those getters throw.
        /// </summary>
        private readonly MethodInfo testMethod;
        private TestStatus status;

        private Exception error;
        private bool isSelected;
        private ICommand runCommand;

        #endregion

        #region Properties and Indexers
        public string Class
        {
            get { return this.testMethod.DeclaringType.Name; }
        }

        public string Method
        {
            get { return this.testMethod.Name; }
        }

        public TestStatus Status
        {
            get { return this.status; }
            private set { this.status = value; }
        }

        public Exception Error
        {
            get { return this.error; }
            private set { this.error = value; }
        }

        public bool IsSelected
        {
            get { return this.isSelected; }
            set { this.isSelected = value; }
        }

        public ICommand RunCommand
        {
            get { return this.runCommand; }
            private set { this.runCommand = value; }
        }

        #endregion

        #region Constructors and Destructors 
        public TestViewModel(MethodInfo testMethod)
        {
            this.testMethod = testMethod;
            this.Status = TestStatus.Waiting;
            this.RunCommand = new RelayCommand(this.RunExecute);
        }

        #endregion

        #region Methods and Event Handlers
        private void RunExecute(object parameter)
        {
            this.Status = TestStatus.Running;
            // Raised before the call so listeners can see Running while the method executes.
            this.NotifyPropertyChanged("Status");

            try
            {
                // A null target and a null argument array only suit a static parameterless method;
                // any other shape throws here and is recorded as Failed. An exception thrown by
                // the test itself arrives wrapped in TargetInvocationException, so Error holds
                // that wrapper with the real failure as its InnerException.
                this.testMethod.Invoke(null, null);
                this.Status = TestStatus.Completed;
            }
            catch (Exception ex)
            {
                this.Error = ex;
                this.Status = TestStatus.Failed;
            }
            finally
            {
                // Placed in finally so listeners learn the end state on both the success path and
                // the failure path.
                this.NotifyPropertyChanged("Status");
            }
        }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            // Copied to a local so a handler removed between the null check and the call cannot
            // cause a null invocation.
            PropertyChangedEventHandler handler = this.PropertyChanged;

            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
