using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Infragistics;
using Infragistics.Windows;
using Infragistics.Windows.Editors;

namespace Infragistics.Windows.Samples
{
    /// <summary>
    ///     This editor edits any value of any type.
    /// </summary>
    [TemplatePart(Name = "PART_FocusBefore", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_FocusAfter", Type = typeof(FrameworkElement))]
    public class ControlHostEditor : ValueEditor
    {
        private FrameworkElement _focusBefore, _focusAfter;
        private IInputElement _focusSite;

        #region Constructor

        static ControlHostEditor()
        {
            // Read-only properties are exposed through their key's DependencyProperty. The key
            // fields are static field initializers, so they already exist when this static
            // constructor runs.
            HasRenderDataTemplateProperty = HasRenderDataTemplatePropertyKey.DependencyProperty;

            RenderDataTemplateProperty = DependencyProperty.Register("RenderDataTemplate", typeof(DataTemplate), typeof(ControlHostEditor),
                new FrameworkPropertyMetadata((DataTemplate)null, ControlHostEditor.OnRenderDataTemplateChanged));

            HasEditDataTemplateProperty = HasEditDataTemplatePropertyKey.DependencyProperty;

            EditDataTemplateProperty = DependencyProperty.Register("EditDataTemplate", typeof(DataTemplate), typeof(ControlHostEditor),
                new FrameworkPropertyMetadata((DataTemplate)null, ControlHostEditor.OnEditDataTemplateChanged));

            EditorProperty = EditorPropertyKey.DependencyProperty;

            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ControlHostEditor), new FrameworkPropertyMetadata(typeof(ControlHostEditor)));

            ControlHostEditor.HorizontalContentAlignmentProperty.OverrideMetadata(typeof(ControlHostEditor), new FrameworkPropertyMetadata(KnownBoxes.HorizontalAlignmentStretchBox));
            ControlHostEditor.VerticalContentAlignmentProperty.OverrideMetadata(typeof(ControlHostEditor), new FrameworkPropertyMetadata(KnownBoxes.VerticalAlignmentStretchBox));
            // ValueType defaults to object because CanEditType and CanRenderType accept every
            // type.
            ControlHostEditor.ValueTypeProperty.OverrideMetadata(typeof(ControlHostEditor), new FrameworkPropertyMetadata(typeof(object)));
        }

        /// <summary>
        ///     Initializes a new instance of the ControlHostEditor class.
        /// </summary>
        public ControlHostEditor()
        {
            // Setting the inherited attached property on the editor itself makes it the root of
            // the value its template content inherits. GetEditor then returns this instance for
            // any element in the template, and null outside any editor.
            SetValue(ControlHostEditor.EditorPropertyKey, this);
        }

        #endregion //Constructor

        #region Constraints
        #region CanEditType
        /// <summary>
        /// Called to determine if the editor can be used with the data type of a value currently being edited.
        /// </summary>
        /// <param name="type">Data type of a value to edit</param>
        /// <returns>True if the editor can be used to edit/display values of the specified type.</returns>
        public override bool CanEditType(Type type)
        {
            // Accepts every type; the templates decide how a value is shown and edited.
            return true;
        }
        #endregion //CanEditType

        #region CanRenderType
        /// <summary>
        /// Called to determine if the editor can be used to render the value in a read-only mode.
        /// </summary>
        /// <param name="type">Data type of a value to render</param>
        /// <returns>True if the editor can be used to render values of the specified type.</returns>
        public override bool CanRenderType(Type type)
        {
            return true;
        }
        #endregion //CanRenderType
        #endregion //Constraints

        #region Base Class Overrides

        #region OnApplyTemplate
        /// <summary>
        /// This method is invoked when the ApplyTemplate method is invoked.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Both parts are optional. A template without them gives null, and the checks below
            // and the comparisons in OnKeyDown allow for that.
            _focusBefore = this.GetTemplateChild("PART_FocusBefore") as FrameworkElement;
            _focusAfter  = this.GetTemplateChild("PART_FocusAfter")  as FrameworkElement;

            // If non embedded, template said so, but there is no way to express it in a Style. Doing in code.
            if (IsEmbedded == false)
            {
                if (_focusBefore != null)
                    _focusBefore.Visibility = Visibility.Collapsed;

                if (_focusAfter != null)
                    _focusAfter.Visibility = Visibility.Collapsed;
            }
        }
        #endregion //OnApplyTemplate

