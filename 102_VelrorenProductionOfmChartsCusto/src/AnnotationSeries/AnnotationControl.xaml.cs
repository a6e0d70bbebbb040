/*
 * A WPF user control that stands in front of another element and passes its own mouse input on to
 * that element, while holding dependency properties for how a comment is shown. Each mouse handler
 * marks the incoming event handled and raises a newly built event of the matching routed type on
 * UnderlyingElement, so that element reacts as if it had been used directly. A press also raises
 * PropertyChanged with the name "MouseDown" for listeners. The constructor stores both references
 * before InitializeComponent runs.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.CustomSeries.Annotations;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.CustomSeries.AnnotationSeries
{
    /// <summary>
    /// Interaction logic for AnnotationControl.xaml
    /// </summary>
    public partial class AnnotationControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Receives every forwarded mouse event, so it must be non-null before any handler fires.
        /// </summary>
        public FrameworkElement UnderlyingElement { get; set; }

        public XamDataChart Chart { get; set; }

        /// <summary>
        /// References are assigned before InitializeComponent, so they are already set while the
        /// markup loads.
        /// </summary>
        public AnnotationControl(FrameworkElement uiElement, XamDataChart chart)
        {
            Chart = chart;
            UnderlyingElement = uiElement;
            InitializeComponent();
        }

        /// <summary>
        /// Defaults to true.
        /// </summary>
        public static readonly DependencyProperty ShowCommentProperty = DependencyProperty.Register("ShowComment", typeof(bool), typeof(AnnotationControl), new PropertyMetadata(true));

        public bool ShowComment
        {
            get { return (bool)GetValue(ShowCommentProperty); }
            set
            {
                SetValue(ShowCommentProperty, value);
            }
        }

        public static readonly DependencyProperty ShowAnnotationIndexProperty = DependencyProperty.Register("ShowAnnotationIndex", typeof(bool), typeof(AnnotationControl), new PropertyMetadata(true));

        public bool ShowAnnotationIndex
        {
            get { return (bool)GetValue(ShowAnnotationIndexProperty); }
            set
            {
                SetValue(ShowAnnotationIndexProperty, value);
            }
        }

        /// <summary>
        /// Defaults to true, so comments are vertical unless this is set otherwise.
        /// </summary>
        public static readonly DependencyProperty IsCommentVerticalProperty = DependencyProperty.Register("IsCommentVertical", typeof(bool), typeof(AnnotationControl), new PropertyMetadata(true));

        public bool IsCommentVertical
        {
            get { return (bool)GetValue(IsCommentVerticalProperty); }
            set
            {
                SetValue(IsCommentVerticalProperty, value);
            }
        }

        /// <summary>
        /// Defaults to the string "Comment".
        /// </summary>
        public static readonly DependencyProperty TextTypeProperty = DependencyProperty.Register("TextType", typeof(string), typeof(AnnotationControl), new PropertyMetadata("Comment"));

        public string TextType
        {
            get { return (string)GetValue(TextTypeProperty); }
            set { SetValue(TextTypeProperty, value); }
        }

        /// <summary>
        /// A fresh left-button-down event is built instead of re-raising e, so the underlying
        /// element always sees a left press stamped with the current tick count, whichever button
        /// was pressed. Marking e handled stops the original from bubbling further. The "MouseDown"
        /// notification is not a real property name; it only signals a press.
        /// </summary>
        private void AnnotationControlOnMouseDown(object sender, MouseButtonEventArgs e)
        {
            MouseEventArgs de = new MouseButtonEventArgs(Mouse.PrimaryDevice, Environment.TickCount, MouseButton.Left) { RoutedEvent = MouseLeftButtonDownEvent };
            this.UnderlyingElement.RaiseEvent(de);
            e.Handled = true;
            OnPropertyChanged("MouseDown");
        }
        /// <summary>
        /// Forwarded the same way. The new event carries no position, so a handler reading it gets
        /// the position from the primary mouse device.
        /// </summary>
        private void AnnotationControlOnMouseMove(object sender, MouseEventArgs e)
        {
            MouseEventArgs de = new MouseEventArgs(Mouse.PrimaryDevice, Environment.TickCount) { RoutedEvent = MouseMoveEvent };
            this.UnderlyingElement.RaiseEvent(de);
            e.Handled = true;
        }
        /// <summary>
        /// Like the press, this is always reported as a left-button release.
        /// </summary>
        private void AnnotationControlOnMouseUp(object sender, MouseButtonEventArgs e)
        {
            MouseEventArgs de = new MouseButtonEventArgs(Mouse.PrimaryDevice, Environment.TickCount, MouseButton.Left) { RoutedEvent = MouseLeftButtonUpEvent };
            this.UnderlyingElement.RaiseEvent(de);
            e.Handled = true;
        }

        /// <summary>
        /// Enter and leave are passed on so the underlying element can run its hover handling.
        /// </summary>
        private void AnnotationControlOnMouseEnter(object sender, MouseEventArgs e)
        {
            MouseEventArgs de = new MouseEventArgs(Mouse.PrimaryDevice, Environment.TickCount) { RoutedEvent = MouseEnterEvent };
            this.UnderlyingElement.RaiseEvent(de);
            e.Handled = true;
        }

        private void AnnotationControlOnMouseLeave(object sender, MouseEventArgs e)
        {
            MouseEventArgs de = new MouseEventArgs(Mouse.PrimaryDevice, Environment.TickCount) { RoutedEvent = MouseLeaveEvent };
            this.UnderlyingElement.RaiseEvent(de);
            e.Handled = true;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName supplies the calling member's name when none is passed.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Defaults to null until a view model is assigned.
        /// </summary>
        public static readonly DependencyProperty FontViewModelProperty = DependencyProperty.Register("FontViewModel", typeof(TextBoxViewModel), typeof(AnnotationControl),
            new PropertyMetadata(null));

        public TextBoxViewModel FontViewModel
        {
            get { return (TextBoxViewModel)GetValue(FontViewModelProperty); }
            set { SetValue(FontViewModelProperty, value); }
        }
    }
}
