using System;

namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
    /// <summary>
    ///     This class allows to modify the database and working flags
    /// </summary>
    public class DatabaseWorkingValueItem : BaseItem
    {
        private bool _isDatabase;
        private bool _isWorking;

        /// <summary>
        /// Sets the initial flags directly, so neither save callback runs during construction.
        /// </summary>
        public DatabaseWorkingValueItem(string propertyName, bool isDatabase, bool isWorking):base(propertyName)
        {
            _isDatabase = isDatabase;
            _isWorking = isWorking;
        }

        public bool IsDatabase
        {
            get { return _isDatabase; }
            set
            {
                // Unchanged values return early, so neither the callback nor a change notification
                // fires.
                if (_isDatabase == value) return;
                // An unset callback is skipped and the change stays local to this item.
                SaveDatabasePropertyValue?.Invoke(value);
                _isDatabase = value;
                OnPropertyChanged("IsDatabase");
            }
        }

        public bool IsWorking
        {
            get { return _isWorking; }
            set
            {
                if (_isWorking == value) return;
                SaveWorkingPropertyValue?.Invoke(value);
                _isWorking = value;
                OnPropertyChanged("IsWorking");
            }
        }

        /// <summary>
        /// Always true, so the flags stay editable even when the save callbacks are null.
        /// </summary>
        public bool IsEditable
        {
            get { return true; }
        }

        /// <summary>
        ///     Command endpoint for setting the database value.
        /// </summary>
        public Action<bool> SaveDatabasePropertyValue { get; set; }

        /// <summary>
        ///     Command endpoint for setting the Working value.
        /// </summary>
        public Action<bool> SaveWorkingPropertyValue { get; set; }
    }
}
