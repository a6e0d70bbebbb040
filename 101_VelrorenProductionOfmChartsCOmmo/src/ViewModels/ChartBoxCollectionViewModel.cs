// Written for this build: the first commit uses these view models of the chart common library but
// no part holds them. Only the members that their callers use.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Controls;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    /// <summary>
    /// The boxes placed on a chart, one view model per stored box of the model's list and in its
    /// order. AddCommand stores a new box; the view models follow the list.
    /// </summary>
    public abstract class ChartBoxCollectionViewModel<TBox> : ObservableCollection<IPositionableItem>
        where TBox : OfmType, IChartBox, new()
    {
        private readonly OfmList<TBox> boxes;

        protected ChartBoxCollectionViewModel(OfmList<TBox> boxes, bool canEdit)
        {
            this.boxes = boxes ?? throw new ArgumentNullException(nameof(boxes));
            CanEdit = canEdit;
            foreach (TBox box in boxes)
            {
                Add(CreateItem(box));
            }

            boxes.CollectionChanged += BoxesOnCollectionChanged;
            AddCommand = new RelayCommand(x => boxes.Add(new TBox()));
        }

        /// <summary>
        /// True when the boxes can be edited (moved, resized, picked in the inspector).
        /// </summary>
        public bool CanEdit { get; }

        public ICommand AddCommand { get; }

        protected abstract IPositionableItem CreateItem(TBox box);

        private void BoxesOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    var index = e.NewStartingIndex >= 0 && e.NewStartingIndex <= Count ? e.NewStartingIndex : Count;
                    foreach (TBox box in e.NewItems)
                    {
                        Insert(index++, CreateItem(box));
                    }

                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (var box in e.OldItems)
                    {
                        var item = this.FirstOrDefault(x => ReferenceEquals(x.GetModel(), box));
                        if (item != null)
                        {
                            Remove(item);
                            (item as IDisposable)?.Dispose();
                        }
                    }

                    break;
                default:
                    Clear();
                    foreach (TBox box in boxes)
                    {
                        Add(CreateItem(box));
                    }

                    break;
            }
        }
    }

    public class ChartTextCollectionViewModel : ChartBoxCollectionViewModel<ChartTextBox>
    {
        public ChartTextCollectionViewModel(OfmList<ChartTextBox> boxes, bool canEdit = false) : base(boxes, canEdit)
        {
        }

        protected override IPositionableItem CreateItem(ChartTextBox box) => new ChartTextViewModel(box, CanEdit);
    }

    public class CalculatedVariableTextCollectionViewModel : ChartBoxCollectionViewModel<CalculatedVariableTextBox>
    {
        public CalculatedVariableTextCollectionViewModel(OfmList<CalculatedVariableTextBox> boxes, bool canEdit = true) : base(boxes, canEdit)
        {
        }

        protected override IPositionableItem CreateItem(CalculatedVariableTextBox box) => new CalculatedVariableTextViewModel(box, CanEdit);
    }

    public class ChartImageCollectionViewModel : ChartBoxCollectionViewModel<ChartImageBox>
    {
        public ChartImageCollectionViewModel(OfmList<ChartImageBox> boxes, bool canEdit = true) : base(boxes, canEdit)
        {
        }

        protected override IPositionableItem CreateItem(ChartImageBox box) => new ChartImageViewModel(box, CanEdit);
    }

    public class ChartTableCollectionViewModel : ChartBoxCollectionViewModel<ChartTableBox>
    {
        public ChartTableCollectionViewModel(OfmList<ChartTableBox> boxes, bool canEdit = true) : base(boxes, canEdit)
        {
        }

        protected override IPositionableItem CreateItem(ChartTableBox box) => new ChartTableViewModel(box, CanEdit);
    }
}
