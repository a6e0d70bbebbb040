// Stand-in for Infragistics WPF (InfragisticsWPF.Editors), which can't be had here: the base of
// value editors. An editor is embedded when a host such as a grid cell sets IsEmbedded; its focus
// site is the template part PART_FocusSite, or the editor itself when the template has none.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Infragistics.Windows.Editors
{
    [TemplatePart(Name = "PART_FocusSite", Type = typeof(FrameworkElement))]
    public abstract partial class ValueEditor : Control
    {
        public static readonly DependencyProperty ValueTypeProperty = DependencyProperty.Register(
            "ValueType", typeof(Type), typeof(ValueEditor), new FrameworkPropertyMetadata(typeof(string)));

        public static readonly DependencyProperty IsEmbeddedProperty = DependencyProperty.Register(
            "IsEmbedded", typeof(bool), typeof(ValueEditor), new FrameworkPropertyMetadata(KnownBoxes.FalseBox));

        private object focusSite;

        /// <summary>True when the editor is hosted inside another control, e.g. a grid cell.</summary>
        public bool IsEmbedded
        {
            get { return (bool)GetValue(IsEmbeddedProperty); }
            set { SetValue(IsEmbeddedProperty, value); }
        }

        /// <summary>The element that takes the keyboard focus when the editor gets it.</summary>
        public object FocusSite
        {
            get { return focusSite; }
        }

        public abstract bool CanEditType(Type type);

        public abstract bool CanRenderType(Type type);

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            var site = (object)GetTemplateChild("PART_FocusSite") ?? this;
            if (ReferenceEquals(site, focusSite))
            {
                return;
            }

            focusSite = site;
            OnFocusSiteChanged();
        }

        /// <summary>Called after FocusSite has changed.</summary>
        protected virtual void OnFocusSiteChanged()
        {
        }
    }
}
