// Stand-in for Infragistics WPF (InfragisticsWPF.DataPresenter), which can't be had here: the
// bindable parts of a field (label, tooltip, label alignment), a field's size and the bindings it
// gives the elements of its cells.
using System.Windows;
using System.Windows.Data;

namespace Infragistics.Windows.DataPresenter
{
    public partial class FieldItem : DependencyObject
    {
        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(
            "Label", typeof(object), typeof(FieldItem));

        public static readonly DependencyProperty ToolTipProperty = DependencyProperty.Register(
            "ToolTip", typeof(object), typeof(FieldItem));

        public static readonly DependencyProperty LabelTextAlignmentProperty = DependencyProperty.Register(
            "LabelTextAlignment", typeof(TextAlignment), typeof(FieldItem));
    }

    /// <summary>A field's width: a number of pixels, or automatic.</summary>
    public partial struct FieldLength
    {
        public FieldLength(double value)
        {
            Value = value;
            IsAuto = false;
        }

        public static FieldLength Auto
        {
            get { return new FieldLength { IsAuto = true }; }
        }

        public double Value { get; private set; }

        public bool IsAuto { get; private set; }
    }

    /// <summary>A binding of a property of one of a cell's elements.</summary>
    public partial class CellBinding
    {
        public string Property { get; set; }

        public CellBindingTarget Target { get; set; }

        public BindingBase Binding { get; set; }
    }

    public enum CellBindingTarget
    {
        CellValuePresenter,
        Editor
    }

    public enum BindingType
    {
        Default,
        Unbound,
        UseAlternateBinding
    }

    public enum RecordSelectorLocation
    {
        Default,
        None,
        LeftOfCellArea
    }

    public enum RecordFilterAction
    {
        Default,
        Hide,
        None
    }

    public enum FieldAutoSizeOptions
    {
        None,
        All
    }

    public enum FieldAutoSizeScope
    {
        Default,
        AllRecords
    }

    public enum LabelClickAction
    {
        Default,
        Nothing,
        SortByOneFieldOnly
    }

    public enum CellContentAlignment
    {
        Default,
        LabelAboveValueStretch
    }

    public enum CellClickAction
    {
        Default,
        SelectRecord
    }

    public enum SortStatus
    {
        None,
        Ascending,
        Descending
    }

    public enum AllowFieldFixing
    {
        Default,
        No,
        Near
    }

    public enum FieldGroupByMode
    {
        Default,
        Date
    }
}
