/*
 * Holds the inputs and progress state of one batch print run: the nodes and entities to print, the
 * status sink, the job name, the task counters and a cancel flag. RunBatchPrint passes these,
 * together with the view model itself, to the PrintController singleton. It then always calls
 * CloseWindowAction, so that action has to be set first. Every property setter raises a change
 * notification on each assignment, even when the value is unchanged.
 */
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Ofm.PrintManager.Controllers;
using System.Collections.Generic;
using System;

namespace Velroren.Production.Ofm.PrintManager.ViewModels
{

    /// <summary>
    /// View model for BatchPrint
    /// </summary>
    public class BatchPrintViewModel : ViewModelBase
    {
        #region private members

        private int _printTasks;
        private string _printJobName;
        private int _printTask;
        private string _statusMessage;
        private bool _isCancelled;

        #endregion

        #region public members

        /// <summary>
        /// These public fields raise no notifications. They are read only when RunBatchPrint
        /// starts, so they have to be filled before that call.
        /// </summary>
        public List<AnalysisNode> AnalysisNodes;
        public IEnumerable<Entity> Entities;

        /// <summary>
        /// The status view model is passed on to the controller unchanged.
        /// </summary>
        public PrintStatusViewModel PrintStatusSink;

        public Action CloseWindowAction { get; set; }

        /// <summary>
        /// Runs the batch print and closes the window
        /// </summary>
        internal void RunBatchPrint()
        {
            // The finally block closes the window even when printing throws. The exception still
            // propagates after the window closes.
            try
            {
                // start printing
                PrintController.Instance.RunBatchPrint(AnalysisNodes, Entities, PrintTasks, PrintJobName, PrintStatusSink, this);
            }
            finally
            {
                // close the window
                CloseWindowAction();
            }
        }


        public int PrintTasks
        {
            get { return this._printTasks; }
            set
            {
                this._printTasks = value;
                this.OnPropertyChanged("PrintTasks");
            }
        }
        public string PrintJobName
        {
            get { return this._printJobName; }
            set
            {
                this._printJobName = value;
                this.OnPropertyChanged("PrintJobName");
            }
        }

        public int PrintTask
        {
            get { return this._printTask; }
            set
            {
                this._printTask = value;
                this.OnPropertyChanged("PrintTask");
            }
        }

        public string StatusMessage
        {
            get { return this._statusMessage; }
            set
            {
                this._statusMessage = value;
                OnPropertyChanged("StatusMessage");
            }
        }

        public bool IsCancelled
        {
            get { return this._isCancelled; }
            set
            {
                this._isCancelled = value;
                OnPropertyChanged("IsCancelled");
            }
        }
        
        #endregion
    }

}
