/*
 * Carries two results-manager filter settings, a current-context-only flag and a task type filter
 * string, and passes null to the base constructor. The values are written by GetObjectData and
 * read back by the protected constructor, both under the same two string keys, so they survive
 * binary serialization.
 */
using System;
using System.Runtime.Serialization;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;


namespace Velroren.Production.Engineering.Results.ResultsViewer
{
    [Serializable]
    public class ResultsManagerModelContext : ModelContext
    {
        /// <summary>
        /// Key names are shared by the writer and the reader; changing one breaks reading data that
        /// was saved earlier.
        /// </summary>
        private const string CURRENT_CONTEXT = "CURRENT_CONTEXT";
        private const string TASK_TYPE = "TASK_TYPE";
        public bool IsCurrentContextOnly;
        public string TaskTypeFilter;

        public ResultsManagerModelContext(bool isCurrentContextOnly, string taskTypeFilter)
            : base(null)
        {
            this.IsCurrentContextOnly = isCurrentContextOnly;
            this.TaskTypeFilter = taskTypeFilter;
        }

        // Serialization
        protected ResultsManagerModelContext(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Expects both keys to be present. SerializationInfo.GetValue throws when a key is
            // missing.
            IsCurrentContextOnly = (bool)info.GetValue(CURRENT_CONTEXT, typeof(bool));
            TaskTypeFilter = (string)info.GetValue(TASK_TYPE, typeof(string));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data is written first, matching the base(info, context) call that restores it.
            base.GetObjectData(info, context);

            info.AddValue(CURRENT_CONTEXT, IsCurrentContextOnly);
            info.AddValue(TASK_TYPE, TaskTypeFilter);
        }
    }
}
