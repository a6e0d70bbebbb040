/*
 * Drives the skin settings view for a distributed completion. It keeps the model's well completion
 * type consistent with the type of the attached fluid link view model, reports which skin
 * components that completion type supports, and allows skin calculation only for an oriented
 * perforation. Two static tables map completion types to skin components and fluid link types to
 * allowed completion types. Changes arrive from the domain model and from the fluid link view
 * model, and each is turned into property-change notifications. Writes to the model go through
 * transactions or SetValue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Converters;
using System.Linq;

namespace Velroren.Production.Engineering.Views.Well
{
    public class SkinDistributedViewModel : DomainObjectPropertyBagViewModel<DistributedCompletionModel>, ISkinViewModel
    {
        /// <summary>
        /// The static constructor fills this for every PointCompletionType value, so a lookup by
        /// any defined value finds an entry. Types not named in the switch map to an empty list and
        /// report no supported components.
        /// </summary>
        private static readonly Dictionary<PointCompletionType,List<SkinComponentType>> _skinSupportMappings = new Dictionary<PointCompletionType,List<SkinComponentType>>();
        /// <summary>
        /// Only FluidLinkType.OpenHole and FluidLinkType.Perforation are keys, so indexing with any
        /// other link type throws KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<FluidLinkType, List<PointCompletionType>> _fluidLinkTypeMappings;
        private ISubscription _fluidLinkSubscription;
        private IFluidLinkViewModel _fluidLinkViewModel;

        static SkinDistributedViewModel()
        {
            foreach(PointCompletionType key in Enum.GetValues(typeof(PointCompletionType)))
            {
                List<SkinComponentType> list = new List<SkinComponentType>();
                // Example: Perforated yields DamagedZone, Perforation and CompactedZone, so
                // IsSkinPerforationSupported is true for it and IsSkinGravelPackSupported is
                // false.
                switch(key)
                {
                    case PointCompletionType.OpenHole:
                        list.Add(SkinComponentType.DamagedZone);
                        break;
                    case PointCompletionType.OpenHoleGravelPack:
                        list.Add(SkinComponentType.DamagedZone);
                        list.Add(SkinComponentType.GravelPack);
                        break;
                    case PointCompletionType.Perforated:
                        list.Add(SkinComponentType.DamagedZone);
                        list.Add(SkinComponentType.Perforation);
                        list.Add(SkinComponentType.CompactedZone);
                        break;
                    case PointCompletionType.GravelPackedAndPerforated:
                        list.Add(SkinComponentType.DamagedZone);
                        list.Add(SkinComponentType.GravelPack);
                        list.Add(SkinComponentType.Perforation);
                        list.Add(SkinComponentType.CompactedZone);
                        break;
                }
                _skinSupportMappings.Add(key, list);
            }
            _fluidLinkTypeMappings = new Dictionary<FluidLinkType, List<PointCompletionType>>();
            List<PointCompletionType> openHoleTypes = new List<PointCompletionType>();
            openHoleTypes.Add(PointCompletionType.OpenHole);
            openHoleTypes.Add(PointCompletionType.OpenHoleGravelPack);
            _fluidLinkTypeMappings.Add(FluidLinkType.OpenHole, openHoleTypes);
            List<PointCompletionType> perforationTypes = new List<PointCompletionType>();
            perforationTypes.Add(PointCompletionType.Perforated);
            perforationTypes.Add(PointCompletionType.GravelPackedAndPerforated);
            _fluidLinkTypeMappings.Add(FluidLinkType.Perforation, perforationTypes);
        }

        /// <summary>
        /// The link is assigned first, which can already rewrite WellCompletionType to fit the link
        /// type. InitializeGravelPack then dereferences DataSource.FluidLink, so the model must
        /// carry a fluid link.
        /// </summary>
        public SkinDistributedViewModel(DistributedCompletionModel model, IFluidLinkViewModel link, bool performCalculation = true) : base(model)
        {
            FluidLinkViewModel = link;
            this.RegisterSubscription(new DomainObjectChangedSubscription(this.DataSource, this.DataSource_Changed));
            InitializeGravelPack();
        }

        public override string Title
        {
            get
            {
                EnumResource enumResource = new EnumResource(this.DataSource.WellCompletionType);
                return string.Format("{0}", enumResource.DisplayValue);
            }
        }

        public bool ComputeSkin
        {
            get
            {
                // The stored flag counts only while CanComputeSkin holds, so a true CalculateSkin
                // reads as false when the link is not an oriented perforation.
                return this.DataSource.CalculateSkin && this.CanComputeSkin;
            }
            set
            {
                // This compares against the effective value, not the stored flag. With
                // CanComputeSkin false, setting false does nothing, and setting true writes
                // CalculateSkin while the getter still returns false.
                if(value != this.ComputeSkin)
                {
                    // The model is locked in a transaction before the write, and the transaction
                    // is committed before the notification is raised.
                    using(var transaction = NuDataManager.NewTransaction())
                    {
                        transaction.Lock(this.DataSource);
                        this.DataSource.CalculateSkin = value;
                        transaction.Commit();
                    }
                    this.OnPropertyChanged(() => this.ComputeSkin);
                }
            }
        }

        public bool CanComputeSkin
        {
            get
            {
                // True only when the fluid link is a Perforation whose FluidEntryType is Oriented.
                return (this.DataSource.FluidLink as Perforation != null) && ((this.DataSource.FluidLink as Perforation).FluidEntryType == FluidEntryType.Oriented);
            }
        }

        public IFluidLinkViewModel FluidLinkViewModel
        {
            get
            {
                return _fluidLinkViewModel;
            }
            private set
            {
                // Remove event on previous view model
                if (_fluidLinkSubscription != null)
                    _fluidLinkSubscription.Dispose();
                _fluidLinkViewModel = value;
                _fluidLinkSubscription = null;
                // A new non-null link gets a fresh subscription and realigns the completion type.
                // A null link leaves no subscription, and CompletionTypeMethods then returns null.
                if (_fluidLinkViewModel != null)
                {
                    _fluidLinkSubscription = this.RegisterSubscription(
                        new NotifyPropertyChangedSubscription(_fluidLinkViewModel, FluidLinkViewModel_PropertyChanged));
                    UpdateCompletionType();
                }
                this.OnPropertyChanged(() => this.FluidLinkViewModel);
            }
        }

        public GravelPackViewModel GravelPackViewModel { get; private set; }

        public IEnumerable<PointCompletionType> CompletionTypeMethods
        {
            get
            {
                if (this.FluidLinkViewModel == null)
                    return null;
                // Example: a Perforation link returns Perforated and GravelPackedAndPerforated as
                // the choices offered for WellCompletionType.
                return _fluidLinkTypeMappings[this.FluidLinkViewModel.Type];
            }
        }

        public bool IsOpenHoleWellCompletionType
        {
            get
            {
                return (DataSource.WellCompletionType == PointCompletionType.OpenHole) || (DataSource.WellCompletionType == PointCompletionType.OpenHoleGravelPack);
            }

        }

        /// <summary>
        /// Each of the four Is...Supported properties looks up the current completion type in
        /// _skinSupportMappings and tests for one component.
        /// </summary>
        public bool IsSkinDamagedZoneSupported
        {
            get
            {
                return _skinSupportMappings[DataSource.WellCompletionType].Contains(SkinComponentType.DamagedZone);
            }
        }

        public bool IsSkinCompactedZoneSupported
        {
            get
            {
                return _skinSupportMappings[DataSource.WellCompletionType].Contains(SkinComponentType.CompactedZone);
            }
        }

        public bool IsSkinGravelPackSupported
        {
            get
            {
                return _skinSupportMappings[DataSource.WellCompletionType].Contains(SkinComponentType.GravelPack);
            }
        }

        public bool IsSkinPerforationSupported
        {
            get
            {
                return _skinSupportMappings[DataSource.WellCompletionType].Contains(SkinComponentType.Perforation);
            }
        }

        public void Update()
        {
        }

        private void InitializeGravelPack()
        {
            // A missing gravel pack is created on the fluid link's data source and attached under
            // a transaction, so the gravel pack view model has an object to edit.
            if(DataHelper.IsNullObject(this.DataSource.FluidLink.Gravel))
            {
                using(var transaction = NuDataManager.NewTransaction())
                {
                    transaction.Lock(this.DataSource.FluidLink);
                    GravelPack gravelPack = FacadeAccessor.Create<GravelPack>(this.DataSource.FluidLink.DataSource);
                    this.DataSource.FluidLink.Gravel = gravelPack;
                    transaction.Commit();
                }
            }
            // Gravel is re-read after the creation step, and the child view model is registered
            // and announced only if a real gravel pack is now present.
            if(!DataHelper.IsNullObject(this.DataSource.FluidLink.Gravel))
            {
                this.GravelPackViewModel = this.RegisterContent<GravelPackViewModel>(new GravelPackViewModel(this.DataSource.FluidLink.Gravel, this.DataSource.FluidLink)); ;
                this.OnPropertyChanged(()=>this.GravelPackViewModel);
            }
        }

        private void UpdateCompletionType()
        {
            // Realigns only when the current completion type is not allowed for the link type.
            // Example: an OpenHole link with WellCompletionType Perforated sets it to OpenHole,
            // the first entry, while a value of OpenHoleGravelPack is left alone.
            if (this.FluidLinkViewModel != null && !this.CompletionTypeMethods.Contains(this.DataSource.WellCompletionType))
            {
                var compTypes = _fluidLinkTypeMappings[FluidLinkViewModel.Type];
                if (compTypes != null && compTypes.Count > 0)
                {
                    SetValue(nameof(this.DataSource.WellCompletionType), compTypes[0]);
                }
            }
        }

        private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            if (e.PropertyNames.Contains(PropertyExtension.GetPropertyName<DistributedCompletionModel>(x => x.WellCompletionType)) ||
                e.PropertyNames.Contains(PropertyExtension.GetPropertyName<DistributedCompletionModel>(x => x.CalculateSkin)))
            {
                // A null property name tells bindings that every property may have changed. This
                // covers Title and the Is...Supported flags after the completion type or
                // CalculateSkin is edited.
                this.OnPropertyChanged((string)null);
                this.OnPropertyChanged(() => this.ComputeSkin);
            }
        }

        private void FluidLinkViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of the link's Type matters, since it alters the allowed completion
            // types and possibly CanComputeSkin. UpdateCompletionType runs after the notifications
            // to move WellCompletionType into the new allowed set.
            if (e.PropertyName == PropertyExtension.GetPropertyName<IFluidLinkViewModel>(x => x.Type))
            {
                this.OnPropertyChanged(() => this.CompletionTypeMethods);
                this.OnPropertyChanged(() => this.CanComputeSkin);
                this.OnPropertyChanged(() => this.ComputeSkin);
                this.OnPropertyChanged(() => this.Image);
                UpdateCompletionType();
            }
        }
    }
}
