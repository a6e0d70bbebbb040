using System.Collections;
using System.Windows;

namespace Velroren.Production.Engineering.UI.Primitives
{
    /// <summary>
    /// The names the survey editors give the list's label, items and chosen item, and the information text
    /// shown beside the list with its icon and hover text.
    /// </summary>
    public partial class CollectionContentItem
    {
        /// <summary>The list's items under the name the editors give them: the <see cref="Collection"/>.</summary>
        public static readonly DependencyProperty ItemsSourceProperty = CollectionProperty;

        /// <summary>The chosen item under the name the editors give it: the <see cref="SelectedValue"/>.</summary>
        public static readonly DependencyProperty ValueProperty = SelectedValueProperty;

        public static readonly DependencyProperty VerticalOrientationProperty =
            DependencyProperty.Register("VerticalOrientation", typeof(VerticalAlignment), typeof(CollectionContentItem), new PropertyMetadata(VerticalAlignment.Center));

        public static readonly DependencyProperty CanBeDisabledProperty =
            DependencyProperty.Register("CanBeDisabled", typeof(bool), typeof(CollectionContentItem));

        public static readonly DependencyProperty IsAllowDisabledListProperty =
            DependencyProperty.Register("IsAllowDisabledList", typeof(bool), typeof(CollectionContentItem));

        public static readonly DependencyProperty InformationTextProperty =
            DependencyProperty.Register("InformationText", typeof(string), typeof(CollectionContentItem));

        public static readonly DependencyProperty InformationIconHoverTextProperty =
            DependencyProperty.Register("InformationIconHoverText", typeof(string), typeof(CollectionContentItem));

        public static readonly DependencyProperty InformationIconVisibleProperty =
            DependencyProperty.Register("InformationIconVisible", typeof(bool), typeof(CollectionContentItem));

        public static readonly DependencyProperty InformationTextWidthProperty =
            DependencyProperty.Register("InformationTextWidth", typeof(GridLength), typeof(CollectionContentItem), new PropertyMetadata(GridLength.Auto));

        public static readonly DependencyProperty VisibilityProperty =
            DependencyProperty.Register("Visibility", typeof(Visibility), typeof(CollectionContentItem), new PropertyMetadata(Visibility.Visible));

        /// <summary>The list's label under the name the editors give it: the <see cref="ValueContentItem.Label"/>.</summary>
        public string DisplayName
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        public IEnumerable ItemsSource
        {
            get { return Collection; }
            set { Collection = value; }
        }

        public object Value
        {
            get { return SelectedValue; }
            set { SelectedValue = value; }
        }

        public VerticalAlignment VerticalOrientation
        {
            get { return (VerticalAlignment)GetValue(VerticalOrientationProperty); }
            set { SetValue(VerticalOrientationProperty, value); }
        }

        public bool CanBeDisabled
        {
            get { return (bool)GetValue(CanBeDisabledProperty); }
            set { SetValue(CanBeDisabledProperty, value); }
        }

        public bool IsAllowDisabledList
        {
            get { return (bool)GetValue(IsAllowDisabledListProperty); }
            set { SetValue(IsAllowDisabledListProperty, value); }
        }

        public string InformationText
        {
            get { return (string)GetValue(InformationTextProperty); }
            set { SetValue(InformationTextProperty, value); }
        }

        public string InformationIconHoverText
        {
            get { return (string)GetValue(InformationIconHoverTextProperty); }
            set { SetValue(InformationIconHoverTextProperty, value); }
        }

        public bool InformationIconVisible
        {
            get { return (bool)GetValue(InformationIconVisibleProperty); }
            set { SetValue(InformationIconVisibleProperty, value); }
        }

        public GridLength InformationTextWidth
        {
            get { return (GridLength)GetValue(InformationTextWidthProperty); }
            set { SetValue(InformationTextWidthProperty, value); }
        }

        public Visibility Visibility
        {
            get { return (Visibility)GetValue(VisibilityProperty); }
            set { SetValue(VisibilityProperty, value); }
        }
    }
}
