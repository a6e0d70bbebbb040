using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.UI.Ribbon
{
    /// <summary>
    /// An ButtonDefinition is a ribbon item that is displayed as button
    /// when added to a <see cref="CommandRibbonButtonGroup"/> item.
    /// </summary>
    public class ButtonDefinition : ElementDefinition
    {
        #region Local Variables
        /// <summary>
        /// Flag for ip the ButtonDefinition in the RibbonButtonsDropDownGallery is checked.
        /// </summary>
        private bool _isChecked;

        /// <summary>
        /// The button size to use by default for this element definition.
        /// </summary>
        private readonly ButtonSize _defaultSize;
        #endregion
        
        #region Construction and initilalization

        /// <summary>
        /// Creates a new instance of <see cref="ButtonDefinition"/> using the specified property values.
        /// </summary>
        /// <param name="label">
        /// A string indicating the label text of the corresponding button.
        /// </param>
        /// <param name="command">
        /// A <see cref="ICommand"/> object to be used as the base for the command associated 
        /// with the corresponding button.
        /// </param>
        /// <param name="commandParameter">
        /// An <see cref="Object"/> representing a parameter that will be passed to the command handler of 
        /// the corresponding button.
        /// </param>
        /// <param name="imageKey">
        /// A <see cref="ImageKey"/> object representing the image that will be used as icon for
        /// the corresponding button.
        /// </param>
        /// <param name="toolTip">
        /// The text to use as the tooltip text for the corresponding button.
        /// </param>
        /// <param name="size">
        /// An <see cref="ButtonSize"/> value representing the default size used to display this button.
        /// In Medium and Small size, the Icon is not displayed.
        /// </param>
        public ButtonDefinition(string label, ICommand command, object commandParameter, ImageKey imageKey, string toolTip, ButtonSize size = ButtonSize.Large)
            : this(label, command, commandParameter, imageKey, toolTip, false, size)
        {
         
        }

        /// <summary>
        /// Creates a new instance of <see cref="ButtonDefinition"/> using the specified property values.
        /// </summary>
        /// <param name="label">
        /// A string indicating the label text of the corresponding button.
        /// </param>
        /// <param name="command">
        /// A <see cref="ICommand"/> object to be used as the base for the command associated 
        /// with the corresponding button.
        /// </param>
        /// <param name="commandParameter">
        /// An <see cref="Object"/> representing a parameter that will be passed to the command handler of 
        /// the corresponding button.
        /// </param>
        /// <param name="imageKey">
        /// A <see cref="ImageKey"/> object representing the image that will be used as icon for
        /// the corresponding button.
        /// </param>
        /// <param name="toolTip">
        /// The text to use as the tooltip text for the corresponding button.
        /// </param>
        /// <param name="toggleScope">
        /// Used to drive visibility of the button in a single exclusive or mutli exclusive manner when used in conjunction with a CheckboxDefinition.
        /// </param>
        /// <param name="size">
        /// An <see cref="ButtonSize"/> value representing the default size used to display this button.
        /// In Medium and Small size, the Icon is not displayed.
        /// </param>
        public ButtonDefinition(string label, ICommand command, object commandParameter, ImageKey imageKey, string toolTip, string toggleScope, ButtonSize size = ButtonSize.Large)
            : this(label, command, commandParameter, imageKey, toolTip, false, size)
        {
            // Set after the chained constructor runs. A non-empty scope lets FireElementClicked
            // raise ElementClicked even when a Command is present.
            ToggleScope = toggleScope;
        }

        /// <summary>
        /// Creates a new instance of <see cref="ButtonDefinition"/> using the specified property values.
        /// </summary>
        /// <param name="label">
        /// A string indicating the label text of the corresponding button.
        /// </param>
        /// <param name="command">
        /// A <see cref="ICommand"/> object to be used as the base for the command associated 
        /// with the corresponding button.
        /// </param>
        /// <param name="commandParameter">
        /// An <see cref="Object"/> representing a parameter that will be passed to the command handler of 
        /// the corresponding button.
        /// </param>
        /// <param name="imageKey">
        /// A <see cref="ImageKey"/> object representing the image that will be used as icon for
        /// the corresponding button.
        /// </param>
        /// <param name="toolTip">
        /// The text to use as the tooltip text for the corresponding button.
        /// </param>
        /// <param name="isDraggable">
        /// Indicates if the corresponding button can be dragged to a <see cref="UIPanel"/>.
        /// </param>
        /// <param name="size">
        /// An <see cref="ButtonSize"/> value representing the default size used to display this button.
        /// In Medium and Small size, the Icon is not displayed.
        /// </param>
        public ButtonDefinition(string label, ICommand command, object commandParameter, ImageKey imageKey, string toolTip, bool isDraggable, ButtonSize size = ButtonSize.Large)
            : this(label, command, commandParameter, imageKey != null ? imageKey.ToImageSource(ImageSizes.Small) : null, imageKey != null ? imageKey.ToImageSource(ImageSizes.Large) : null, toolTip, isDraggable, size)
        {

        }

        /// <summary>
        /// Creates a new instance of <see cref="ButtonDefinition"/> using the specified property values.
        /// </summary>
        /// <param name="label">
        /// A string indicating the label text of the corresponding button.
        /// </param>
        /// <param name="command">
        /// A <see cref="ICommand"/> object to be used as the base for the command associated 
        /// with the corresponding button.
        /// </param>
        /// <param name="commandParameter">
        /// An <see cref="Object"/> representing a parameter that will be passed to the command handler of 
        /// the corresponding button.
        /// </param>
        /// <param name="smallIcon">
        /// A <see cref="System.Windows.Media.ImageSource"/> object representing the image that will be used
        /// as small icon for the corresponding button.
        /// </param>
        /// <param name="largeIcon">
        /// A <see cref="System.Windows.Media.ImageSource"/> object representing the image that will be used
        /// as large icon for the corresponding button.
        /// </param>
        /// <param name="toolTip">
        /// The text to use as the tooltip text for the corresponding button.
        /// </param>
        /// <param name="isDraggable">
        /// Indicates if the corresponding button can be dragged to a <see cref="UIPanel"/>.
        /// </param>
        /// <param name="size">
        /// An <see cref="ButtonSize"/> value representing the default size used to display this button.
        /// In Medium and Small size, the Icon is not displayed.
        /// </param>
        public ButtonDefinition(string label, ICommand command, object commandParameter, System.Windows.Media.ImageSource smallIcon, System.Windows.Media.ImageSource largeIcon, string toolTip, bool isDraggable, ButtonSize size = ButtonSize.Large)
            : base(label, command, commandParameter, smallIcon, largeIcon, toolTip)
        {
            // The default is kept so that OverrideSizeIfNecessary can restore it once the override
            // no longer applies.
            _defaultSize = size;
            Size = size;
            IsDraggable = isDraggable;

            // Listens to its own changes so that an IsChecked change also reports
            // ResultCommandParameter, which derived classes compute from IsChecked.
            RegisterSubscription(new NotifyPropertyChangedSubscription(this, ButtonDefinition_PropertyChanged));
        }

        #endregion
        
        #region Data Members

        /// <summary>
        /// Gets the button size to use when displaying this button definition.
        /// In Medium and Small size, the Icon is not displayed.
        /// </summary>
        public ButtonSize Size { get; private set; }

        /// <summary>
        /// Indicates if the corresponding button can be dragged to a <see cref="UIPanel"/>.
        /// </summary>
        public bool IsDraggable { get; private set; }

        /// <summary>
        /// Used to drive visibility of the button in a single exclusive or mutli exclusive manner when used in conjunction with a CheckboxDefinition.
        /// </summary>
        public string ToggleScope { get; private set; }

        /// <summary>
        /// Flag for ip the ButtonDefinition in the RibbonButtonsDropDownGallery is checked.
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                // Raises PropertyChanged only on an actual change, so setting the same value twice
                // notifies nobody.
                if (_isChecked != value)
                {
                    _isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }
        
        /// <summary>
        /// This property will be overridden by derivatin classes to present the command parameter ie; string name/checked state value pair
        /// </summary>
        public virtual object ResultCommandParameter
        {
            // The base type passes the command parameter through unchanged.
            get { return CommandParameter; }
        }
        #endregion

        #region Events management

        /// <summary>
        /// An event raised by the corresponding button when
        /// <see cref="RibbonGroup"/> is clicked.
        /// </summary>
        internal event EventHandler<DataEventArgs<object>> ElementClicked;

        /// <summary>
        /// An event raised by the corresponding button when
        /// it is dragged to a <see cref="UIPanel"/>.
        /// </summary>
        internal event EventHandler<DataEventArgs<object>> ElementDragged;
        #endregion

        #region Public Methods
        /// <summary>
        /// Creates a shallow copy of this <see cref="ElementDefinition"/>.  Primarily used
        /// when creating context menus.  Note that this should only be called in the 
        /// UI thread.  
        /// </summary>
        /// <returns>
        ///  Shallow copy of this <see cref="ElementDefinition"/>.</returns>
        public override object Clone()
        {
            // MemberwiseClone copies the event delegate fields along with everything else.
            // Clearing them stops clicks or drags on the clone from reaching the original's
            // subscribers. The Command, parameter and icons stay shared with the original.
            ButtonDefinition clone = (ButtonDefinition) this.MemberwiseClone();
            clone.ElementClicked = null;
            clone.ElementDragged = null;
            return clone;
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// Raises the <see cref="ElementClicked"/> event.  Called when a ribbon button of
        /// this type is clicked.
        /// </summary>
        /// <param name="parameter">
        /// The event arguments sent from the <see cref="RibbonGroup"/>.
        /// </param>
        internal virtual void FireElementClicked(object parameter)
        {
            // The event is skipped when a Command exists and ToggleScope is null or whitespace,
            // because the command handles the click. Example: Command set with ToggleScope ""
            // raises nothing, Command set with ToggleScope "A" raises the event, and no Command
            // raises the event.
            if (ElementClicked != null)
            {
                if (this.Command == null || !String.IsNullOrWhiteSpace(this.ToggleScope))
                {
                    ElementClicked(this, new DataEventArgs<object>(parameter));
                }
            }
        }

        /// <summary>
        /// Raises the <see cref="ElementDragged"/> event.  Called when a button element
        /// of this type is dragged to a docking panel.
        /// </summary>
        /// <param name="sender">
        /// The object that originated this event.
        /// </param>
        /// <param name="parameter">
        /// Extra data passed to this method that should be forwarded to the UI.
        /// </param>
        internal void FireElementDragged(object sender, object parameter)
        {
            if (ElementDragged != null)
            {
                // The caller's sender is forwarded rather than this definition.
                ElementDragged(sender, new DataEventArgs<object>(parameter));
            }
        }

        /// <summary>
        /// Checks to see if ButtonSize should be overriden and updates accordingly.
        /// </summary>
        /// <param name="useOverride">
        /// A function to indicate if the ButtonSize should be overridden.
        /// </param>
        /// <param name="overrideSize">
        /// The ButtonSize to use if the ButtonSize is overridden.
        /// </param>
        internal void OverrideSizeIfNecessary(Func<bool> useOverride, ButtonSize overrideSize)
        {
            // useOverride is evaluated on every call and must not be null. Example: with a default
            // of Large and an override of Small, true gives Small and false gives Large again.
            Size = useOverride.Invoke() ? overrideSize : _defaultSize;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Lisenter for the PropertyChanged events on this ButtonDefinition object.
        /// </summary>
        /// <param name="sender">
        /// The object that originated this event.
        /// </param>
        /// <param name="e">
        /// The PropertyChangedEventArgs object.
        /// </param>
        private void ButtonDefinition_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The property name is compared as a literal, so renaming IsChecked requires updating
            // this string.
            if (e.PropertyName == "IsChecked")
            {
                OnPropertyChanged("ResultCommandParameter");
            }
        }
        #endregion
    }
}
