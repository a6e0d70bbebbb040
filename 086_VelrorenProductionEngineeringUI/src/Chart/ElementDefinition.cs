using System;
using System.Windows;
using System.Windows.Media;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.UI.Tree;

namespace Velroren.Production.Engineering.UI.Chart
{
    public abstract class ElementDefinition : TreeItemViewModel
    {
        private bool _suspendUpdate;

        /// <summary>
        /// The token's action clears the flag first and then runs action. Notifications raised
        /// inside action therefore go out, but those dropped while suspended are not replayed.
        /// </summary>
        public IDisposable SuspendPropertyChangedUpdate(Action action = null)
        {
            var token = new Action(() =>
            {
                _suspendUpdate = false;

                if (action != null)
                {
                    action();
                }
            });

            // The flag is a single bool, not a counter. With nested suspensions, the first token
            // to run its action ends suppression for all of them.
            _suspendUpdate = true;

            var disposableToken = new DisposableToken(token);

            return disposableToken;
        }

        #region Fields

        /// <summary>
        /// This is backing field for Node name (Shown in tree). Whenever node text is edited then property is wrritten first, while <see cref="DisplayName"/>
        /// is written after dialog closed
        /// </summary>
        private string _title;

        #endregion

        #region c'tor

        public FontViewModel Font { get; private set; }

        #endregion

        #region Construction

        internal ElementDefinition(ElementDefinition parent, string title)
            : base(parent, null, false)
        {
            _title = title;
            DisplayName = title;
            // Font is registered as content, and the subscription below re-raises any of its
            // changes as a "Font" change on this element.
            Font = RegisterContent(new FontViewModel());

            RegisterSubscription(
                new NotifyPropertyChangedSubscription(Font, Font_PropertyChanged));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Tree Item specific icons
        /// </summary>
        public override ImageSource Image
        {
            get { return null; }
        }

        /// <summary>
        /// Flag to indicate whether CheckBox Icon can be displayed or not in tree
        /// defaults to true, but can be overriden when required on specific child implementation for tree item view model 
        /// prior to display.
        /// </summary>
        public override bool IsCheckBoxVisible
        {
            get { return true; }
        }

        /// <summary>
        /// This Text is used in UI to display current node text (To Rename node, update this property)
        /// This is marked as <see cref="virtual"/> as SelectableContent may want to add additional checks in property setter
        /// </summary>
        public virtual string Title
        {
            get { return _title; }
            set 
            {
                if (_title != value)
                {
                    _title = value;
                    OnPropertyChanged("Title");
                }
            }
        }

        /// <summary>
        /// Returns false for tree and layout state properties and the current selection for
        /// IsSelected. Every other name is passed to IsActiveElementTrigger.
        /// </summary>
        internal bool IsActiveElementProperty(string property)
        {
            switch (property)
            {
                case "IsActive":
                case "IsVisible":
                case "ChildNodes":
                case "IsExpanded":
                case "Background":
                case "CheckBoxFilterstate":
                case "IsEnabled":
                case "IsDrag":
                case "IsInEditMode":
                case "MenuItems":
                case "Parent":
                case "Options":
                case "Index":
                case "SelectedNodes":
                    return false;
                case "IsSelected":
                    return IsSelected;
                default:
                    return IsActiveElementTrigger( property ); 
            }
        }

        /// <summary>
        /// Derived elements override this to exclude their own properties. The default counts every
        /// unlisted property.
        /// </summary>
        protected virtual bool IsActiveElementTrigger( string property )
        {
            return true;
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Overrides validation logic, element definitions are always valid
        /// </summary>
        /// <returns></returns>
        protected override bool OnValidate()
        {
            return true;
        }

        private void Font_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnPropertyChanged("Font");
        }

        protected override void OnPropertyChanged(string property)
        {
            // While suspended, notifications are dropped, not queued.
            if (_suspendUpdate)
            {
                return;
            }

            base.OnPropertyChanged(property);
        }

        #endregion
    }
}
