using System;
using System.Collections.Generic;
using Velroren.Production.Gis.Utilities;
using Velroren.Production.Gis.Renderer;

namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Represents <see cref="ISet" /> of shapes whose type is determined by callback <see cref="ShapeFactoryCallBack" />.
    /// </summary>
    public class CustomRecordSet : ICrudRecordSet, ICustomRecordSet, IFieldSelectableSet, IFieldSet, ISet, ISelectableSet, IIdentifier,
        ISelectedRecordSetEvent, IRecordManager
    {
        private object _symbolRenderer;
        private object _labelRenderer;
        private object _selectionRenderer;

        /// <summary>
        /// Shared default for the id, name and category of every instance.
        /// </summary>
        private static string UNKNOWN = "Unknown";

        private string _id = UNKNOWN;
        private string _name = UNKNOWN;
        private string _category = UNKNOWN;
        /// <summary>
        /// Counts Add and Delete calls, not real records, so it can drift from what the handlers
        /// actually store.
        /// </summary>
        private int _count;

        private List<IField> _fields = new List<IField>();
        private List<IField> _tipFields = new List<IField>();

        private bool _editable = true;
        private SetType _setType = SetType.CUSTOMSET;
        private StorageType _storageType = StorageType.DISK;

        private ShapeFactoryCallBack _shapeFactory;
        private GetFieldsCallBack _fieldsFactory;
        private GetFieldValueCallBack _fieldsValueFactory;

        /// <summary>
        /// Ids of hidden records. Any id not in this list counts as visible, including ids that
        /// were never added.
        /// </summary>
        private List<String> _notVisible = new List<string>();

        public event EventHandler<RecordEventArgs> OnRecordSelected;

        public event EventHandler<RecordEventArgs> OnRecordAdded;

        public event EventHandler<RecordEventArgs> OnRecordSet;

        public event EventHandler<RecordEventArgs> OnRecordDeleted;

        public event EventHandler<ValueEventArgs<object>> OnRecordVisibilityChanged;

        /// <summary>
        /// Records are not stored here; subscribers to OnRecordAdded keep them and may write an
        /// index back into the event args.
        /// </summary>
        public int Add(object record, string recordId)
        {
            RecordEventArgs a = new RecordEventArgs();
            a.Id = recordId;
            a.Record = record;
            // The event is raised before the count goes up, so handlers still see the old Count.
            // If a handler throws, the count stays unchanged.
            RaiseCrudEvent(a, OnRecordAdded);
            _count++;
            // Returns whatever Index the handlers left in the args; with no subscriber it is the
            // args' own default.
            return (a.Index);
        }

        /// <summary>
        /// Nothing checks that the id exists, so a repeated or unknown id still lowers the count,
        /// and it can drop below zero.
        /// </summary>
        public void Delete(string recordId)
        {
            RecordEventArgs a = new RecordEventArgs();
            a.Id = recordId;
            // The count goes down before the event is raised, so handlers already see the reduced
            // Count. The opposite order is used in Add.
            _count--;
            RaiseCrudEvent(a, OnRecordDeleted);
        }

        /// <summary>
        /// Replaces the record without changing the count; OnRecordSet subscribers apply the
        /// change.
        /// </summary>
        public void Set(string recordId, object record)
        {
            RecordEventArgs a = new RecordEventArgs();
            a.Record = record;
            a.Id = recordId;
            RaiseCrudEvent(a, OnRecordSet);
        }

        /// <summary>
        /// The delegate arrives as a parameter, so the null check and the call use the same
        /// snapshot of subscribers. Handlers run on the caller's thread.
        /// </summary>
        protected virtual void RaiseCrudEvent(RecordEventArgs args, EventHandler<RecordEventArgs> handler)
        {
            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// Gets or sets the symbol renderer to display record set related symbols. Null means to use the default renderer.
        /// </summary>		
        public object SymbolRenderer
        {
            get
            {
                return _symbolRenderer;
            }
            set
            {
                _symbolRenderer = value;
            }
        }

        /// <summary>
        /// Gets or sets the labels renderer to display record set labels. Null means to use the default renderer.
        /// </summary>
        public object LabelRenderer
        {
            get
            {
                return _labelRenderer;
            }
            set
            {
                _labelRenderer = value;
            }
        }

        /// <summary>
        /// Gets or sets the selection renderer to display record set selections. Null means to use the default renderer.
        /// </summary>
        public object SelectionRenderer
        {
            get
            {
                return _selectionRenderer;
            }
            set
            {
                _selectionRenderer = value;
            }
        }

        /// <summary>
        /// Gets or sets the tip fields.
        /// </summary>
        /// <value>The tip fields.</value>
        public List<IField> TipFields
        {
            get { return _tipFields; }
            set { _tipFields = value; }
        }

        /// <summary>
        /// Gets or sets the fields.
        /// </summary>
        /// <value>The fields.</value>
        public List<IField> Fields
        {
            get { return _fields; }
            set { _fields = value; }
        }

        /// <summary>
        /// Finds the field.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>IField.</returns>
        public IField FindField(string name)
        {
            // If several fields share the name, the last one wins; with no match the result is
            // null.
            IField result = null;

            if (_fields.Count != 0)
            {
                foreach (var field in _fields)
                {
                    // Ordinal, case-sensitive comparison.
                    if (field.Name == name)
                    {
                        result = field;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Gets or sets the callback <see cref="ShapeFactoryCallBack" /> to construct the shape.
        /// </summary>
        /// <value>The shape factory.</value>
        public ShapeFactoryCallBack ShapeFactory
        {
            get { return _shapeFactory; }
            set { _shapeFactory = value; }
        }

        /// <summary>
        /// Gets or sets the callback <see cref="GetFieldsCallBack" />.
        /// </summary>
        /// <value>The fields factory.</value>
        public GetFieldsCallBack FieldsFactory
        {
            get
            {
                return _fieldsFactory;
            }
            set
            {
                _fieldsFactory = value;
            }
        }

        /// <summary>
        /// Gets or sets the GetFieldValue factory.
        /// </summary>
        /// <value>The fields factory.</value>
        public GetFieldValueCallBack FieldValueFactory
        {
            get
            {
                return _fieldsValueFactory;
            }
            set
            {
                _fieldsValueFactory = value;
            }
        }

        /// <summary>
        /// Gets or sets <see cref="ISet" /> identifier.
        /// </summary>
        public string Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        /// <summary>
        /// Gets or set the name of record set.
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// Gets or sets the category of this identifier. A category contains a list of related identifiers.
        /// <remarks>Attribution {DATA_PROVIDER { DATA_SET {CATEGORY}}}</remarks>
        /// </summary>
        public string Category
        {
            get { return _category; }
            set { _category = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [editable].
        /// </summary>
        /// <value><c>true</c> if [editable]; otherwise, <c>false</c>.</value>
        public bool Editable
        {
            get { return _editable; }
            set { _editable = value; }
        }

        /// <summary>
        /// Raise <see cref="OnRecordSelected" /> event.
        /// </summary>
        /// <param name="args">The <see cref="Velroren.Production.Gis.Data.RecordEventArgs" /> instance containing the event data.</param>
        public virtual void RaiseSelectionEvent(RecordEventArgs args)
        {
            RaiseCrudEvent(args, OnRecordSelected);
        }

        /// <summary>
        /// Gets or sets key field <see cref="IField" />. Null assume that each record in the set is unique.
        /// </summary>
        /// <value>The key field.</value>
        public IField KeyField { get; set; }

        /// <summary>
        /// Gets the fields.
        /// </summary>
        /// <param name="fieldType">Type of the field.</param>
        /// <returns>List&lt;IField&gt;.</returns>
        public List<IField> GetFields(FieldType fieldType)
        {
            // Filtering by field type is done by the shared utility.
            return (GeneralMapUtilities.GetFields(_fields, fieldType));
        }

        /// <summary>
        /// Gets the names of all fields including standard.
        /// </summary>
        /// <returns>List&lt;System.String&gt;.</returns>
        public List<String> GetFieldNames()
        {
            // With no fields the result is an empty list, never null.
            List<string> result = new List<string>();
            if (_fields != null)
            {
                foreach (var field in Fields)
                {
                    result.Add(field.Name);
                }
            }
            return result;
        }

        /// <summary>
        /// Get the names of the standard fields, which are all visible by default in the user interface.
        /// </summary>
        /// <returns></returns>
        public List<String> GetStandardFieldNames()
        {
            // No separate standard-field list is kept, so this returns every field name.
            return GetFieldNames();
        }

        /// <summary>
        /// Determines the <see cref="SetType" /> of the record set. Warning: do not perform an action that triggers output events in the event handler from this event.
        /// </summary>
        public SetType SetType
        {
            get
            {
                return _setType;
            }
            set
            {
                _setType = value;
            }
        }

        /// <summary>
        /// Determines the <see cref="StorageType" /> of the record set.
        /// </summary>
        public StorageType StorageType
        {
            get
            {
                return _storageType;
            }
            set
            {
                _storageType = value;
            }
        }

        /// <summary>
        /// Gets the number of records in the <see cref="ISet" />
        /// </summary>
        public int Count
        {
            // Reports the Add and Delete tally, which can be negative after unmatched deletes.
            get
            {
                return (GetCount());
            }
        }

        private int GetCount()
        {
            return _count;
        }

        /// <summary>
        /// Sets the visibility of the Shape record. Skips processing of the records which are not visible.
        /// </summary>
        /// <param name="recordId">The record identifier.</param>
        /// <param name="visible">if set to <c>true</c> [visible].</param>
        public void SetVisibility(string recordId, bool visible)
        {
            // The event is raised before the hidden list changes, so a handler that calls
            // IsVisible still sees the previous state.
            ValueEventArgs<object> e = new ValueEventArgs<object>(recordId, visible);
            RaiseRecordManagerEvent(e, OnRecordVisibilityChanged);
            // Calling this again with the same value raises the event again but adds no duplicate
            // entry.
            if (visible == false)
            {
                // A list keeps lookups linear in the number of hidden records.
                if (!_notVisible.Contains(recordId))
                {
                    _notVisible.Add(recordId);
                }
            }
            else
            {
                if (_notVisible.Contains(recordId))
                {
                    _notVisible.Remove(recordId);
                }
            }
        }

        /// <summary>
        /// Determines whether the specified record is visible.
        /// </summary>
        /// <param name="recordId">The record identifier.</param>
        /// <returns><c>true</c> if the specified record is visible; otherwise, <c>false</c>.</returns>
        public Boolean IsVisible(string recordId)
        {
            // Unknown and null ids count as visible.
            return !_notVisible.Contains(recordId);
        }

        protected virtual void RaiseRecordManagerEvent(ValueEventArgs<object> args, EventHandler<ValueEventArgs<object>> handler)
        {
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
