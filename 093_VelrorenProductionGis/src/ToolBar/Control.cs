/*
 * Holds the state of one toolbar control: display text, bitmap, enabled and visible flags, an
 * operation type and subtype, a command, a cursor, and named input and output parameters with
 * values and descriptions. UI code forwards clicks into Click and UnClick, which raise the
 * control's events. A click also raises an after-click event and then a property-changed
 * notification whose payload is a tuple of a result type name and a value. Shortcut keys map to
 * operation subtypes in separate primary and secondary lists, and each pair can be tied to a
 * cursor and a tool usage in dictionaries keyed by that pair. Clone builds a copy with its own
 * collections but shares object references, and it copies event subscriptions last.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Input;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Utilities;


namespace Velroren.Production.Gis.ToolBar
{



    /// <summary>
    /// Implements IControl and ICloneable with all state in private fields behind properties; the
    /// only setters with side effects are Default, Enabled and Cursor, which raise change events.
    /// </summary>
    public class Control : IControl, ICloneable
    {
        public Control()
        {
           
        }


        #region Public API Methods

        /// <summary>
        /// Shared fallback text used as the initial value of Caption and Category.
        /// </summary>
        public static string UNKNOWN = "Unknown";

        #endregion

        #region Characteristics & Properties

        /// <summary>
        /// Name and Tip start with placeholder text rather than null, so reading them before setup
        /// still gives a non-null string.
        /// </summary>
        private string _name = "Name";

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        
        private string _tipText = "Tip";

        /// <summary>
        /// Gets or sets the tip.
        /// </summary>
        /// <value>
        /// The tip.
        /// </value>
        public string Tip
        {
            get { return _tipText; }
            set { _tipText = value; }
        }

        private string _caption = UNKNOWN;
        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }




        bool _default;
        /// <summary>
        /// Default should be true for at most 1 and 
        /// exactly 1 of the usages per operation type
        /// </summary>
        public event EventHandler<EventArgs> OnDefaultChangedEvent;
        /// <summary>
        /// Copies the delegate to a local before the null check, so a handler removed between the
        /// check and the call cannot leave a null to invoke; every Fire method here follows the
        /// same pattern.
        /// </summary>
        private void FireOnDefaultChangedEvent(EventArgs args)
        {
            EventHandler<EventArgs> onDefaultChangedEvent = OnDefaultChangedEvent;
            if (onDefaultChangedEvent != null)
            {
                onDefaultChangedEvent(this, args);
            }
        }
        public bool Default
        {
            get { return _default; }
            set 
            { 
                // The event fires on every assignment, even when the value is unchanged, and
                // always with null arguments, so handlers must read Default back from the sender.
                _default = value;
                FireOnDefaultChangedEvent(null);
            }
        }

        private bool _enabled = true;

        /// <summary>
        /// Gets or sets the enabled.
        /// </summary>
        /// <value>
        /// The enabled.
        /// </value>
        public bool Enabled
        {
            get { return _enabled; }
            // Like Default, this raises OnEnableChangedEvent with null arguments on every set,
            // whether or not the value changed.
            set { _enabled = value;
            FireOnEnableChangedEvent(null);
            
            }
        }



        /// <summary>
        /// The UI element this controller drives is stored and returned as is, with no type check.
        /// </summary>
        object _uiControl;

        /// <summary>
        /// Gets or sets the underlying UI control for this controller.
        /// </summary>
        /// <value>
        /// The UI control.
        /// </value>
        public object UIControl
        {
            get
            {
                return _uiControl;
            }
            set
            {
                _uiControl = value;
            }
        }



        /// <summary>
        /// Opaque slot for caller data; Clone gives the copy the same reference.
        /// </summary>
        object _custom;

        /// <summary>
        /// Gets or sets the custom.
        /// </summary>
        /// <value>
        /// The custom.
        /// </value>
        public object Custom
        {
            get { return _custom; }
            set { _custom = value; }
        }




        #region Events

        /// <summary>
        /// Only enable and cursor changes have their own events; Visible, Name and the other plain
        /// properties raise nothing when set.
        /// </summary>
        public event EventHandler<EventArgs> OnEnableChangedEvent;
        public event EventHandler<EventArgs> OnCursorChangedEvent;
        /// <summary>
        /// Click event
        /// </summary>
        public event EventHandler OnClickEvent;
        public event EventHandler OnUnClickEvent;
        public event EventHandler<ValueEventArgs<object>> OnAfterClickResultEvent;
        public event EventHandler OnAfterClickEvent;

        /// <summary>
        /// Raises OnAfterClickResultEvent with the caller's arguments, then reports
        /// RESULTSAVAILABLE through FirePropertychangedEvent even when no result handler is
        /// attached.
        /// </summary>
        public void FireAfterClickResultEvent(ValueEventArgs<object> arg)
        {
           EventHandler<ValueEventArgs<object>> onAfterClickResultEvent= OnAfterClickResultEvent;
           if (onAfterClickResultEvent != null)
           {
             

               onAfterClickResultEvent(this,arg);
           }
           FirePropertychangedEvent(OperationResultType.RESULTSAVAILABLE, arg);
            
            }

        public event EventHandler<ValueEventArgs<object>> OnPropertyChangedEvent;

        /// <summary>
        /// Handlers receive a new ValueEventArgs whose Value is a Data.Tuple of the result type's
        /// enum name and the original argument's Value. For example, FireAfterClickEvent passes
        /// PERFORMED and null, so handlers see a tuple of "PERFORMED" and null. The tuple is built
        /// only when someone is subscribed.
        /// </summary>
        public void FirePropertychangedEvent(OperationResultType mapActionResultType, ValueEventArgs<object> arg)
        {
            EventHandler<ValueEventArgs<object>> onPropertyChangedEvent = OnPropertyChangedEvent;

            if (onPropertyChangedEvent != null)
            {
                object value = null;
                // A null argument is allowed and puts a null value into the tuple.
                if (arg != null)

                    value = arg.Value;

                var resulttuple = new Data.Tuple(mapActionResultType.ToString(), value);

                var resultargs = new ValueEventArgs<object>(resulttuple);

                onPropertyChangedEvent(this, resultargs);
            }
        }


       
        private void FireOnEnableChangedEvent(EventArgs args)
        {
            EventHandler<EventArgs> onEnableChangedEvent = OnEnableChangedEvent;
            if (onEnableChangedEvent != null)
            {
                onEnableChangedEvent(this,args);
            }
        }




        /// <summary>
        /// Visible starts true, like Enabled, but changing it fires no event.
        /// </summary>
        bool _visible = true;

        /// <summary>
        /// Gets or sets the visible.
        /// </summary>
        /// <value>
        /// The visible.
        /// </value>
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }


        bool _tool = false;

        /// <summary>
        /// Gets or sets the tool.
        /// </summary>
        /// <value>
        /// The tool.
        /// </value>
        public bool Tool
        {
            get { return _tool; }
            set { _tool = value; }
        }


        /// <summary>
        /// Click handlers run before FireAfterClickEvent, so after-click subscribers see the click
        /// handlers finished; an exception thrown by a click handler ends the chain before the
        /// after-click and property notifications.
        /// </summary>
        private void FireClickEvent(EventArgs args)
        {
            EventHandler onClickEvent= OnClickEvent;
            if (onClickEvent != null)
            {
                onClickEvent(this,args);
            }
            
            FireAfterClickEvent();
        }

        /// <summary>
        /// After-click handlers get null event arguments, then the PERFORMED property notification
        /// fires whether or not any after-click handler is attached. Being public, this can also be
        /// called without a preceding click.
        /// </summary>
        public void FireAfterClickEvent()
        {
            EventHandler OnAfterClickEvent1 = OnAfterClickEvent;
            if (OnAfterClickEvent1 != null)
            {
                OnAfterClickEvent1(this,null);
            }
            FirePropertychangedEvent(OperationResultType.PERFORMED, null);
                
                }

        /// <summary>
        /// "Click::EventHandler" method for facilitating 
        /// mapping between user interface events and the map 
        /// control.
        /// </summary>
        /// <param name="sender">The sender.</param><param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public void Click(object sender, EventArgs e)
        {
            // The incoming sender is dropped: every handler downstream receives this control as
            // sender, and only OnClickEvent receives the original EventArgs.
            FireClickEvent(e);         
        }




        private void FireUnClickEvent(EventArgs args)
        {
            EventHandler onUnClickEvent = OnUnClickEvent;
            if (onUnClickEvent != null)
            {
                onUnClickEvent(this,args);
            }
        }

        /// <summary>
        /// "UnClick::EventHandler" method for facilitating
        /// mapping between user interface events and the map 
        /// control.
        /// </summary>
        /// <param name="sender">The sender.</param><param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public void UnClick(object sender, EventArgs e)
        {
            // Unlike Click, an unclick raises only OnUnClickEvent, with no after-click or
            // property-changed notification after it.
            FireUnClickEvent(e);
        }

        #endregion

        private string _category = UNKNOWN;

        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        /// <value>
        /// The category.
        /// </value>
        public string Category
        {
            get { return _category; }
            set { _category = value; }
        }

        private ComponentTarget _target = ComponentTarget.UNKNOWN;

        /// <summary>
        /// Gets or sets the target.
        /// </summary>
        /// <value>
        /// The target.
        /// </value>
        public ComponentTarget Target
        {
            get { return _target; }
            set { _target = value; }
        }

        public string GlobalCategory
        {
            get
            {
                // Joins the capitalized Target enum name and Category with one space; with both
                // defaults this is the CapitalizeWords form of "UNKNOWN" followed by " Unknown".
                return GeneralUtilities.CapitalizeWords(_target.ToString()) + " " + _category;
            }
        }

        /// <summary>
        /// Clone hands the copy this same Bitmap instance, so disposing it through either control
        /// affects both.
        /// </summary>
        private Bitmap _bitmap;

        /// <summary>
        /// Gets or sets the bit map.
        /// </summary>
        /// <value>
        /// The bit map.
        /// </value>
        public Bitmap BitMap
        {
            get { return _bitmap; }
            set { _bitmap = value; }
        }


        /// <summary>
        /// Declared input names in registration order, each listed once however often it is set.
        /// Values and descriptions live in separate dictionaries, and the getters require a name to
        /// be both listed and present in the matching dictionary.
        /// </summary>
        List<string> _inputParameters = new List<string>();
        public List<string> InputParameters
        {
            get { return _inputParameters; }
            // The internal setter swaps only the name list; values already in _inputValues stay,
            // but GetInput ignores any whose name is no longer listed.
            internal set { _inputParameters = value; }
        }
        List<string> _outputParameters = new List<string>();
        public List<string> OutputParameters
        {
            get { return _outputParameters; }
            internal set { _outputParameters = value; }
        }

        /// <summary>
        /// Registers the name if new and stores or overwrites its value, silently ignoring a null
        /// name. For example, SetInput("x", 1) then SetInput("x", 2) leaves one "x" in
        /// InputParameters, and GetInput("x") returns 2.
        /// </summary>
        public void SetInput(string inputParameter, object value)
        {
            if (inputParameter != null)
            {
                if (_inputParameters.Contains(inputParameter) == false)
                {
                    _inputParameters.Add(inputParameter);
                }
                _inputValues[inputParameter] = value;
            }
        }
        
        /// <summary>
        /// Returns null for a null name, an unlisted name or a listed name with no value yet, so a
        /// null result does not tell these apart from a stored null.
        /// </summary>
        public object GetInput(string inputParameter)
        {
            object result = null;
            if ((inputParameter != null) && (_inputParameters.Contains(inputParameter)) && (_inputValues.ContainsKey(inputParameter)))
                result = _inputValues[inputParameter];
            return result;
        }

        /// <summary>
        /// Falls back to the text "Unknown parameter" rather than null when the name is null,
        /// unlisted or has no description; GetOutputDescription applies the same rule to outputs.
        /// </summary>
        public string GetInputDescription(string inputParameter)
        {
            string result = "Unknown parameter";
            if ((inputParameter != null) && (_inputParameters.Contains(inputParameter)) && (_inputDescriptions.ContainsKey(inputParameter)))
                result = _inputDescriptions[inputParameter];
            return result;
        }

        public string GetOutputDescription(string outputParameter)
        {
            string result = "Unknown parameter";
            if ((outputParameter != null) && (_outputParameters.Contains(outputParameter)) && (_outputDescriptions.ContainsKey(outputParameter)))
                result = _outputDescriptions[outputParameter];
            return result;
        }
        /// <summary>
        /// Describing a parameter also declares it, even before any value is set. A null name is
        /// not screened as it is in SetInput, and the dictionary indexer throws
        /// ArgumentNullException for it.
        /// </summary>
        public void SetInputDescription(string inputParameter, string description)
        {
            if (_inputParameters.Contains(inputParameter) == false)
            {
                _inputParameters.Add(inputParameter);
            }
            _inputDescriptions[inputParameter] = description;
        }
        /// <summary>
        /// Same register-then-store steps as SetInputDescription, applied to the output list and
        /// descriptions.
        /// </summary>
        public void SetOutputDescription(string outputParameter, string description)
        {
            if (_outputParameters.Contains(outputParameter) == false)
            {
                _outputParameters.Add(outputParameter);
            }
            _outputDescriptions[outputParameter] = description;
        }

        /// <summary>
        /// Unlike GetInput, the name is not checked for null before the lookups; an unlisted or
        /// unset name yields null.
        /// </summary>
        public object GetOutput(string outputParameter)
        {
            object result = null;
            if ((_outputParameters.Contains(outputParameter)) && (_outputValues.ContainsKey(outputParameter)))
                result = _outputValues[outputParameter];
            return result;
        }

        /// <summary>
        /// Registers the output name if absent, then stores or overwrites its value, as SetInput
        /// does but without its null check.
        /// </summary>
        public void SetOutput(string outputParameter, object value)
        {
            if (_outputParameters.Contains(outputParameter) == false)
            {
                _outputParameters.Add(outputParameter);
            }
            _outputValues[outputParameter] = value;
        }

        /// <summary>
        /// Per-name storage behind the parameter lists. A key may exist here without its name being
        /// listed if a list was replaced through an internal setter.
        /// </summary>
        Dictionary<string, object> _inputValues = new Dictionary<string, object>();
        Dictionary<string, object> _outputValues = new Dictionary<string, object>();
        Dictionary<string, string> _inputDescriptions = new Dictionary<string, string>();
        Dictionary<string, string> _outputDescriptions = new Dictionary<string, string>();



        /// <summary>
        /// The command is only stored here, never invoked, and Clone shares the same instance.
        /// </summary>
        IControlCommand _command;
        /// <summary>
        /// Gets or sets the command.
        /// </summary>
        /// <value>
        /// The command.
        /// </value>
        public IControlCommand Command
        {
            get { return _command; }
            set { _command = value; }
        }


        /// <summary>
        /// Setting Cursor raises OnCursorChangedEvent, while InternalCursor has a plain setter with
        /// no notification.
        /// </summary>
        object _cursor;
        object _internalCursor;

        private void FireOnCursorChangedEvent(EventArgs args)
        {
            EventHandler<EventArgs> onCursorChangedEvent = OnCursorChangedEvent;
            if (onCursorChangedEvent != null)
            {
                onCursorChangedEvent(this, args);
            }

        }
        public object Cursor
        {
            get
            {
                return _cursor;
            }
            set { 
                // Fires on every assignment with null arguments, even when the same cursor is set
                // again.
                _cursor = value;
                FireOnCursorChangedEvent(null);
            }
        }

        public object InternalCursor
        {
            get
            {
                return _internalCursor;
            }
            set
            {
                _internalCursor = value;
            }
        }

        /// <summary>
        /// Type starts as OperationType.Unknown, while _subType is left at its enum's default
        /// value.
        /// </summary>
        private OperationType _type = OperationType.Unknown;
        public OperationType Type { 
            get { return _type; }
            set { _type = value; }
        }

        private OperationSubType _subType;
        public OperationSubType SubType { 
            get { return _subType; }
            set { _subType = value; }
        }


    
        /// <summary>
        /// Adds a control shortcut key with a operation subtype that should be applied when pressing this key (primary -> first in priority, otherwise secondary)
        /// </summary>
        /// <param name="key"></param>
        /// <param name="subType"></param>
        /// <param name="primary"></param>
        public void Add(
            Key key,
            OperationSubType subType,
            bool primary,
            object cursor,
            ControlToolUsage toolUsage)
        {
            // Registers the key and subtype first; the returned pair is then used by value as the
            // key for the cursor and usage maps. A null cursor leaves any cursor already mapped to
            // that pair in place, while the usage is always written.
            KeyValuePair<Key, OperationSubType> item = Add(key, subType, primary);
            if (cursor != null)
            {
                if (primary)
                {
                    _primaryCursors[item] = cursor;
                }
                else
                {
                    _secondaryCursors[item] = cursor;
                }
            }
            // The usage goes into the dictionary that matches the list the pair was added to, so
            // lookups must use the same primary flag.
            if (primary)
            {
                _primaryUsages[item] = toolUsage;
            }
            else
            {
                _secondaryUsages[item] = toolUsage;
            }
        }

        /// <summary>
        /// Primary and secondary registration differ. A primary pair replaces only an identical
        /// pair, so one key may map to several primary subtypes, while a secondary pair first drops
        /// every secondary entry for the same key. The pair is returned so callers can index the
        /// cursor and usage dictionaries.
        /// </summary>
        public KeyValuePair<Key, OperationSubType> Add (
            Key key,
            OperationSubType subType,
            bool primary)
        {
            KeyValuePair<Key, OperationSubType> result = new KeyValuePair<Key, OperationSubType>(key, subType);

            if (primary)
            {
                AddSubTypePrimary(result);
            }
            else
            {
                // Rebuilds the secondary list without entries for this key and installs it as a
                // new list instance, so a reference taken earlier from SubTypesSecondary keeps the
                // old contents. Example: from [(k1, a), (k2, b)], adding (k1, c) gives [(k2, b),
                // (k1, c)].
                List<KeyValuePair<Key, OperationSubType>> newSecondarySubTypes = new List<KeyValuePair<Key, OperationSubType>>();
                foreach (KeyValuePair<Key, OperationSubType> entry in _subTypesSecondary)
                {
                    if (entry.Key != result.Key)
                        newSecondarySubTypes.Add(entry);
                }
                SubTypesSecondary = newSecondarySubTypes;
                AddSubTypeSecondary(result);
            }
            return result;
        }

        /// <summary>
        /// This overload appends to the secondary list without dropping other subtypes for the key,
        /// so Add(k, a) followed by Add(k, b) keeps both pairs, unlike the three-argument form with
        /// primary false.
        /// </summary>
        public void Add (
            Key key,
            OperationSubType subType)
        {
            KeyValuePair<Key, OperationSubType> result = new KeyValuePair<Key, OperationSubType>(key, subType);
            AddSubTypeSecondary(result);
            
        }
        
        /// <summary>
        /// Removing an identical key and subtype pair before appending it keeps the pair unique and
        /// moves it to the end of the list.
        /// </summary>
        private void AddSubTypeSecondary(KeyValuePair<Key, OperationSubType> value)
        {
            if (HasSecondaryValue(value))
            {
                SubTypesSecondary.Remove(value);
            }
            SubTypesSecondary.Add(value);
        }

        /// <summary>
        /// Same as AddSubTypeSecondary but for the primary list; re-adding an existing pair moves
        /// it to the end.
        /// </summary>
        private void AddSubTypePrimary(KeyValuePair<Key, OperationSubType> value)
        {
            if (HasPrimaryValue(value))
            {
                SubTypesPrimary.Remove(value);
            }
            SubTypesPrimary.Add(value);
        }

        /// <summary>
        /// Linear scan that needs both the key and the subtype to match; HasSecondaryValue does the
        /// same over the secondary list.
        /// </summary>
        private bool HasPrimaryValue(KeyValuePair<Key, OperationSubType> value)
        {
            bool result = false;
            foreach (KeyValuePair<Key, OperationSubType> entry in _subTypesPrimary)
            {
                if ((entry.Value == value.Value) && (entry.Key == value.Key))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        private bool HasSecondaryValue(KeyValuePair<Key, OperationSubType> value)
        {
            bool result = false;
            foreach (KeyValuePair<Key, OperationSubType> entry in _subTypesSecondary)
            {
                if ((entry.Value == value.Value) && (entry.Key == value.Key))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Searches the secondary list first and the primary list only if nothing matched there;
        /// true if the subtype appears under any key in either list.
        /// </summary>
        public bool ContainsOperationSubType(OperationSubType subType)
        {
            bool result = false;
            foreach (KeyValuePair<Key, OperationSubType> entry in _subTypesSecondary)
            {
                if (entry.Value == subType)
                {
                    result = true;
                    break;
                }
            }
            if (result == false)
            {
                foreach (KeyValuePair<Key, OperationSubType> entry in _subTypesPrimary)
                {
                    if (entry.Value == subType)
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same two-list search as ContainsOperationSubType, but matching on the key.
        /// </summary>
        public bool ContainsKeySubType(Key key)
        {
            bool result = false;
            foreach (KeyValuePair<Key, OperationSubType> entry in _subTypesSecondary)
            {
                if (entry.Key == key)
                {
                    result = true;
                    break;
                }
            }
            if (result == false)
            {
                foreach (KeyValuePair<Key, OperationSubType> entry in _subTypesPrimary)
                {
                    if (entry.Key == key)
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Collects matches from the secondary list before the primary one, each in stored order,
        /// so callers see secondary entries first.
        /// </summary>
        public List<KeyValuePair<Key, OperationSubType>> GetSubTypes(Key key)
        {
            List<KeyValuePair<Key, OperationSubType>> result = new List<KeyValuePair<Key, OperationSubType>>();
            foreach (KeyValuePair<Key, OperationSubType> entry in _subTypesSecondary)
            {
                if (entry.Key == key)
                {
                    result.Add(entry);
                }
            }
            foreach (KeyValuePair<Key, OperationSubType> entry in _subTypesPrimary)
            {
                if (entry.Key == key)
                {
                    result.Add(entry);
                }
            }
            return result;
        }

        /// <summary>
        /// Takes the first entry from GetSubTypes, so a secondary match wins over a primary one.
        /// For example, with primary (k, a) and secondary (k, b), GetSubType(k) returns b. Returns
        /// OperationSubType.UNKNOWN when the key has no entry.
        /// </summary>
        public OperationSubType GetSubType(Key key)
        {
            OperationSubType result = OperationSubType.UNKNOWN;
            List<KeyValuePair<Key, OperationSubType>> subTypes = GetSubTypes(key);
            if (subTypes.Count > 0)
            {
                result = subTypes[0].Value;
               
            }
            return result;
        }
        
            /// <summary>
            /// Primary key-to-subtype pairs, plus the cursor and usage tied to each pair; the
            /// dictionaries are keyed by the pair value itself, so a lookup needs both the key and
            /// the subtype.
            /// </summary>
            List<KeyValuePair<Key, OperationSubType>> _subTypesPrimary = new List<KeyValuePair<Key, OperationSubType>>();
            Dictionary<KeyValuePair<Key, OperationSubType>, object> _primaryCursors = new Dictionary<KeyValuePair<Key, OperationSubType>, object>();
            Dictionary<KeyValuePair<Key, OperationSubType>, ControlToolUsage> _primaryUsages = new Dictionary<KeyValuePair<Key, OperationSubType>, ControlToolUsage>();
        public List<KeyValuePair<Key, OperationSubType>> SubTypesPrimary
        {
            get
            {
                
                return _subTypesPrimary;
            }
            // Replacing the list leaves _primaryCursors and _primaryUsages untouched, so those
            // maps can hold pairs no longer in the list.
            set {
                _subTypesPrimary = value;

                }
        }


            /// <summary>
            /// Secondary counterparts of the primary list and maps; the three-argument Add swaps
            /// this list instance when it adds a secondary pair.
            /// </summary>
            List<KeyValuePair<Key, OperationSubType>> _subTypesSecondary = new List<KeyValuePair<Key, OperationSubType>>();
            Dictionary<KeyValuePair<Key, OperationSubType>, object> _secondaryCursors = new Dictionary<KeyValuePair<Key, OperationSubType>, object>();
            Dictionary<KeyValuePair<Key, OperationSubType>, ControlToolUsage> _secondaryUsages = new Dictionary<KeyValuePair<Key, OperationSubType>, ControlToolUsage>();
        public List<KeyValuePair<Key, OperationSubType>> SubTypesSecondary
        {
            get { return _subTypesSecondary; }
            set {
                _subTypesSecondary = value;}
        }


        /// <summary>
        /// These setters replace the whole dictionary, and Clone uses them to give the copy its own
        /// dictionaries.
        /// </summary>
        public Dictionary<KeyValuePair<Key, OperationSubType>, object> PrimaryCursors
        {
            get { return _primaryCursors; }
            set { _primaryCursors = value; }
        }
        public Dictionary<KeyValuePair<Key, OperationSubType>, object> SecondaryCursors
        {
            get { return _secondaryCursors; }
            set { _secondaryCursors = value; }
        }

        /// <summary>
        /// ToolUsage is a single control-wide value, separate from the per-pair usages in
        /// PrimaryUsages and SecondaryUsages.
        /// </summary>
        private ControlToolUsage _toolUsage = ControlToolUsage.NONE;
        public ControlToolUsage ToolUsage
        {
            get { return _toolUsage; }
            set { _toolUsage = value; }
        }
        public Dictionary<KeyValuePair<Key, OperationSubType>, ControlToolUsage> PrimaryUsages
        {
            get { return _primaryUsages; }
            set { _primaryUsages = value; }
        }


        
   
        public Dictionary<KeyValuePair<Key, OperationSubType>, ControlToolUsage> SecondaryUsages
        {
            get { return _secondaryUsages; }
            set { _secondaryUsages = value; }
        }
        #endregion

        #region ICloneable Members

        /// <summary>
        /// Scalar properties are copied through their setters onto a clone that has no subscribers
        /// yet, so the Enabled, Cursor and Default setters raise their events to nobody. Reference
        /// values such as BitMap, UIControl, Command, Cursor and Custom are shared, not duplicated.
        /// </summary>
        public object Clone()
        {
            Control _mClone = new Control();

            _mClone.BitMap = BitMap;
            _mClone.Category = Category;
            _mClone.UIControl = UIControl;
            _mClone.Enabled = Enabled;
            _mClone.Name = Name;
            _mClone.Target = Target;
            _mClone.Tip = Tip;
            _mClone.Visible = Visible;
            _mClone.Tool = Tool;
            _mClone.Cursor = Cursor;
            _mClone.InternalCursor = InternalCursor;
            _mClone.Caption = Caption;
            _mClone.Command = Command;
          
        

            // The clone gets its own copies of the parameter lists, values and descriptions, so a
            // parameter added to either control does not appear in the other.
            _mClone.InputParameters = new List<string>(InputParameters);
            _mClone.OutputParameters = new List<string>(OutputParameters);
            _mClone._inputValues = new Dictionary<string, object>(_inputValues);
            _mClone._outputValues = new Dictionary<string, object>(_outputValues);
            _mClone._inputDescriptions = new Dictionary<string, string>(_inputDescriptions);
            _mClone._outputDescriptions = new Dictionary<string, string>(_outputDescriptions);
            _mClone.Type = Type;
            _mClone.SubType = SubType;
            {
                // Pair lists are copied entry by entry, and since KeyValuePair is a struct the new
                // list holds its own pair values.
                List<KeyValuePair<Key, OperationSubType>> clone = new List<KeyValuePair<Key, OperationSubType>>();
                foreach (KeyValuePair<Key, OperationSubType> entry in SubTypesPrimary)
                {
                    clone.Add(entry);
                }
                _mClone.SubTypesPrimary = clone;
            }
            { 
                List<KeyValuePair<Key, OperationSubType>> clone = new List<KeyValuePair<Key, OperationSubType>>();
                foreach (KeyValuePair<Key, OperationSubType> entry in SubTypesSecondary)
                {
                    clone.Add(entry);
                }
                _mClone.SubTypesSecondary = clone;
            }
            {
                // New dictionaries with the same pair keys; the cursor objects themselves stay
                // shared with the original.
                Dictionary<KeyValuePair<Key, OperationSubType>,object> clone = new Dictionary<KeyValuePair<Key, OperationSubType>, object>();
                foreach (KeyValuePair<Key, OperationSubType> entry in PrimaryCursors.Keys)
                {
                    clone.Add(entry, PrimaryCursors[entry]);
                }
                _mClone.PrimaryCursors = clone;
            }
            { 
                Dictionary<KeyValuePair<Key, OperationSubType>,object> clone = new Dictionary<KeyValuePair<Key, OperationSubType>, object>();
                foreach (KeyValuePair<Key, OperationSubType> entry in SecondaryCursors.Keys)
                {
                    clone.Add(entry, SecondaryCursors[entry]);
                }
                _mClone.SecondaryCursors = clone;
            }
            {
                Dictionary<KeyValuePair<Key, OperationSubType>, ControlToolUsage> clone = new Dictionary<KeyValuePair<Key, OperationSubType>, ControlToolUsage>();
                foreach (KeyValuePair<Key, OperationSubType> entry in PrimaryUsages.Keys)
                {
                    clone.Add(entry, PrimaryUsages[entry]);
                }
                _mClone.PrimaryUsages = clone;
            }
            { 
                Dictionary<KeyValuePair<Key, OperationSubType>, ControlToolUsage> clone = new Dictionary<KeyValuePair<Key, OperationSubType>, ControlToolUsage>();
                foreach (KeyValuePair<Key, OperationSubType> entry in SecondaryUsages.Keys)
                {
                    clone.Add(entry, SecondaryUsages[entry]);
                }
                _mClone.SecondaryUsages = clone;
            }
            _mClone.ToolUsage = ToolUsage;

            // Set after the collections are copied and before any events are attached, so the
            // OnDefaultChangedEvent raised here reaches no handler.
            _mClone.Default = Default;
          
            _mClone.Custom = Custom;
            // The clone gets the handlers subscribed at this moment; delegates are immutable, so
            // later subscriptions on either control do not reach the other, and handlers receive
            // the clone as sender when it raises them.
            _mClone.OnClickEvent = OnClickEvent;
            _mClone.OnAfterClickEvent = OnAfterClickEvent;
            _mClone.OnAfterClickResultEvent = OnAfterClickResultEvent;
            _mClone.OnEnableChangedEvent = OnEnableChangedEvent;
            _mClone.OnPropertyChangedEvent = OnPropertyChangedEvent;
            _mClone.OnUnClickEvent = OnUnClickEvent;
            _mClone.OnCursorChangedEvent = OnCursorChangedEvent;
            _mClone.OnDefaultChangedEvent = OnDefaultChangedEvent;
            
            
            return _mClone; 
        }
        #endregion

      
    }
}
