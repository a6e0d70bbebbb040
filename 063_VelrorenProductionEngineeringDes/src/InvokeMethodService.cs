using Velroren.Production.Engineering.CommonInterfaces;
using System;
using System.Linq;
using System.Windows.Threading;

namespace Velroren.Production.Engineering.Desktop
{
    public class InvokeMethodService : IInvokeMethodService
    {
        #region Static Method

        public static void CaptureDispatcher()
        {
            Dispatcher = Dispatcher.CurrentDispatcher;
        }

        internal static void SetDispatcher(Dispatcher dispatcher)
        {
            Dispatcher = dispatcher;
        }

        #endregion


        #region Interface Methods

        /// <summary>
        /// Executes the specified delegate asynchronously on the thread the Dispatcher is associated with.
        /// </summary>
        /// <param name="method">A delegate to a method that takes parameters, and pushes it onto the Dispatcher event queue.</param>
        /// <param name="priority">The priority, relative to the other pending operations in the Dispatcher event queue, the specified method is invoked.</param>
        public void BeginInvoke(Action method, PipesimDispatcherPriority priority)
        {
            if (Dispatcher != null)
                Dispatcher.BeginInvoke(method, this[priority], null);
            else
                method();
        }

        /// <summary>
        /// Executes the specified delegate synchronously on the UIToolkit Application Thread.
        /// </summary>
        /// <param name="method">A delegate to a method that takes parameters, and pushes it onto the Dispatcher event queue.</param>
        /// <param name="priority">The priority, relative to the other pending operations in the Dispatcher event queue, the specified method is invoked.</param>
        public void Invoke(Action method, PipesimDispatcherPriority priority)
        {
            if (Dispatcher != null)
                Dispatcher.Invoke(method, this[priority]);
            else 
                method();
        }

        #endregion

        #region Fields

        static Dispatcher Dispatcher;

        /// <summary>
        /// Translates PipesimDispatcherPriority to DispatcherPriority.  This method does not have error
        /// checking parameters.  The priority is assumed to be one of the defined values of DispatcherPriority.
        /// </summary>
        /// <param name="priority">Priority from PipesimDispatcherPriority</param>
        /// <returns>DispatcherPriority</returns>
        private DispatcherPriority this[PipesimDispatcherPriority priority]
        {
            get
            {
                // converts from our enum to UIToolkit enum
                return (DispatcherPriority)priority;
            }
        }

        #endregion

    }
}
