/*
 * Exposes a fluid link's fluid-source settings for editing: the coned gas specific gravity, the
 * override method, whether a zone fluid applies, and a grid of coning points. The constructor
 * subscribes to this view model's own property changes, to the owning link view model's changes,
 * and to the link's coning data collection, then fills the grid from that collection. Every write
 * to domain data opens a transaction, locks the objects it touches, changes them and commits.
 * Deletions in the domain collection are mirrored into the grid by matching durable ids.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Views.Fluid;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace Velroren.Production.Engineering.Views.Well
{
    public class FluidLinkFluidSourceViewModel : FluidSourceViewModel
    {
        private readonly Velroren.Production.Engineering.Model.StandardDomain.Model _model;

        public FluidLinkFluidSourceViewModel(FluidLink link, IFluidLinkViewModel fluidLinkViewModel, Velroren.Production.Engineering.Model.StandardDomain.Model model)
            : base(link, model)
        {
            this._model = model;
            // Listening to our own PropertyChanged lets base-class property names be re-raised as
            // the derived names this class exposes, such as FluidOverrideMethod.
            RegisterSubscription(new NotifyPropertyChangedSubscription(this, new PropertyChangedEventHandler(FluidLinkFluidSourceViewModel_PropertyChanged)));
            RegisterSubscription(new NotifyPropertyChangedSubscription(fluidLinkViewModel, new PropertyChangedEventHandler(FluidLinkViewModel_PropertyChanged)));
            // Rows added through the grid are passed to InitializeNewConingPoint, which attaches a
            // new domain coning point to each.
            this.ConingPoints = RegisterContent(new GridItemCollection<ViewModelGridItem<CompletionConingPoint>>(ViewModel.CurrentDispatcher, this.InitializeNewConingPoint));
            // The handler acts only on Remove events; other actions on the link's coning data are
            // ignored.
            RegisterSubscription(new CollectionChangedSubscription(link.ConingData, new NotifyCollectionChangedEventHandler(ConingPoints_CollectionChanged)));
            this.DeleteSelectedItemsCommand = new RelayCommand(this.DeleteSelectedItems, this.CanDeleteSelectedItems);
            // Must run after ConingPoints is assigned, because it clears and fills that
            // collection.
            PopulateConingData();
        }

        public override string Title { get { return null; } }  // do not display title, since we have our own handling of name and overridenname...

        [DefaultValue(0.65)]
        public double ConedGasSG
        {
            // Yields NaN when the current source is not a FluidLink, so the view shows no number.
            get
            {
                FluidLink fluidLink = CurrentFluidSource as FluidLink;
                if (fluidLink == null)
                    return double.NaN;

                return fluidLink.ConedGasSG;
            }

            set
            {
                FluidLink fluidLink = CurrentFluidSource as FluidLink;
                // The AlmostEqual check avoids a transaction and a change notification when the
                // value is effectively unchanged; a source that is not a FluidLink silently
                // ignores the write.
                if (fluidLink != null && !DataHelper.AlmostEqual(fluidLink.ConedGasSG, value))
                {
                    using (INuTransaction transaction = NuDataManager.NewTransaction())
                    {
                        transaction.Lock(fluidLink);
                        fluidLink.ConedGasSG = value;
                        transaction.Commit();
                    }

                    OnPropertyChanged("ConedGasSG");
                }
            }
        }

        public FluidOverrideMethod FluidOverrideMethod
        {

            // PhaseRatio takes priority over coning data. Coning data is reported only for
            // completion models other than MultiPointIPRModel and DistributedCompletionModel, so a
            // link with UseConingData true on a MultiPointIPRModel still reads as None.
            get
            {
                FluidLink fluidLink = CurrentFluidSource as FluidLink;
                if (IsOverride)
                    return FluidOverrideMethod.PhaseRatio;
                else if (fluidLink != null && fluidLink.UseConingData && !(fluidLink.CompModel is MultiPointIPRModel) && !(fluidLink.CompModel is DistributedCompletionModel))
                    return FluidOverrideMethod.ConingData;
                else
                    return FluidOverrideMethod.None;
            }
            // Both flags are set from one value: PhaseRatio turns IsOverride on and UseConingData
            // off, ConingData does the reverse, None clears both. Only one notification is raised,
            // and only if either flag actually changed.
            set
            {

                bool changed = false;

                // Override method of total fluid phase rates with gas or liquid...
                bool isOverride = (value == FluidOverrideMethod.PhaseRatio);
                if (IsOverride != isOverride)
                {
                    IsOverride = isOverride;
                    changed = true;
                }

                // ...or override blank fluids when using coning data
                bool useConingData = (value == FluidOverrideMethod.ConingData);
                FluidLink fluidLink = CurrentFluidSource as FluidLink;
                if (fluidLink != null && fluidLink.UseConingData != useConingData)
                {
                    using (INuTransaction transaction = NuDataManager.NewTransaction())
                    {
                        transaction.Lock(fluidLink);
                        fluidLink.UseConingData = useConingData;
                        transaction.Commit();
                    }

                    changed = true;
                }

                if (changed)
                    OnPropertyChanged("FluidOverrideMethod");
            }
        }

        public bool UseZoneFluid
        {
            // True only when the source is a FluidLink with an associated zone; it is re-raised
            // when the link view model reports AssociatedZone.
            get
            {
                FluidLink link = CurrentFluidSource as FluidLink;
                return (link != null && link.GetAssociatedZone() != null);
            }
        }

        public GridItemCollection<ViewModelGridItem<CompletionConingPoint>> ConingPoints { get; private set; }

        public ICommand DeleteSelectedItemsCommand { get; private set; }

        /// <summary>
        /// Called for each new grid row: creates a coning point in the model's data source,
        /// attaches it to the current link and wraps it as the row's view model, all in one
        /// transaction.
        /// </summary>
        private void InitializeNewConingPoint(ViewModelGridItem<CompletionConingPoint> item)
        {
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                IDomainObjectHost domainHost = ServiceDirectory.GetService<IDomainObjectHost>();

                CompletionConingPoint coningPoint = CompletionConingPointAccessor.GetFacadeAccessor(domainHost).Create(_model.DataSource);
                FluidLink fluidLink = CurrentFluidSource as FluidLink;
                // The link and its coning collection are locked before the point's FluidLink is
                // set.
                transaction.Lock(new object[] { fluidLink, fluidLink.ConingData });
                coningPoint.FluidLink = fluidLink;
                item.ViewModel = new DomainObjectPropertyBagViewModel<CompletionConingPoint>(coningPoint);

                transaction.Commit();
            }
        }

        /// <summary>
        /// Rebuilds the grid from the link's current coning data; a null collection leaves the grid
        /// empty.
        /// </summary>
        private void PopulateConingData()
        {
            ConingPoints.Clear();

            FluidLink fluidLink = CurrentFluidSource as FluidLink;
            if (fluidLink.ConingData != null)
            {
                foreach (CompletionConingPoint coningPoint in fluidLink.ConingData)
                {
                    ViewModelGridItem<CompletionConingPoint> item = new ViewModelGridItem<CompletionConingPoint>(new DomainObjectPropertyBagViewModel<CompletionConingPoint>(coningPoint));
                    ConingPoints.Add(item);
                }
            }
        }

        private bool CanDeleteSelectedItems(object parameter)
        {
            IList items = parameter as IList;

            // Enables the command only when the selection list holds at least one coning point
            // row; other row types do not count.
            return items != null && items.OfType<ViewModelGridItem<CompletionConingPoint>>().Any();
        }

        /// <summary>
        /// Deletes the selected coning points from the domain and does nothing unless the link uses
        /// coning data. Rows are not removed from the grid here; that happens in
        /// ConingPoints_CollectionChanged on Remove events from the link's coning data.
        /// </summary>
        private void DeleteSelectedItems(object parameter)
        {
            List<ViewModelGridItem<CompletionConingPoint>> itemsToDelete = ((IList)parameter).OfType<ViewModelGridItem<CompletionConingPoint>>().ToList();
            FluidLink fluidLink = CurrentFluidSource as FluidLink;
            if (fluidLink == null || !fluidLink.UseConingData)
                return;

            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                // Null selections are skipped, and all deletions share one transaction that
                // commits once after the loop.
                foreach (ViewModelGridItem<CompletionConingPoint> selectedItem in itemsToDelete.Where(item => item != null))
                {
                    transaction.Lock(fluidLink, fluidLink.ConingData, selectedItem.Data);
                    FacadeAccessor.Delete(selectedItem.Data);
                }
                transaction.Commit();
            }
        }

        private void FluidLinkViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only AssociatedZone is forwarded: it changes both whether a zone fluid applies and
            // which global fluid is shown.
            switch (e.PropertyName)
            {
                case "AssociatedZone":
                    OnPropertyChanged("UseZoneFluid");
                    OnPropertyChanged("GlobalFluid");  // forward update 
                    break;
                default:
                    break;
            }
        }

        private void FluidLinkFluidSourceViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Each of these base properties affects the derived override method, so any of them
            // triggers a FluidOverrideMethod notification.
            switch (e.PropertyName)
            {
                case "UseFluidOverrides":
                case "HasOverride":
                case "DisplayedFluidOverrideMethod":
                    OnPropertyChanged("FluidOverrideMethod");
                    break;
                // A renamed source changes how it appears in the fluid selection, so the selected
                // fluid and the list are both refreshed.
                case "Name":
                    OnPropertyChanged("GlobalFluid");  // forward updata to combobox...
                    OnPropertyChanged("FluidsCollection");
                    break;
                default:
                    break;
            }
        }

        private void ConingPoints_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Remove && e.OldItems != null)
            {
                foreach (CompletionConingPoint coningPoint in e.OldItems.OfType<CompletionConingPoint>())
                {
                    // Rows hold wrapper objects rather than the domain instances, so rows are
                    // matched by DurableId; a point without a row is skipped.
                    ViewModelGridItem<CompletionConingPoint> item = ConingPoints.FirstOrDefault(x => x.Data.DurableId == coningPoint.DurableId);
                    if (item != null)
                    {
                        // be sure to release the domain objects...
                        UnregisterContent(item.ViewModel);
                        ConingPoints.Remove(item);
                    }
                }
            }
        }
    }
}