        #region OnFocusSiteChanged
        /// <summary>
        /// To be implemented by derived classes to detect changes to the value of the FocusSite property.
        /// </summary>
        protected override void OnFocusSiteChanged()
        {
            base.OnFocusSiteChanged();

            // The handler is detached from the old focus site before attaching to the new one.
            // Without this, a replaced site would keep forwarding focus and keep this editor
            // referenced.
            if (_focusSite != null)
                _focusSite.GotKeyboardFocus -= OnFocusSiteGotKeyboardFocus;

            // A FocusSite that is not an IInputElement is dropped, so no forwarding happens for
            // it.
            _focusSite = FocusSite as IInputElement;

            if (_focusSite != null)
                _focusSite.GotKeyboardFocus += OnFocusSiteGotKeyboardFocus;
        }
        #endregion //OnFocusSiteChanged

        #region OnKeyDown
        /// <summary>
        /// Invoked when a key is pressed while the editor has keyboard focus.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // When embedded, Tab and Shift+Tab move focus between the elements inside the editor.
            if (e.Key == Key.Tab && IsEmbedded)
            {
                Boolean next;

                // Only plain Tab (next) and Shift+Tab (previous) are handled. Ctrl+Tab and other
                // combinations return at once and skip base.OnKeyDown, so the base editor never
                // sees them either.
                if (Keyboard.Modifiers == ModifierKeys.None)
                    next = true;
                else if (Keyboard.Modifiers == ModifierKeys.Shift)
                    next = false;
                else
                    return;

                // The focused element is captured before moving so the result can be compared with
                // it afterwards.
                IInputElement focused = Keyboard.FocusedElement;

                // Tab is consumed only when focus really moved to a different element that is not
                // one of the two sentinel parts. If focus stays put or lands on PART_FocusBefore
                // or PART_FocusAfter, the content's edge was reached, so the key goes on unhandled
                // and the host can move to the next cell.
                if (ControlHostEditor.MoveFocus(focused, next)
                    && focused != Keyboard.FocusedElement
                    && Keyboard.FocusedElement != _focusBefore
                    && Keyboard.FocusedElement != _focusAfter)
                    e.Handled = true;
            }

