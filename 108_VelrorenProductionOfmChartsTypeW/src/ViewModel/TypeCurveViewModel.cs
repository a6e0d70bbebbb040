/*
 * Holds the display state of one type-well chart curve and raises change notifications for it:
 * visibility, selection, highlight, title, curve type and the plotted scatter items. Line style
 * settings live in a persistable curve model and are reached through lazily built compound
 * wrappers over that model's parts. UpdateModel swaps in another model and points those wrappers
 * at it. The parameterless constructor leaves Model null, so anything that reads Model (Key, Id,
 * IsDefaultCurveStyle, the style wrappers) needs the two-argument constructor or UpdateModel to
 * have run first.
 */
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Annotations;
using Velroren.Production.Ofm.Common.Testing.Attributes;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Ofm.Charts.TypeWell.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Velroren.Production.Ofm.Charts.TypeWell.ViewModel
{
    public class TypeCurveViewModel : INotifyPropertyChanged, IPersistableCurve, IDisposable
    {
        [DefaultSetup(Default = typeof(CurveProperties), HasPropertyChanged = false)]
        public IPersistableCurveModel Model { get; private set; }
        public TypeWellEntityModel Identifier { get; set; }
        /// <summary>
        /// Returns the same instance as Model.
        /// </summary>
        public IPersistableCurveModel CurveModel { get { return Model; } }
        /// <summary>
        /// Reading Key also writes it into Model.Key, so the model always carries the last key
        /// read; the EntityPair's text is used when an EntityPair is set, else Title (for example
        /// an empty Title gives an empty key).
        /// </summary>
        public string Key
        {
            get
            {
                var result = EntityPair != null ? EntityPair.ToString() : Title;
                Model.Key = result;
                return result;
            }
        }

        [DefaultSetup(Default = TypeCurveType.Production, HasPropertyChanged = true)]
        public TypeCurveType CurveType
        {
            get { return curveTypeBackingField; }
            set { curveTypeBackingField = value; OnPropertyChanged(); }
        }

        [DefaultSetup(Default = "", HasPropertyChanged = true)]
        public string Id { get { return Model.Id; } set { Model.Id = value; OnPropertyChanged(); } }

        [DefaultSetup(Default = false, HasPropertyChanged = true)]
        public bool IsEmpty { get { return isEmptyBackingField; } set { isEmptyBackingField = value; OnPropertyChanged(); } }

        [DefaultSetup(Default = typeof(EntityPair), HasPropertyChanged = true)]
        public EntityPair EntityPair { get { return entityBackingField; } set { entityBackingField = value; OnPropertyChanged(); } }

        public ContainerVariableViewModel AnalysisVariable { get { return variablebackingField; } set { variablebackingField = value; OnPropertyChanged(); } }

        [DefaultSetup(Default = typeof(List<ScatterSeriesItem>), HasPropertyChanged = true)]
        public IList<ScatterSeriesItem> CurveItems { get { return curveItemsBackingField; } set { curveItemsBackingField = value; OnPropertyChanged(); } }

        /// <summary>
        /// The getter also needs the Identifier to be null or available, but the setter compares
        /// only the stored flag: setting true while Identifier.IsAvailable is false stores true and
        /// raises the event, yet the getter still returns false.
        /// </summary>
        [DefaultSetup(Default = true, HasPropertyChanged = true)]
        public bool IsVisible { get { return (Identifier == null || Identifier.IsAvailable) && isVisibleBackingField; } set { if (isVisibleBackingField == value) { return; } isVisibleBackingField = value; OnPropertyChanged(); } }

        [DefaultSetup(Default = false, HasPropertyChanged = true)]
        public bool IsSelected { get { return isSelectedBackingField; } set { if (isSelectedBackingField == value) { return; } isSelectedBackingField = value; OnPropertyChanged(); } }

        /// <summary>
        /// Write-only, and it writes the same field as IsSelected without raising PropertyChanged;
        /// a later IsSelected set to that same value also raises nothing because of its equality
        /// check.
        /// </summary>
        [DefaultSetup(Default = false, HasPropertyChanged = false)]
        public bool IsSelectedNoEvent { set { isSelectedBackingField = value; } }

        [DefaultSetup(Default = false, HasPropertyChanged = true)]
        public bool IsHighlighted { get { return isHighlightedBackingField; } set { if (isHighlightedBackingField == value) { return; } isHighlightedBackingField = value; OnPropertyChanged(); } }

        [DefaultSetup(Default = true, HasPropertyChanged = true)]
        public bool IsHighlightable { get { return isHighlightableBackingField; } set { if (isHighlightableBackingField == value) { return; } isHighlightableBackingField = value; OnPropertyChanged(); } }

        [DefaultSetup(Default = "", HasPropertyChanged = true)]
        public string Title { get { return titleBackingField; } set { if (titleBackingField == value) { return; } titleBackingField = value; OnPropertyChanged(); } }

        /// <summary>
        /// Built from Model.CLineType on first read and then reused; UpdateModel repoints it rather
        /// than replacing it, so bindings keep the same object.
        /// </summary>
        [DefaultSetup(Default = typeof(CompoundValueViewModel<string>), HasPropertyChanged = false)]
        public CompoundValueViewModel<string> LineType { get { return lineTypeBackingField ?? (lineTypeBackingField = new CompoundValueViewModel<string>(Model.CLineType)); } }
        [DefaultSetup(Default = typeof(CompoundValueViewModel<string>), HasPropertyChanged = false)]
        public CompoundValueViewModel<string> MarkerType { get { return markerTypeBackingField ?? (markerTypeBackingField = new CompoundValueViewModel<string>(Model.CMarkerType)); } }

        [DefaultSetup(Default = typeof(CompoundValueViewModel<double>), HasPropertyChanged = false)]
        public CompoundValueViewModel<double> LineThickness { get { return lineThicknessBackingField ?? (lineThicknessBackingField = new CompoundValueViewModel<double>(Model.CLineThickness)); } }

        [DefaultSetup(Default = typeof(CompoundColorViewModel), HasPropertyChanged = false)]
        public CompoundColorViewModel LineColor { get { return lineColorBackingField ?? (lineColorBackingField = new CompoundColorViewModel(Model.CLineColor)); } }

        [DefaultSetup(Default = true, HasPropertyChanged = true)]
        public bool IsDefaultCurveStyle
        {
            // Stored in Model rather than a field, so it follows whatever model UpdateModel
            // installs.
            get
            {
                return Model.IsDefaultCurveStyle;
            }
            set
            {
                if (Model.IsDefaultCurveStyle == value) { return; }
                Model.IsDefaultCurveStyle = value;
                OnPropertyChanged();
                // The four style wrappers are raised too so bindings re-read them once the
                // default-style flag flips.
                OnPropertyChanged("LineThickness");
                OnPropertyChanged("LineType");
                OnPropertyChanged("MarkerType");
                OnPropertyChanged("LineColor");
            }
        }

        public TypeCurveViewModel()
        {

        }
        /// <summary>
        /// Model is assigned before Id, because the Id setter writes into Model and would fail on
        /// null.
        /// </summary>
        public TypeCurveViewModel(EntityPair entityPair, ContainerVariableViewModel analysisVariable)
        {
            EntityPair = entityPair;
            AnalysisVariable = analysisVariable;

            // The stored flags start false, so these two sets pass the equality check and raise
            // PropertyChanged.
            IsVisible = true;
            IsHighlightable = true;

            Model = new CurveProperties();

            Title = string.Empty;
            Id = string.Empty;
            CurveItems = new List<ScatterSeriesItem>();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Model is replaced before the wrappers are touched, so a wrapper that has not been built
        /// yet is created from the new model's parts and then updated with those same parts. No
        /// PropertyChanged is raised here.
        /// </summary>
        public void UpdateModel(IPersistableCurveModel model)
        {
            this.Model = model;
            LineType.UpdateModel(model.CLineType);
            MarkerType.UpdateModel(model.CMarkerType);
            LineThickness.UpdateModel(model.CLineThickness);
            LineColor.UpdateModel(model.CLineColor);
        }

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The bool fields start false, so visible and highlightable stay false until set; only the
        /// two-argument constructor sets them true.
        /// </summary>
        private IList<ScatterSeriesItem> curveItemsBackingField;
        private EntityPair entityBackingField;
        private TypeCurveType curveTypeBackingField;
        private bool isEmptyBackingField;
        private bool isHighlightedBackingField;
        private bool isHighlightableBackingField;
        private bool isSelectedBackingField;
        private bool isVisibleBackingField;

        private CompoundValueViewModel<string> lineTypeBackingField;
        private CompoundValueViewModel<string> markerTypeBackingField;
        private string titleBackingField;
        private ContainerVariableViewModel variablebackingField;

        private CompoundValueViewModel<double> lineThicknessBackingField;
        private CompoundColorViewModel lineColorBackingField;

        /// <summary>
        /// Only nulls CurveItems, which raises PropertyChanged for it; event subscribers, the model
        /// and the style wrappers are left as they are.
        /// </summary>
        public void Dispose()
        {
            CurveItems = null;
        }
    }
}
