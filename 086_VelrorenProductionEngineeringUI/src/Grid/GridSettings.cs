/*
 * Serializable per-grid column layout built on UISettings: display index and visibility for each
 * column, keyed by column key. The values are written by OnGetObjectData as an array of
 * ColumnSettings and read back by the serialization constructor. Lookups for unknown keys return
 * index 0 and invisible.
 */
namespace Velroren.Production.Engineering.UI.Grid
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

#region GridSettings

    [Serializable()]
    public class GridSettings : UISettings
    {
        /// <summary>
        /// Nested record stored as an array element; it carries its own Key so the dictionary can
        /// be rebuilt on load.
        /// </summary>
        [Serializable()]
        private class ColumnSettings
        {
            public int DisplayIndex { get; set; }

            public bool Visible { get; set; }

            public string Key { get; set; }
        }


        private const string ColumnSettingsFieldName = "ColumnSettings";
        /// <summary>
        /// At most one entry per column key.
        /// </summary>
        private readonly Dictionary<string, ColumnSettings> customizedColumnInfo = new Dictionary<string, ColumnSettings>();

        public GridSettings(string key) : base(key)
        {
            DefaultVisibleKeys = new List<string>();
        }

        /// <summary>
        /// Deserialization constructor; the base class reads its own fields first.
        /// </summary>
        protected GridSettings(SerializationInfo si, StreamingContext context) : base(si, context)
        {
            DefaultVisibleKeys = new List<string>();
            customizedColumnInfo.Clear();

            int version = (int)si.GetValue("version",typeof(int));
            // A stored version below 2 leaves the column settings empty.
            if (version < 2)
            {
                return;
            }

            // deserialize the column settings
            var columnSettingsArray = (ColumnSettings[])si.GetValue(ColumnSettingsFieldName, typeof(ColumnSettings[]));           
            if (columnSettingsArray != null)
            {
                // load any local settings 
                foreach (ColumnSettings settings in columnSettingsArray)
                {
                    // Add throws ArgumentException if two stored entries share a key.
                    this.customizedColumnInfo.Add(settings.Key, settings);
                }

            }
        }

        public int Count
        {
            get
            {
                return customizedColumnInfo.Count;
            }
        }

        /// <summary>
        /// Not written by OnGetObjectData, so it is always empty after deserialization.
        /// </summary>
        public List<string> DefaultVisibleKeys { get; private set; }

        internal void Clear()
        {
            customizedColumnInfo.Clear();
        }

        internal bool ContainsKey(string key)
        {
            return customizedColumnInfo.ContainsKey(key);
        }

        internal void SaveColumnCustomization(string key, int displayIndex, bool visible)
        {
            // Negative display indexes are ignored and leave any stored entry unchanged.
            if (displayIndex >= 0)
            {
                // Get the settings for the column
                ColumnSettings settings;
                if (!customizedColumnInfo.TryGetValue(key, out settings))
                {
                    settings = new ColumnSettings();
                }

                // update the settings
                settings.Visible = visible;
                settings.DisplayIndex = displayIndex;
                settings.Key = key;

                // store them in dictionary
                customizedColumnInfo[key] = settings;
            }
        }

        internal int GetColumnDisplayIndex(string key)
        {
            if (customizedColumnInfo.ContainsKey(key))
            {
                return customizedColumnInfo[key].DisplayIndex;
            }

            // An unknown key yields display index 0.
            return System.Convert.ToInt32(0);
        }

        internal bool GetColumnVisibility(string key)
        {
            // An unknown key counts as hidden.
            return customizedColumnInfo.ContainsKey(key) ? customizedColumnInfo[key].Visible : false;
        }

        protected override void OnGetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only the values are written; the keys are restored from each entry's Key field.
            info.AddValue(ColumnSettingsFieldName, this.customizedColumnInfo.Values.ToArray<ColumnSettings>(), typeof(ColumnSettings[]));
        }
    }
#endregion
}
