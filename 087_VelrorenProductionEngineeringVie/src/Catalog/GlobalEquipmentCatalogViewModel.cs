/*
 * Presents a fixed set of equipment catalogs, each pairing a display title and icon with a factory
 * that builds that catalog's view model only when its content is first read. The view model holds
 * one selected catalog, starting at the first entry, and raises change notifications for both the
 * selection and the window title whenever the selection is assigned. Disposal clears the
 * selection, disposes each item and empties the list, and each item disposes its content only if
 * that content was built and implements IDisposable. Saving context serializes a newly created
 * model context object.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace Velroren.Production.Engineering.Views.Catalog
{
    public class GlobalEquipmentCatalogViewModel : ViewModel, IContextRestorer
    {
        private readonly IList<CatalogItem> _catalogs;
        private CatalogItem _selectedCatalog;

        /// <summary>
        /// Uses the built-in list of seventeen catalogs, so no catalog screen is constructed until
        /// its content is requested.
        /// </summary>
        public GlobalEquipmentCatalogViewModel()
            : this(CatalogItems())
        {
        }

        public GlobalEquipmentCatalogViewModel(IList<CatalogItem> catalogs)
        {
            // A null list throws here. An empty list is accepted and leaves the selection null, so
            // Title falls back to the general catalogs string.
            _catalogs = catalogs ?? throw new ArgumentNullException("catalogs");
            SelectedCatalog = _catalogs.FirstOrDefault();
        }

        /// <summary>
        /// Builds new items on each call. The lambdas are only stored, so creating this list
        /// constructs none of the catalog view models.
        /// </summary>
        private static List<CatalogItem> CatalogItems()
        {
            return new List<CatalogItem>
            {
                new CatalogItem(CoreStrings.CasingCatalog, ImageKey.Casing, () => new CasingCatalogListViewModel()),
                new CatalogItem(CoreStrings.TubingCatalog, ImageKey.Tubing, () => new Well.TubingCatalogListViewModel()),
                new CatalogItem(CoreStrings.FlowlineRiserCatalog, ImageKey.Riser, () => new FlowlineRiserCatalogListViewModel()),
                new CatalogItem(CoreStrings.FlowControlValve_Catalog, ImageKey.FCV, () => new FCValveCatalogListViewModel()),
                new CatalogItem(CoreStrings.CentrifugalCompressorCatalog, ImageKey.Compressor, () => new CentrifugalCompressorCatalogListViewModel()),
                new CatalogItem(CoreStrings.ReciprocatingCompresssorCatalog, ImageKey.ReciprocatingCompressor, () => new ReciprocatingCompressorCatalogListViewModel()),
                new CatalogItem(CoreStrings.PumpCatalog, ImageKey.Pump, () => new GenericPumpCatalogListViewModel()),
                new CatalogItem(CoreStrings.GasLiftValveCatalog, ImageKey.GasliftValve, () => new GasLiftValveCatalogListViewModel()),
                new CatalogItem(CoreStrings.VpcGasLiftValveCatalog, ImageKey.VPCGasliftValve, () => new VpcGasLiftValveCatalogListViewModel()),
                new CatalogItem(CoreStrings.ESPCatalog, ImageKey.ESP, () => new ESPCatalogListViewModel()),
                new CatalogItem(CoreStrings.ESPMotorCatalog, ImageKey.Motor, () => new EspMotorCatalogListViewModel()),
                new CatalogItem(CoreStrings.CableCatalog, ImageKey.Cable, () => new CableCatalogListViewModel()),
                new CatalogItem(CoreStrings.PCPCatalog, ImageKey.PCP, () => new PCPCatalogListViewModel()),
                new CatalogItem(CoreStrings.FluidTemplateCatalog, ImageKey.FluidTemplateCatalog, () => new Fluid.FluidTemplateManagerViewModel()),
                new CatalogItem(CoreStrings.WellTemplateCatalog, ImageKey.WellTemplateCatalog, () => new Well.WellTemplateManagerViewModel()),
                new CatalogItem(CoreStrings.SurveyDataCatalog, ImageKey.SurveyData, () => new SurveyDataListViewModel()),
                new CatalogItem(CoreStrings.GunCatalog, ImageKey.GunSystem, () => new GunSystemCatalogListViewModel())
            };
        }

        /// <summary>
        /// Derived from the selection, which is why the SelectedCatalog setter also raises a
        /// notification for Title.
        /// </summary>
        public override string Title
        {
            get
            {
                if (_selectedCatalog == null)
                {
                    return CoreStrings.Catalogs;
                }
                return _selectedCatalog.Title;
            }
        }

        public override ImageSource Image
        {
            get { return ImageKey.Catalogs.ToImageSource(ImageSizes.Size16); }
        }

        public IEnumerable<CatalogItem> Catalogs
        {
            get { return _catalogs; }
        }

        public CatalogItem SelectedCatalog
        {
            get { return _selectedCatalog; }
            // No equality check is made, so assigning the current value again still raises both
            // notifications.
            set
            {
                _selectedCatalog = value;
                OnPropertyChanged("SelectedCatalog");
                OnPropertyChanged("Title");
            }
        }

        /// <summary>
        /// The selection is dropped before the items are disposed, and the list is emptied
        /// afterwards, so Catalogs is empty once disposal has run.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                _selectedCatalog = null;
                foreach (var catalog in _catalogs)
                {
                    catalog.Dispose();
                }
                _catalogs.Clear();
            }

            base.Dispose(disposing);
        }

        public byte[] GetContextStream()
        {
            var modelContext = new GlobalEquipmentCatalogModelContext();
            return StreamSerializer.Serialize(modelContext);
        }

        /// <summary>
        /// Defers building a catalog's content through a Lazy wrapper, so the factory runs at most
        /// once and later reads return the same object.
        /// </summary>
        public class CatalogItem : IDisposable
        {
            private readonly Lazy<object> _content;

            public CatalogItem(string title, ImageKey imageKey, Func<object> contentFactory)
            {
                if (contentFactory == null)
                {
                    throw new ArgumentNullException("contentFactory");
                }

                Title = title;
                ImageKey = imageKey;
                _content = new Lazy<object>(contentFactory);
            }

            /// <summary>
            /// The finalizer passes false, and Dispose(bool) does nothing in that case, so
            /// finalization never touches the lazily built content.
            /// </summary>
            ~CatalogItem()
            {
                Dispose(false);
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            protected virtual void Dispose(bool disposing)
            {
                // Checking IsValueCreated first keeps disposal from running the factory just to
                // dispose its result, so a catalog never opened is not built here.
                if (disposing && _content.IsValueCreated)
                {
                    var disposableContent = _content.Value as IDisposable;
                    if (disposableContent != null)
                    {
                        disposableContent.Dispose();
                    }
                }
            }

            public string Title { get; set; }
            public ImageKey ImageKey { get; set; }

            public object Content
            {
                get
                {
                    // Shows the busy cursor around the read, because the first read runs the
                    // factory. Later reads still toggle the cursor but return the cached object.
                    Utilities.SetCursor(true);
                    var o = _content.Value;
                    Utilities.SetCursor(false);
                    return o;
                }
            }
        }
    }
}
