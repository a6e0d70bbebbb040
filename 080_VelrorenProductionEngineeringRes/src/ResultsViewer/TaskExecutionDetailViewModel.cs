/*
 * A detail view model for one TaskExecution. It asks the result view provider registered for the
 * execution's Type for child view models, registers them as ResultContent and moves their default
 * view to the first entry. It also subscribes to changes of the execution and raises DisplayName
 * on the dispatcher thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Data;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Results.ResultsViewer
{
   internal class TaskExecutionDetailViewModel : DomainObjectViewModel<TaskExecution>
   {
      public TaskExecutionDetailViewModel(TaskExecution taskExecution) : base(taskExecution)
      {
         // For a null execution no content is built and no subscription is made, so ResultContent
         // stays null.
         if(taskExecution != null)
         {
            var resultViewProviderService = ServiceDirectory.GetService<IResultViewProviderService>();
            var provider = resultViewProviderService.GetProvider(taskExecution.Type);
            // The second argument is passed as null; a null result leaves ResultContent unset.
            var models = provider.GetResultViewModels(taskExecution, null);
            if(models != null)
            {
               ResultContent = RegisterContentCollection(models);
               CollectionViewSource.GetDefaultView(ResultContent).MoveCurrentToFirst();
            }

            RegisterSubscription(new DomainObjectChangedSubscription(taskExecution, TaskExecution_Changed));
         }
      }

      /// <summary>
      /// Combines the Results label, study name, task name and execution type into the format
      /// string.
      /// </summary>
      public override string Title
      {
         get
         {
            return string.Format(CoreStrings.TaskExecution_Title,
               CoreStrings.Results,
               DataSource.Study.Name,
               DataSource.TaskName,
               TaskExecutionHelper.GetTaskExecutionType(DataSource));
         }
      }

      public string ResultsName
      {
         get
         {
            // Falls back to the generic Results label when there is no data source.
            return DataSource == null ? CoreStrings.Results : DataSource.Type;
         }
      }

      public IEnumerable<ViewModel> ResultContent { get; private set; }

      /// <summary>
      /// Whatever changed on the execution, only DisplayName is raised, after marshalling to the
      /// dispatcher when called from another thread.
      /// </summary>
      private void TaskExecution_Changed(object sender, DomainObjectChangeEventArgs e)
      {
         if(!CurrentDispatcher.CheckAccess())
         {
            CurrentDispatcher.BeginInvoke(new Action<object, DomainObjectChangeEventArgs>(TaskExecution_Changed), sender, e);
            return;
         }
         OnPropertyChanged("DisplayName");
      }
   }
}