            // Runs for every key except Tab with extra modifiers, which returned above. It also
            // runs after a handled Tab, leaving the base editor to check e.Handled.
            base.OnKeyDown(e);
        }
        #endregion // OnKeyDown
        #endregion //Base Class Overrides

        #region Public Properties

        #region HasRenderDataTemplate

        private static readonly DependencyPropertyKey HasRenderDataTemplatePropertyKey = DependencyProperty.RegisterReadOnly("HasRenderDataTemplate", typeof(bool), typeof(ControlHostEditor),
            new FrameworkPropertyMetadata(KnownBoxes.FalseBox));

        /// <summary>
        /// Identifies the <see cref="HasRenderDataTemplate"/> dependency property
        /// </summary>
        public static readonly DependencyProperty HasRenderDataTemplateProperty;

        /// <summary>
        /// Returns a boolean indicating if the <see cref="RenderDataTemplate"/> was set.
        /// </summary>
        [Description("Returns a boolean indicating if the RenderDataTemplate was set.")]
        [Category("Behavior")]
        [Bindable(true)]
        [ReadOnly(true)]
        public bool HasRenderDataTemplate
        {
            get
            {
                return (bool)this.GetValue(ControlHostEditor.HasRenderDataTemplateProperty);
            }
        }

        private static void OnRenderDataTemplateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Setting UnsetValue clears the local value instead of storing false, so
            // HasRenderDataTemplate falls back to the registered default of false. A null template
            // therefore reads as false, and any non-null template reads as true.
            d.SetValue(HasRenderDataTemplatePropertyKey, e.NewValue != null ? KnownBoxes.TrueBox : DependencyProperty.UnsetValue);
        }
        #endregion //HasRenderDataTemplate        
        #region RenderDataTemplate

        /// <summary>
        /// Identifies the <see cref="RenderDataTemplate"/> dependency property
        /// </summary>
        public static readonly DependencyProperty RenderDataTemplateProperty;

        /// <summary>
        /// Returns or sets the template used to provide the template when in edit mode
        /// </summary>
        /// <seealso cref="RenderDataTemplateProperty"/>
        [Description("Returns or sets the template used to provide the template when in edit mode")]
        [Category("Behavior")]
        [Bindable(true)]
        public DataTemplate RenderDataTemplate
        {
            get
            {
                return (DataTemplate)this.GetValue(RenderDataTemplateProperty);
            }

            set
            {
                this.SetValue(RenderDataTemplateProperty, value);
            }
        }
        #endregion //RenderDataTemplate

        #region HasEditDataTemplate

        private static readonly DependencyPropertyKey HasEditDataTemplatePropertyKey = DependencyProperty.RegisterReadOnly("HasEditDataTemplate", typeof(bool), typeof(ControlHostEditor),
            new FrameworkPropertyMetadata(KnownBoxes.FalseBox));

        /// <summary>
        /// Identifies the <see cref="HasEditDataTemplate"/> dependency property
        /// </summary>
        public static readonly DependencyProperty HasEditDataTemplateProperty;

        /// <summary>
        /// Returns a boolean indicating if the <see cref="EditDataTemplate"/> was set.
        /// </summary>
        [Description("Returns a boolean indicating if the EditDataTemplate was set.")]
        [Category("Behavior")]
        [Bindable(true)]
        [ReadOnly(true)]
        public bool HasEditDataTemplate
        {
            get
            {
                return (bool)this.GetValue(ControlHostEditor.HasEditDataTemplateProperty);
            }
        }

        private static void OnEditDataTemplateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Works the same way as the RenderDataTemplate handler: null clears the flag back to
            // its default of false, and any template sets it to true.
            d.SetValue(HasEditDataTemplatePropertyKey, e.NewValue != null ? KnownBoxes.TrueBox : DependencyProperty.UnsetValue);
        }
        #endregion //HasEditDataTemplate        

        #region EditDataTemplate

        /// <summary>
        /// Identifies the <see cref="EditDataTemplate"/> dependency property
        /// </summary>
        public static readonly DependencyProperty EditDataTemplateProperty;

        /// <summary>
        /// Returns or sets the template used to provide the template when in edit mode
        /// </summary>
        /// <seealso cref="EditDataTemplateProperty"/>
        [Description("Returns or sets the template used to provide the template when in edit mode")]
        [Category("Behavior")]
        [Bindable(true)]
        public DataTemplate EditDataTemplate
        {
            get
            {
                return (DataTemplate)this.GetValue(EditDataTemplateProperty);
            }

            set
            {
                this.SetValue(EditDataTemplateProperty, value);
            }
        }
        #endregion //EditDataTemplate
        #endregion //Public Properties

        #region Internal Methods

        #region GetEditor
        /// <summary>
        /// Gets the <see cref="ControlHostEditor"/> that hosts the specified element.
        /// </summary>
        public static ControlHostEditor GetEditor(DependencyObject d)
        {
            return (ControlHostEditor)d.GetValue(EditorProperty);
        }

        #endregion //GetEditor      
        #region MoveFocus

        private static Boolean MoveFocus(IInputElement src, Boolean next)
        {
            return ControlHostEditor.MoveFocus(src, next? FocusNavigationDirection.Next : FocusNavigationDirection.Previous);
        }

        private static Boolean MoveFocus(IInputElement src, FocusNavigationDirection direction)
        {
            // A TraversalRequest can only be run through a FrameworkElement or a
            // FrameworkContentElement. Any other IInputElement, or null, gives false without
            // moving focus.
            FrameworkElement srcFE = src as FrameworkElement;
            TraversalRequest request = new TraversalRequest(direction);

            if (srcFE != null)
                return srcFE.MoveFocus(request);

            FrameworkContentElement srcFCE = src as FrameworkContentElement;

            return srcFCE != null && srcFCE.MoveFocus(request);
        }

        /// <summary>
        /// Inherits pushes the editor reference down to every element in the template, so GetEditor
        /// works from any descendant. OverridesInheritanceBehavior lets the value cross boundaries
        /// such as popups, which would otherwise stop inheritance.
        /// </summary>
        private static readonly DependencyPropertyKey EditorPropertyKey = DependencyProperty.RegisterAttachedReadOnly("Editor", typeof(ControlHostEditor),
            typeof(ControlHostEditor), new FrameworkPropertyMetadata(null,
                FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.OverridesInheritanceBehavior),
            null);

        /// <summary>
        /// Identifies the attached <see cref="ControlHostEditor"/> DependencyProperty 
        /// which is inherited from this editor to all controls embedded in its template.
        /// </summary>
        public static readonly DependencyProperty EditorProperty;
        #endregion //MoveFocus
        #endregion //Internal Methods

        #region Private Events
        private void OnFocusSiteGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // When the FocusSite itself gets keyboard focus, pass it on to its first or last element.
            if (e.NewFocus == _focusSite)
                ControlHostEditor.MoveFocus(_focusSite, Keyboard.IsKeyDown(Key.Tab) && Keyboard.Modifiers == ModifierKeys.Shift ? FocusNavigationDirection.Last : FocusNavigationDirection.First);
        }
        #endregion Private Events
    }
}
