namespace Velroren.Production.Engineering.Shell.Services
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Linq;

    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Events;
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;

    /// <summary>
    /// Implementation of the <see cref="IStudyService"/> interface.
    /// </summary>
    public class StudyService : IStudyService, IDisposable
    {
        /// <summary>
        /// The state service.
        /// </summary>
        private readonly IStateService stateService;

        /// <summary>
        /// The subscription for workspace changes.
        /// </summary>
        private readonly StateChangedSubscription<ActionEventArgs<string, object, object>> stateSubscription;

        /// <summary>
        /// The current workspace root.
        /// </summary>
        private WorkspaceDataRoot workspaceRoot;

        /// <summary>
        /// The list of available studies.
        /// </summary>
        private ObservableCollection<object> studies;

        /// <summary>
        /// The study deleted event.
        /// </summary>
        private EventHandler<EventArgs<IList<string>>> studyDeleted;

        /// <summary>
        /// The open study has changed event.
        /// </summary>
        private EventHandler<EventArgs> currentStudyChanged;

        /// <summary>
        /// The studies list has changed event.
        /// </summary>
        private EventHandler<EventArgs> studiesChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="StudyService"/> class.
        /// </summary>
        public StudyService() : this(ServiceDirectory.GetService<IStateService>())
        {
        }

        /// <summary>
        /// the sync lock
        /// </summary>
        private readonly object syncLock = new object();

        /// <summary>
        /// Initializes a new instance of the <see cref="StudyService"/> class.
        /// </summary>
        /// <param name="stateService">
        /// The state service.
        /// </param>
        public StudyService(IStateService stateService)
        {
            if (stateService == null)
            {
                throw new ArgumentNullException("stateService"); 
            }

            this.stateService = stateService;
            this.stateSubscription = new StateChangedSubscription<ActionEventArgs<string, object, object>>(this.stateService, e =>
                {
                    if (e.Key == ProductionWorkspace.CurrentWorkspaceStateKey)
                    {
                        this.SetWorkspace(e.Source as IProductionWorkspace);
                    }
                    else if (e.Key == ProductionWorkspace.DeleteCurrentWorkspaceStateKey)
                    {
                        this.SetWorkspace(null);
                    }
                });

            this.studies = new ObservableCollection<object>();
            this.SetWorkspace(ProductionWorkspace.CurrentWorkspace);
        }

        /// <summary>
        /// Event that is raised when a study is deleted.
        /// Contains a list with the ids of the tasks associated to that study.
        /// </summary>
        public event EventHandler<EventArgs<IList<string>>> StudyDeleted
        {
            add
            {
                var handler = this.studyDeleted;
                EventHandler<EventArgs<IList<string>>> assumed;
                do
                {
                    assumed = handler;
                    EventHandler<EventArgs<IList<string>>> combined = (EventHandler<EventArgs<IList<string>>>)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.studyDeleted, combined, assumed);
                }
                while ((object)handler != (object)assumed);
            }

            remove
            {
                var handler = this.studyDeleted;
                EventHandler<EventArgs<IList<string>>> assumed;
                do
                {
                    assumed = handler;
                    EventHandler<EventArgs<IList<string>>> remaining = (EventHandler<EventArgs<IList<string>>>)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.studyDeleted, remaining, assumed);
                }
                while ((object)handler != (object)assumed);
            }
        }

        /// <summary>
        /// Event that occurs when the CurrentStudy has changed.
        /// </summary>
        public event EventHandler<EventArgs> CurrentStudyChanged
        {
            add
            {
                var handler = this.currentStudyChanged;
                EventHandler<EventArgs> assumed;
                do
                {
                    assumed = handler;
                    EventHandler<EventArgs> combined = (EventHandler<EventArgs>)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.currentStudyChanged, combined, assumed);
                }
                while ((object)handler != (object)assumed);
            }

            remove
            {
                var handler = this.currentStudyChanged;
                EventHandler<EventArgs> assumed;
                do
                {
                    assumed = handler;
                    EventHandler<EventArgs> remaining = (EventHandler<EventArgs>)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.currentStudyChanged, remaining, assumed);
                }
                while ((object)handler != (object)assumed);
            }
        }

        /// <summary>
        /// Event that is raised when the list of studies changes.
        /// </summary>
        public event EventHandler<EventArgs> StudiesChanged
        {
            add
            {
                var handler = this.studiesChanged;
                EventHandler<EventArgs> assumed;
                do
                {
                    assumed = handler;
                    EventHandler<EventArgs> combined = (EventHandler<EventArgs>)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.studiesChanged, combined, assumed);
                }
                while ((object)handler != (object)assumed);
            }

            remove
            {
                var handler = this.studiesChanged;
                EventHandler<EventArgs> assumed;
                do
                {
                    assumed = handler;
                    EventHandler<EventArgs> remaining = (EventHandler<EventArgs>)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.studiesChanged, remaining, assumed);
                }
                while ((object)handler != (object)assumed);
            }
        }

        /// <summary>
        /// Gets the current instance of a study.
        /// </summary>
        public Study CurrentStudy
        {
            get
            {
                if (this.workspaceRoot != null && this.workspaceRoot.OpenStudy != null)
                {
                    return this.workspaceRoot.OpenStudy;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the studies.
        /// </summary>
        public IEnumerable<object> Studies
        {
            get
            {
                lock (this.syncLock)
                {
                    return this.studies.ToList();
                }
            }
        }

        /// <summary>
        /// Creates a new Study and opens it.  The creation is done in the scope of a transaction.
        /// </summary>
        /// <returns> The new Study. </returns>
        public Study CreateStudy()
        {
            // based on the available studies, obtain an unique name for the new one
            var itemList = this.Studies.OfType<Study>().Select(x => x.Name).ToList();
            if (itemList.Contains(CoreStrings.Study) == false)
            {
                itemList.Add(CoreStrings.Study);
            }

            var name = DataHelper.GetUniqueName(CoreStrings.Study, itemList, false);

            Study retVal = null;

            if (this.workspaceRoot != null)
            {
                // create a new instance of the studie
                using (INuTransaction transaction = NuDataManager.NewTransaction())
                {
                    retVal = FacadeAccessor.Create<Study>(this.workspaceRoot.DataSource);
                    retVal.Name = name;
                    retVal.Workspace = this.workspaceRoot;
                    transaction.Commit();
                }

                if (this.Studies.Contains(retVal) == false)
                {
                    lock (this.syncLock)
                    {
                        this.studies.Add(retVal);
                    }

                    this.OnStudiesChanged();
                    this.OpenStudy(retVal);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Subscribes to changes in the studies list.
        /// </summary>
        /// <param name="eventHandler">The event handler.</param>
        /// <returns>The subscription.</returns>
        public CollectionChangedSubscription Subscribe(NotifyCollectionChangedEventHandler eventHandler)
        {
            return new CollectionChangedSubscription(this.studies, eventHandler, false);
        }

        /// <summary>
        /// opens a study - it doesn't save on the database, it only records which is the current study opened per workspace
        /// </summary>
        /// <param name="study">the Study to open</param>
        /// <exception cref="Exception">if the study is not part of the current workspace</exception>
        public void OpenStudy(Study study)
        {
            this.ValidateStudyWorkspace(this.workspaceRoot, study);

            // if previously we had opened any study, close it
            if (DataHelper.IsNullObject(this.workspaceRoot) == false && DataHelper.IsNullObject(this.workspaceRoot.OpenStudy) == false)
            {
                // if we are trying to open the same study we already had opened...
                if (this.workspaceRoot.OpenStudy == study)
                {
                    return; // ...nothing to do
                }

                this.CloseStudy(this.workspaceRoot.OpenStudy);
            }

            // change the current open study ref
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                transaction.Lock(this.workspaceRoot);
                this.workspaceRoot.OpenStudy = study;
                transaction.Commit();
            }

            if (this.currentStudyChanged != null)
            {
                this.currentStudyChanged(this, EventArgs.Empty);
            }

            this.stateService.SynchronousProgress.Message =
                string.Format(CoreStrings.Study_Opened, study.Name);
        }

        /// <summary>
        /// deletes an already open study - if this is the current open workspace, it closes the study
        /// </summary>
        /// <param name="study">the Study to delete</param>
        /// <exception cref="Exception">if the study is not part of the current workspace</exception>
        public void DeleteStudy(Study study)
        {
            this.ValidateStudyWorkspace(this.workspaceRoot, study);

            if (this.studyDeleted != null)
            {
                var tasksId = study.TaskExecutions.Select(i => i.ConfigurationReference).ToList();
                this.studyDeleted(this, new EventArgs<IList<string>>(tasksId));
            }

            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                transaction.Lock(this.workspaceRoot);
                transaction.Lock(study);

                bool deletingOpenStudy = false;
                if (this.workspaceRoot.OpenStudy == study)
                {
                    this.CloseStudy(study);
                    deletingOpenStudy = true;
                }

                var model = FacadeAccessor.GetAll<Model>(study.DataSource).FirstOrDefault();
                
                ModelItemHandler.ClearStudyAssociations(study, model);

                // ok, now we can physically delete the study
                FacadeAccessor.Delete(study);

                if (this.workspaceRoot.Studies.Count > 0 && deletingOpenStudy)
                {
                    // let's set the first study in the studies list as the active one
                    this.OpenStudy(this.workspaceRoot.Studies[0]);
                }

                transaction.Commit();
            }

            // remove the study from the studies list
            lock (this.syncLock)
            {
                if (this.studies.Contains(study))
                {
                    this.studies.Remove(study);
                }
            }

            // finally, notify that the studies list has changed
            this.OnStudiesChanged();
        }

        /// <summary>
        /// Gets the current open <see cref="Study"/> from the current OUW.
        /// If no Study is open, creates a new and opens it. 
        /// </summary>
        /// <returns>The return value.</returns>
        public Study GetOrCreateOpenStudy()
        {
            Study openStudy = null;

            if (this.workspaceRoot != null)
            {
                openStudy = this.CurrentStudy;

                // either if has never opened a Study, or if we have no Studies at all, or if no Study is currently open, create a new one
                if (openStudy == null || this.workspaceRoot.Studies.Count < 1 || this.workspaceRoot.OpenStudy.Equals(this.workspaceRoot.OpenStudy.NullObject))
                {
                    using (INuTransaction transaction = NuDataManager.NewTransaction())
                    {
                        transaction.Lock(this.workspaceRoot);
                        openStudy = this.CreateStudy();
                        openStudy.Workspace = this.workspaceRoot;
                        this.workspaceRoot.OpenStudy = openStudy;
                        transaction.Commit();
                    }
                }
                else if (DataHelper.IsNullObject(this.workspaceRoot.OpenStudy))
                {
                    openStudy = this.workspaceRoot.Studies[0];

                    using (INuTransaction transaction = NuDataManager.NewTransaction())
                    {
                        transaction.Lock(this.workspaceRoot);
                        this.workspaceRoot.OpenStudy = openStudy;
                        transaction.Commit();
                    }
                }
            }

            return openStudy;
        }

        /// <summary>
        /// Refreshes the Studies list.
        /// </summary>
        public void RefreshStudies()
        {
            if (this.workspaceRoot == null)
            {
                return;
            }

            lock (this.syncLock)
            {
                foreach (var item in this.workspaceRoot.Studies)
                {
                    if (!this.studies.Contains(item))
                    {
                        this.studies.Add(item);
                    }
                }

                var removedItems = this.studies.OfType<Study>().Where(n => !this.workspaceRoot.Studies.Contains(n)).ToList();

                foreach (var item in removedItems)
                {
                    this.studies.Remove(item);
                }
            }

            this.OnStudiesChanged();
            if (this.currentStudyChanged != null)
            {
                this.currentStudyChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Releases the workspace state subscription.
        /// </summary>
        public void Dispose()
        {
            this.stateSubscription.Dispose();
        }

        /// <summary>
        /// Closes the given study.
        /// </summary>
        /// <param name="study">The study.</param>
        private void CloseStudy(Study study)
        {
            this.ValidateStudyWorkspace(this.workspaceRoot, study);

            if (this.workspaceRoot != null && this.workspaceRoot.OpenStudy != null &&
                this.workspaceRoot.OpenStudy != this.workspaceRoot.OpenStudy.NullObject)
            {
                using (INuTransaction transaction = NuDataManager.NewTransaction())
                {
                    transaction.Lock(this.workspaceRoot);
                    this.workspaceRoot.OpenStudy = this.workspaceRoot.OpenStudy.NullObject;
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Changes the active workspace in the studies service.
        /// </summary>
        /// <param name="workspace">The workspace.  Null is acceptable.</param>
        private void SetWorkspace(IProductionWorkspace workspace)
        {
            this.workspaceRoot = workspace == null ? null : workspace.DefaultWorkspaceRoot;

            // clear
            lock (this.syncLock)
            {
                this.studies.Clear();
            }

            // populate
            if (this.workspaceRoot != null)
            {
                lock (this.syncLock)
                {
                    foreach (var study in this.workspaceRoot.Studies)
                    {
                        this.studies.Add(study);
                    }
                }

                if (this.currentStudyChanged != null)
                {
                    this.currentStudyChanged(this, EventArgs.Empty);
                }
            }

            this.OnStudiesChanged();
        }

        /// <summary>
        /// Occurs when the Studies list has changed.
        /// </summary>
        private void OnStudiesChanged()
        {
            if (this.studiesChanged != null)
            {
                this.studiesChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Validate if the study has the correct workspace.
        /// </summary>
        /// <param name="workspaceRoot">The workspaceDataRoot.</param>
        /// <param name="study">The study.</param>
        private void ValidateStudyWorkspace(WorkspaceDataRoot workspaceRoot, Study study)
        {
            bool belongs = workspaceRoot.Studies.Any(rootStudy => study == rootStudy);

            if (!belongs)
            {
                throw new Exception("The study: [" + study.Name + "] does not belongs to the current Workspace");
            }
        }
    }
}
