using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Event argments for ResultsChanged event. 
	/// </summary>
	public class ResultsChangedEventArgs : System.EventArgs
	{
        IEnumerable<Result> _resultsCreated;
        IEnumerable<DataItem> _itemsCreated;
        IEnumerable<Result> _resultsExtended;
        IEnumerable<DataItem> _itemsAdded;
        IEnumerable<TaskExecution> _tasksCleared;

        /// <summary>
        /// Results that were created as a result of a study or design solve.
        /// </summary>
        public IEnumerable<Result> ResultsCreated
        {
            get { return _resultsCreated; }
            private set { _resultsCreated = value; }
        }

        /// <summary>
        /// DataItems that were created.
        /// </summary>
        public IEnumerable<DataItem> ResultItemsCreated
        {
            get { return _itemsCreated; }
            private set { _itemsCreated = value; }
        }

        /// <summary>
        /// Results that were continued from. 
        /// </summary>
        public IEnumerable<Result> ResultsExtended
        {
            get { return _resultsExtended; }
            private set { _resultsExtended = value; }
        }

        /// <summary>
        /// DataItems that were added to the extended results.
        /// </summary>
        public IEnumerable<DataItem> ResultItemsAdded
        {
            get { return _itemsAdded; }
            private set { _itemsAdded = value; }
        }

        /// <summary>
        /// Tasks that should be cleared.
        /// </summary>
        public IEnumerable<TaskExecution> TasksCleared
        {
            get { return _tasksCleared; }
            private set { _tasksCleared = value; }
        }

        /// <summary>
        /// <see cref="ResultsChangedEventArgs"/>
        /// </summary>
        /// <param name="resultsCreated"><see cref="ResultsChangedEventArgs.ResultsCreated"/></param>
        /// <param name="itemsCreated"><see cref="ResultsChangedEventArgs.ResultItemsCreated"/></param>
        /// <param name="resultsExtended"><see cref="ResultsChangedEventArgs.ResultsExtended"/></param>
        /// <param name="itemsAdded"><see cref="ResultsChangedEventArgs.ResultItemsAdded"/></param>
         /// <param name="tasksCleared"><see cref="ResultsChangedEventArgs.TasksCleared"/></param>
        public ResultsChangedEventArgs(IEnumerable<Result> resultsCreated, IEnumerable<DataItem> itemsCreated, IEnumerable<Result> resultsExtended, IEnumerable<DataItem> itemsAdded, IEnumerable<TaskExecution> tasksCleared)
		{
			this.ResultsCreated = resultsCreated;
            this.ResultItemsCreated = itemsCreated;
            this.ResultsExtended = resultsExtended;
            this.ResultItemsAdded = itemsAdded;
            this.TasksCleared = tasksCleared;
		}
	}
}
