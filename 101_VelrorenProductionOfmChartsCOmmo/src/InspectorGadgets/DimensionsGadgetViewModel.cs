/*
 * Builds the property inspector's "Style" group for a picked chart dimension. Color-by-variable
 * dimensions get color-scale controls, and size-by-variable dimensions get minimum and maximum
 * radius controls. AddCustomItemsCore stores the pick, takes the dimension's parent view model,
 * adds the group and subscribes to its ColorScale, so that a spectrum change rebuilds the
 * inspector through Update. Each item's Save delegate writes the edited value straight back into
 * that view model. The nested rules check the radius values, and the rule on the minimum item
 * re-runs the checks on the maximum item so its order check stays current.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.InspectorGadgets
{
    public class DimensionsGadgetViewModel : AnalysisPropertyGadgetViewModel
    {
        /// <summary>
        /// Remembers whose ColorScale is subscribed, so that the next AddCustomItemsCore call can
        /// unsubscribe before switching to another dimension.
        /// </summary>
        private DimensionsViewModel dimensionsViewModel;
        /// <summary>
        /// Kept so the ColorScale handler can rebuild the inspector for the same pick.
        /// </summary>
        private PickInfo PickInfo { get; set; }

        protected GroupItem CreateStyleGroup(DimensionsViewModel vm, IDimension dimension)
        {
            GroupItem styleGroup = new GroupItem("Style", "DimensionsStyle");

            // The two type checks are independent; a dimension of neither type still gets an
            // empty, open Style group.
            if (dimension.DimensionType.Equals(DimensionType.ColorByVariable))
            {
                AddColorByVariableProperties(vm, styleGroup);
            }

            if (dimension.DimensionType.Equals(DimensionType.SizeByVariable))
            {
                // Each CompoundValues holds the default value, the custom value and the flag
                // saying which one is in use.
                CompoundValues<double> min = new CompoundValues<double>(vm.DefaultMinSize, vm.CustomMinSize, vm.IsDefaultMinSize);
                CompoundValueItem<double> minItem = new CompoundValueItem<double>("Minimum Radius (Pixels)", min);
                CompoundValues<double> max = new CompoundValues<double>(vm.DefaultMaxSize, vm.CustomMaxSize, vm.IsDefaultMaxSize);
                CompoundValueItem<double> maxItem = new CompoundValueItem<double>("Maximum Radius (Pixels)", max);
                // Custom radii are clamped before storing, so an entry of 300 is saved as 250 and
                // -5 as 0.
                minItem.SaveCustomValue = d => vm.CustomMinSize = ClipRange(d);
                minItem.SaveDefault = b => vm.IsDefaultMinSize = b;
                // The order check sits on the maximum item, so a rule here forces the maximum to
                // revalidate whenever the minimum is edited; without it an order error would stay
                // stale.
                minItem.Validations = new List<IPropertyInspectorError>
                {
                    new MinSizeValidationRule(),
                    new ForceRunMaxValidationRule(maxItem)
                };
                styleGroup.Properties.Add(minItem);
                maxItem.SaveCustomValue = d => vm.CustomMaxSize = ClipRange(d);
                maxItem.SaveDefault = b => vm.IsDefaultMaxSize = b;
                // Rules run in list order: negative value, maximum below the current minimum, then
                // above 250.
                maxItem.Validations = new List<IPropertyInspectorError>
                {
                    new MinSizeValidationRule(),
                    new OrderValidationRule(minItem),
                    new MaxSizeValidationRule()
                };
                styleGroup.Properties.Add(maxItem);
            }

            styleGroup.IsOpen = true;

            return styleGroup;
        }

        private double ClipRange(double value)
        {
            // Clamps to the closed range 0..250, for example 120 stays 120 and 251 becomes 250.
            return Math.Min(Math.Max(0, value), 250);
        }

        public class MinSizeValidationRule : IPropertyInspectorError
        {
            public ValidationResult CheckValidation(object selectedPropertyValue)
            {
                // A value that cannot be converted to double makes ChangeType throw; returning
                // null means the value passed.
                var convertedValue = System.Convert.ChangeType(selectedPropertyValue, typeof(double));

                if ((double)convertedValue < 0)
                {
                    return new ValidationResult("Value must be positive.");
                }
                return null;
            }
        }

        public class MaxSizeValidationRule : IPropertyInspectorError
        {
            public ValidationResult CheckValidation(object selectedPropertyValue)
            {
                var convertedValue = System.Convert.ChangeType(selectedPropertyValue, typeof(double));

                // The limit is inclusive: 250 passes and 250.5 fails.
                if ((double)convertedValue > 250)
                {
                    return new ValidationResult("Value should be below or equal to 250.");
                }
                return null;
            }
        }

        public class OrderValidationRule : IPropertyInspectorError
        {
            private readonly CompoundValueItem<double> MinValueItem;

            public OrderValidationRule(CompoundValueItem<double> minValueItem)
            {
                MinValueItem = minValueItem;
            }

            public ValidationResult CheckValidation(object selectedPropertyValue)
            {
                var maxValue = (double)System.Convert.ChangeType(selectedPropertyValue, typeof(double));
                // Compares against the minimum item's current value rather than a saved one; equal
                // values pass.
                var minValue = (double)System.Convert.ChangeType(MinValueItem.SelectedPropertyValue, typeof(double));


                if (maxValue < minValue)
                {
                    return new ValidationResult("Maximum must be larger than minimum");
                }
                return null;
            }
        }

        public class ForceRunMaxValidationRule : IPropertyInspectorError
        {
            private readonly CompoundValueItem<double> MaxValueItem;

            public ForceRunMaxValidationRule(CompoundValueItem<double> maxValueItem)
            {
                MaxValueItem = maxValueItem;
            }

            public ValidationResult CheckValidation(object selectedPropertyValue)
            {
                // Never reports an error itself and only re-runs the maximum item's rules,
                // including the order check against the new minimum.
                var maxValue = (double)System.Convert.ChangeType(MaxValueItem.SelectedPropertyValue, typeof(double));
                // Force run the validation rules for the Max item by triggering an update

                MaxValueItem.ValidateProperty(maxValue, "SelectedPropertyValue");
                // Also raises the change notification for the maximum item's value after
                // revalidating it.
                MaxValueItem.OnPropertyChanged("SelectedPropertyValue");

                return null;
            }
        }

        public void AddColorByVariableProperties(DimensionsViewModel vm, GroupItem groupItem)
        {
            // Spectrum Selection item
            groupItem.Properties.Add(CreateSpectrumComboBox(vm));

            // Interpolation Selection item
            groupItem.Properties.Add(CreateInterpolationSelection(vm));

            // Step Size Slider item
            groupItem.Properties.Add(CreateStepSlider(vm));
            // The custom color list is offered only while the scale uses a custom spectrum.
            if (vm.ColorScale.IsCustom)
            {
                // Custom Comboboxes
                groupItem.Properties.Add(CreateCustomColorBuilder(vm));
            }
        }

        public ValueItemWithRange<int> CreateStepSlider(DimensionsViewModel viewModel)
        {
            // The step slider runs from the number of spectrum colors up to 50, so a five-color
            // spectrum gives a range of 5..50.
            var res = new ValueItemWithRange<int>("Color Steps", viewModel.ColorScale.Steps, viewModel.ColorScale.Spectrum.Count, 50, true);

            res.Save = (p) =>
            {
                viewModel.ColorScale.Steps = p;
            };

            return res;
        }

        public ValueItemWithSelectionList CreateSpectrumComboBox(DimensionsViewModel viewModel)
        {
            // Choices are the ColorSpectrum member names in declaration order, and Save stores the
            // chosen string unchanged.
            List<string> helperList = Enum.GetValues(typeof(ColorSpectrum)).Cast<ColorSpectrum>().ToList()
            .Select(x => x.ToString()).ToList();

            var spectrumSelection = new ValueItemWithSelectionList("Spectrum", viewModel.ColorScale.SelectedSpectrum, helperList, PresentationStyle.RadioButton)
            {
                Save = (s) =>
                {
                    viewModel.ColorScale.SelectedSpectrum = s;
                }
            };

            return spectrumSelection;
        }

        public static ValueItemWithSelectionList CreateInterpolationSelection(DimensionsViewModel vm)
        {
            var helperList = Enum.GetValues(typeof(ColorInterpolation)).Cast<ColorInterpolation>().ToList()
            .Select(x => x.ToString()).ToList();

            var spectrumInterpolationSelection = new ValueItemWithSelectionList("Interpolation Type", vm.ColorScale.Interpolation, helperList, PresentationStyle.ComboBox)
            {
                Save = (s) =>
                {
                    vm.ColorScale.Interpolation = s;
                }
            };
            return spectrumInterpolationSelection;
        }

        public ValueItemWithColorList CreateCustomColorBuilder(DimensionsViewModel vm)
        {
            BindingList<ColorItem> actual = new BindingList<ColorItem>();
            // Every custom spectrum entry is cast to OfmColor, so a non-color entry throws
            // InvalidCastException.
            foreach (OfmType curColor in vm.ColorScale.CustomSpectrum)
            {
                OfmColor color = (OfmColor)curColor;
                actual.Add(new ColorItem(color.ToColor()));
            }

            var customSpectrum = new ValueItemWithColorList("Custom Spectrum", actual)
            {
                Save = (c) =>
                    {
                        UpdateSpectrum(vm, c);
                    }
            };

            return customSpectrum;
        }

        private void UpdateSpectrum(DimensionsViewModel vm, BindingList<ColorItem> colorList)
        {
            // Replaces the whole custom spectrum with the edited list and raises the spectrum
            // event once, after all colors are added.
            vm.ColorScale.CustomSpectrum.Clear();
            foreach (ColorItem color in colorList)
            {
                vm.ColorScale.CustomSpectrum.Add(color.Color.ToOfmColor());
            }
            vm.ColorScale.TriggerSpectrumEvent();
        }

        public static bool IsApplicable(PickInfo pickInfo) => pickInfo?.PickedObject is IDimension;

        protected override bool IsApplicableCoreExt(PickInfo pickInfo)
        {
            return IsApplicable(pickInfo);
        }
        protected override void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
        {
            PickInfo = pickInfo;

            // Unsubscribing first keeps handlers from piling up on repeated calls; after an early
            // return nothing stays subscribed, and a later -= is harmless.
            if (dimensionsViewModel != null && dimensionsViewModel.ColorScale != null)
                dimensionsViewModel.ColorScale.PropertyChanged -= ColorScaleOnPropertyChanged;

            IDimension dimension = pickInfo.PickedObject as IDimension;

            if(dimension == null) return;

            dimensionsViewModel = dimension.ParentViewModel;

            if(dimensionsViewModel == null) return;

            allItems.Add(CreateStyleGroup(dimensionsViewModel, dimension));

            if (dimensionsViewModel != null && dimensionsViewModel.ColorScale != null)
                dimensionsViewModel.ColorScale.PropertyChanged += ColorScaleOnPropertyChanged;
        }

        private void ColorScaleOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a spectrum change rebuilds the inspector; other ColorScale changes leave the
            // shown items as they are.
            if (e.PropertyName == "SelectedSpectrum")
            {
                Update(PickInfo);
            }
        }
    }
}
