using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using System.Windows.Media;

namespace Velroren.Production.Engineering.UI.Ribbon
{
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.StandardDomain;

    /// <summary>
    /// Defines a base class for all ribbon items or ribbon menu items.
    /// </summary>
    [DebuggerDisplay("Label = {Label}, Name = {Name}")]
    [Obfuscation(ApplyToMembers = false, Exclude = true, Feature = "renaming", StripAfterObfuscation = true)]
    public abstract class ElementDefinition : ViewModel, IComparable<ElementDefinition>, ICloneable
    {
        /// <summary>
        /// A label that starts with this marker flags the element as first priority. The marker is
        /// stripped from the shown label, and every occurrence of it is removed, not only the
        /// leading one.
        /// </summary>
        private const string PRIORITYKEY = "%5ABB7866-0A05-443A-B33E-552B62692FCD%::";
        private static readonly WorkspaceType[] AVAILABLEWORKSPACETYPES;

        private bool _isVisible;
        private ICommand _command;
        private object _commandParameter;
        private ImageSource _smallIcon;
        private ImageSource _largeIcon;
        private bool _isQuickAccess;
        private string _keyTipAccessText;
        private WorkspaceType[] _supportedWorkspaceTypes;

        static ElementDefinition()
        {
            // WorkspaceType.Unknown is left out, so this array lists only the concrete workspace
            // types. It serves as the default support list and as the reference set for
            // SupportsAllWorkspaceTypes.
            AVAILABLEWORKSPACETYPES =
                Enum.GetValues(typeof(WorkspaceType))
                    .Cast<WorkspaceType>()
                    .Where(type => type != WorkspaceType.Unknown)
                    .ToArray();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ElementDefinition"/> class.
        /// </summary>
        protected ElementDefinition(string label)
            : this(label, null, null, null, null, null)
        {
        }

        protected ElementDefinition(string label, ICommand command, object commandParameter, ImageSource smallIcon, ImageSource largeIcon, string toolTip)
        {
            this.Label = label;
            // The name is unique per instance: the runtime type name followed by the 32 hex digits
            // of a new GUID. Equality and hashing rest on it, so two separately built elements
            // never compare equal.
            this.Name = string.Format("{0}{1}", this.GetType().Name, Guid.NewGuid().ToString().Replace("-", string.Empty));
            this.Command = command;
            this.CommandParameter = commandParameter;
            this.SmallIcon = smallIcon;
            this.LargeIcon = largeIcon;
            this.ToolTip = toolTip;
            // int.MaxValue makes elements without an assigned priority sort after all others in
            // CompareTo.
            this.PriorityIndex = int.MaxValue;
            this.IsVisible = true;

            if (label != null)
            {
                if (label.StartsWith(PRIORITYKEY))
                {
                    this.Label = label.Replace(PRIORITYKEY, string.Empty);
                    this.IsFirstPriority = true;
                }
            }

            // This assigns the shared static array itself, so changing its elements through the
            // getter would change the default for every element.
            _supportedWorkspaceTypes = AVAILABLEWORKSPACETYPES;
        }

        public override string Title
        {
            get { return Label; }
        }

        public bool IsQuickAccess
        {
            get
            {
                return _isQuickAccess;
            }

            set
            {
                if (_isQuickAccess != value)
                {
                    _isQuickAccess = value;
                    this.OnPropertyChanged("IsQuickAccess");
                }
            }
        }

        /// <summary>
        /// Gets the Name.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the Label.
        /// </summary>
        public string Label { get; protected set; }

        /// <summary>
        /// Gets the ToolTip.
        /// </summary>
        public string ToolTip { get; protected set; }

        /// <summary>
        /// Gets or sets the Command.
        /// </summary>
        public ICommand Command
        {
            get
            {
                return _command;
            }
            set
            {
                if (!ReferenceEquals(_command, value))
                {
                    _command = value;

                    this.OnPropertyChanged("Command");
                }
            }
        }

        /// <summary>
        /// Gets or sets the CommandParameter.
        /// </summary>
        public object CommandParameter
        {
            get
            {
                return _commandParameter;
            }
            protected set
            {
                // For object operands != compares references, so an equal value boxed anew still
                // counts as a change and raises the event.
                if (_commandParameter != value)
                {
                    _commandParameter = value;

                    this.OnPropertyChanged("CommandParameter");
                }
            }
        }

        /// <summary>
        /// Gets or sets the quick access small icon of this ribbon item definition.
        /// </summary>
        public ImageSource QuickAccessSmallIcon { get; set; }

        /// <summary>
        /// Gets or sets the quick access large icon of this ribbon item definition.
        /// </summary>
        public ImageSource QuickAccessLargeIcon { get; set; }

        /// <summary>
        /// Gets or sets the small icon of this ribbon item definition.
        /// </summary>
        public ImageSource SmallIcon
        {
            get
            {
                return _smallIcon;
            }
            protected set
            {
                if (!Equals(_smallIcon, value))
                {
                    _smallIcon = value;

                    this.OnPropertyChanged("SmallIcon");
                }
            }
        }

        /// <summary>
        /// Gets or sets the large icon of this ribbon item definition.
        /// </summary>
        public ImageSource LargeIcon
        {
            get
            {
                return _largeIcon;
            }

            protected set
            {
                if (!Equals(_largeIcon, value))
                {
                    _largeIcon = value;

                    this.OnPropertyChanged("LargeIcon");
                }
            }
        }

        /// <summary>
        /// Gets or sets the KeyTipAccessText.
        /// </summary>
        public string KeyTipAccessText
        {
            get
            {
                return _keyTipAccessText;
            }
            set
            {
                if (_keyTipAccessText != value)
                {
                    _keyTipAccessText = value;

                    this.OnPropertyChanged("KeyTipAccessText");
                }
            }
        }

        /// <summary>
        /// Gets or sets the GroupKey.
        /// </summary>
        public string GroupKey { get; set; }

        /// <summary>
        /// Gets or sets the supported workspace types.
        /// </summary>
        public WorkspaceType[] SupportedWorkspaceTypes
        {
            get { return _supportedWorkspaceTypes; }
            set
            {
                // Null or empty falls back to all concrete types, so after construction the getter
                // never yields null or an empty array. The event is raised even when the value is
                // unchanged.
                if (value == null || value.Length == 0)
                {
                    _supportedWorkspaceTypes = AVAILABLEWORKSPACETYPES;
                }
                else
                {
                    _supportedWorkspaceTypes = value;
                }
                
                OnPropertyChanged("SupportedWorkspaceTypes");
            }
        }

        /// <summary>
        /// Gets if this element definition support all workspace types.
        /// </summary>
        public bool SupportsAllWorkspaceTypes
        {
            get
            {
                if (SupportedWorkspaceTypes == null || SupportedWorkspaceTypes.Length < 1)
                {
                    return true;
                }

                // This is true only when every concrete type is listed; duplicates and extra
                // entries do not matter. An array holding only WorkspaceType.Unknown gives false,
                // because Unknown is not among the concrete types.
                return !AVAILABLEWORKSPACETYPES
                    .Except(SupportedWorkspaceTypes)
                    .Any();
            }
        }

        internal int PriorityIndex { get; set; }

        internal bool IsFirstPriority { get; private set; }

        internal bool IsVisible
        {
            get
            {
                return _isVisible;
            }

            set
            {
                if (_isVisible != value)
                {
                    _isVisible = value;
                    this.OnPropertyChanged("IsVisible");
                }
            }
        }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        public static bool operator ==(ElementDefinition p1, object p2)
        {
            // ReferenceEquals avoids calling this operator again, and it also makes two nulls
            // equal.
            if (ReferenceEquals(p1, p2))
            {
                return true;
            }

            if (ReferenceEquals(p1, null) || ReferenceEquals(p2, null))
            {
                return false;
            }

            return p1.Equals(p2);
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        public static bool operator !=(ElementDefinition p1, object p2)
        {
            return !(p1 == p2);
        }

        /// <summary>
        /// This is a shallow copy. The clone keeps the same Name, so it equals and hashes like the
        /// original, and it shares the command, the icons and the workspace array.
        /// </summary>
        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The exact runtime type must match, so an element never equals an instance of a
            // derived or sibling type with the same name.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            ElementDefinition other = (ElementDefinition)obj;
            return other.Name == this.Name;
        }

        public override int GetHashCode()
        {
            // Name is set only in the constructor, so the hash stays stable while the element sits
            // in a hash-based collection.
            return Name.GetHashCode();
        }

        public int CompareTo(ElementDefinition other)
        {
            // A null other throws. Elements with equal PriorityIndex, including the int.MaxValue
            // default, compare as 0.
            return this.PriorityIndex.CompareTo(other.PriorityIndex);
        }

        /// <summary>
        /// This repeats the constructor's marker handling. IsFirstPriority is only ever set to true
        /// here and is never reset by a later plain label.
        /// </summary>
        protected void SetLabel(string label)
        {
            this.Label = label;

            if (label != null)
            {
                if (label.StartsWith(PRIORITYKEY))
                {
                    this.Label = label.Replace(PRIORITYKEY, string.Empty);
                    this.IsFirstPriority = true;
                }
            }

            this.OnPropertyChanged("Label");
        }
    }
}
