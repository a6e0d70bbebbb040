/*
 * Edits the emulsion points of one emulsion collection through a grid of EmulsionPointViewModel
 * rows. Rows removed from the row collection, for instance by the delete command, reach
 * EmulsionData_CollectionChanged, which deletes the matching points in a transaction. New rows are
 * filled by CreateNewEmulsionData. Construction also makes sure the fluid's model carries a
 * MaxInversionWatercut default option.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Collections.Specialized;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Fluid
{
    public class EmulsionDataEditorViewModel : DomainObjectPropertyBagViewModel<EmulsionCollection>
    {
        private readonly EmulsionPointAccessor emulsionPointAccessor;
        private readonly GridItemCollection<DomainObjectGridItem<EmulsionPoint>> emulsionPoints;
        private readonly IDomainObjectHost domainObjectHost = ServiceDirectory.GetService<IDomainObjectHost>();

        #region Construction
        public EmulsionDataEditorViewModel(Model.StandardDomain.Fluid fluid, EmulsionCollection emulsionCollection)
            : base(emulsionCollection)
        {
            Fluid = fluid;
            IDomainObjectHost domainObjectHost = ServiceDirectory.GetService<IDomainObjectHost>();
            emulsionPointAccessor = EmulsionPointAccessor.GetFacadeAccessor(domainObjectHost);

            // CreateNewEmulsionData is handed to the row collection as the callback that fills a
            // new grid row with a freshly created point.
            emulsionPoints = new GridItemCollection<DomainObjectGridItem<EmulsionPoint>>(Common.ViewModel.CurrentDispatcher, CreateNewEmulsionData);
            PopulateEmulsionPoints();

            this.DeleteSelectedItemsCommand = new RelayCommand(this.DeleteSelectedItems, this.CanDeleteSelectedItems);

            // Subscribed after the rows are loaded; the handler acts only on removals, turning
            // each removed row into a deleted domain point.
            this.RegisterSubscription(new CollectionChangedSubscription(this.emulsionPoints, EmulsionData_CollectionChanged, false));

            // The option counts as missing when no option has that name or the one found is not a
            // DefaultOption; either way the model's computed maximum inversion watercut is stored
            // as the default.
            var option = fluid.Model.Options.Options.FirstOrDefault(o => o.Name == "MaxInversionWatercut") as DefaultOption;
            if (option == null)
            {
                fluid.Model.SetDefaultOption("MaxInversionWatercut", fluid.Model.GetMaxInversionWatercut());
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Rebuilds the rows from the data source's points in their order and raises a change
        /// notification for EmulsionPoints; with no data source the existing rows are left
        /// untouched.
        /// </summary>
        private void PopulateEmulsionPoints()
        {
            if (this.DataSource == null)
            {
                return;
            }

            this.emulsionPoints.Clear();
            foreach (var emulsionPoint in this.DataSource.Points)
            {
                var emulsionPointViewModel = new EmulsionPointViewModel(emulsionPoint);
                this.emulsionPoints.Add(new DomainObjectGridItem<EmulsionPoint>(emulsionPointViewModel));
            }

            this.OnPropertyChanged("EmulsionPoints");
        }
        #endregion

        #region Public Properties
        public Model.StandardDomain.Fluid Fluid { get; }

        public GridItemCollection<DomainObjectGridItem<EmulsionPoint>> EmulsionPoints => this.emulsionPoints;

        public ICommand DeleteSelectedItemsCommand { get; private set; }
        #endregion

        #region Private Properties/Methods

        /// <summary>
        /// Runs inside its own transaction: the collection is locked, a point is created in the
        /// current workspace's data source and linked to this collection, and only after the commit
        /// is the row given its view model.
        /// </summary>
        private void CreateNewEmulsionData(DomainObjectGridItem<EmulsionPoint> item)
        {
            using (INuTransaction trans = NuDataManager.NewTransaction())
            {
                trans.Lock(this.DataSource);
                EmulsionPoint newEmulsionPoint = this.emulsionPointAccessor.Create(DataHelper.GetCurrentWorkspaceModel().DataSource);
                if (newEmulsionPoint != null)
                {
                    newEmulsionPoint.EmulsionCollection = this.DataSource;
                }

                trans.Commit();
                item.SetData(new EmulsionPointViewModel(newEmulsionPoint));
            }
        }

        /// <summary>
        /// Enabled only when the parameter is a list holding at least one emulsion grid row; null,
        /// a non-list or a selection without such rows gives false.
        /// </summary>
        private bool CanDeleteSelectedItems(object parameter)
        {
            var items = parameter as IList;
            return items != null && items.OfType<DomainObjectGridItem<EmulsionPoint>>().Any();
        }

        private void DeleteSelectedItems(object parameter)
        {
            // ToList copies the selected rows first, so the loop does not enumerate the parameter
            // while rows are being removed; the points themselves are deleted by the
            // collection-changed handler.
            var selected = ((IList)parameter).OfType<DomainObjectGridItem<EmulsionPoint>>().ToList();
            foreach (var item in selected)
            {
                this.EmulsionPoints.Remove(item);
            }
        }

        private void EmulsionData_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                using (INuTransaction trans = NuDataManager.NewTransaction())
                {
                    // All rows removed in one change are locked and deleted under a single
                    // transaction and commit.
                    foreach (DomainObjectGridItem<EmulsionPoint> x in e.OldItems)
                    {
                        trans.Lock(x.Data);
                        EmulsionPointAccessor.GetFacadeAccessor(this.domainObjectHost).Delete(x.Data);
                    }

                    trans.Commit();
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Wraps one emulsion point for a grid row, exposing only Watercut and ViscosityRatio to
    /// validation.
    /// </summary>
    public class EmulsionPointViewModel : DomainObjectPropertyBagViewModel<EmulsionPoint>
    {
        #region Constructors

        public EmulsionPointViewModel(EmulsionPoint domainObject): base(domainObject)
        {

        }

        #endregion

        #region Overrides
        protected override bool SupportsValidationSystemErrors => true;
        private readonly IReadOnlyList<string> viewModelProperties = new List<string>() { "Watercut", "ViscosityRatio" };

        protected override IEnumerable<string> ViewModelProperties
        {
            get
            {
                return this.viewModelProperties;
            }
        }

        /// <summary>
        /// Keeps only issues raised on this row's own point and on one of its two exposed
        /// properties, so issues on other points or properties never show on this row.
        /// </summary>
        protected override IEnumerable<ValidationIssue> GetRelevantIssues(ValidateArgs e)
        {
            var issues = e.Issues
                .Where(x => (x.PropertyOwner == DataSource) && this.ViewModelProperties.Contains(x.Property)).ToList();
            return issues;
        }

        /// <summary>
        /// Returns the recorded error for the property, or an empty string when none is recorded.
        /// </summary>
        protected override string GetPropertyError(string propertyName)
        {
            string error;
            if(!this.propertyErrors.TryGetValue(propertyName, out error))
            {
                return string.Empty;
            }

            return error;
        }
        #endregion
    }
}
