// Stand-in for Actipro Ribbon for WPF (ActiproSoftware.Ribbon.Wpf), which can't be had here: the
// ribbon controls as plain WPF controls that keep what is set on them and draw nothing of their own.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ActiproSoftware.Windows.Controls.Ribbon.Controls
{
    public enum VariantSize { Large, Medium, Small, Collapsed, Size0 = 10, Size1, Size2, Size3 }

    public enum StackPanelRowAlignment { Top, Centered, Bottom }

    public enum StackPanelItemVariantBehavior { All, AlwaysLarge, AlwaysMedium, AlwaysSmall, LargeThenSmallWhenMedium, MediumThenSmallWhenSmall }

    public class Button : System.Windows.Controls.Button
    {
        public string Id { get; set; }
        public string Label { get; set; }
        public ImageSource ImageSourceSmall { get; set; }
        public ImageSource ImageSourceLarge { get; set; }
        public string ScreenTipHeader { get; set; }
        public string ScreenTipDescription { get; set; }
        public ImageSource ScreenTipImageSource { get; set; }
        public string KeyTipAccessText { get; set; }
        public VariantSize VariantSize { get; set; }
        public bool StaysOpenOnClick { get; set; }
    }

    public class Tab : Control
    {
        public string Label { get; set; }
        public string KeyTipAccessText { get; set; }

        /// <summary>The groups of the tab.</summary>
        public ObservableCollection<Group> Items { get; } = new ObservableCollection<Group>();

        /// <summary>True when the tab belongs to a contextual tab group.</summary>
        public bool IsContextualTab => ItemsControl.ItemsControlFromItemContainer(this) is ContextualTabGroup;
        public bool IsSelected { get; set; }
        public override string ToString() => Label;
    }

    public class Group : ItemsControl
    {
        public string Label { get; set; }
        public string KeyTipAccessText { get; set; }
        public ImageSource ImageSourceSmall { get; set; }
        public ImageSource ImageSourceLarge { get; set; }
        public Collection<GroupVariant> Variants { get; } = new Collection<GroupVariant>();
        public void InvalidateVariants() { }
    }

    public class GroupVariant
    {
        public GroupVariant(int priority, VariantSize size)
        {
            Priority = priority;
            Size = size;
        }

        public int Priority { get; set; }
        public VariantSize Size { get; set; }
    }

    public class ContextualTabGroup : ItemsControl
    {
        public string Label { get; set; }
        public string KeyTipAccessText { get; set; }
        public bool IsActive { get; set; }
    }

    public class Backstage : TabControl
    {
    }

    public class BackstageTab : TabItem
    {
        public string KeyTipAccessText { get; set; }
    }

    public class StackPanel : System.Windows.Controls.StackPanel
    {
        public StackPanelItemVariantBehavior ItemVariantBehavior { get; set; }
        public StackPanelRowAlignment RowAlignment { get; set; }
    }

    public class TextBox : System.Windows.Controls.TextBox
    {
        public string Label { get; set; }
    }

    public class Separator : System.Windows.Controls.Separator
    {
    }

    public class QuickAccessToolBar : ItemsControl
    {
    }
}

namespace ActiproSoftware.Windows.Controls.Ribbon.Controls
{
    using System.Windows.Input;

    /// <summary>The event data of a ribbon control's click.</summary>
    public class ExecuteRoutedEventArgs : RoutedEventArgs
    {
    }

    public class BooleanPropertyChangedRoutedEventArgs : RoutedPropertyChangedEventArgs<bool>
    {
        public BooleanPropertyChangedRoutedEventArgs(bool oldValue, bool newValue) : base(oldValue, newValue)
        {
        }
    }

    public class TabPropertyChangedRoutedEventArgs : RoutedPropertyChangedEventArgs<Tab>
    {
        public TabPropertyChangedRoutedEventArgs(Tab oldValue, Tab newValue) : base(oldValue, newValue)
        {
        }
    }

    /// <summary>A gallery shown in a popup: its items, the active (hovered) and selected one.</summary>
    public class PopupGallery : ListBox
    {
        private object _activeItem;

        public ICommand Command { get; set; }
        public IInputElement CommandTarget { get; set; }
        public bool IsPreviewEnabled { get; set; }

        public object ActiveItem
        {
            get => _activeItem;
            set
            {
                var old = _activeItem;
                _activeItem = value;
                if (!Equals(old, value))
                    OnActiveItemChanged(old, value);
            }
        }

        protected virtual void OnActiveItemChanged(object oldActiveItem, object newActiveItem)
        {
        }

        protected virtual void OnSelectedItemChanged(object oldSelectedItem, object newSelectedItem)
        {
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            OnSelectedItemChanged(e.RemovedItems.Count > 0 ? e.RemovedItems[0] : null, SelectedItem);
        }

        protected virtual void OnClick(ExecuteRoutedEventArgs e)
        {
        }
    }
}
