/*
 * Holds the options for creating a database and raises PropertyChanged for each change, so a bound
 * view can follow them. The constructor loads the unit sets from the data dictionary into a
 * two-way map of ID and name. Setting that map fills AvailableUnitSets, which then chooses the
 * current unit set name. UnitSetID and UnitSetName keep each other in step through the map.
 * Diagnostics text is passed on to an optional callback.
 */
namespace NORVOTOR.Data;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

using System.Runtime.CompilerServices;
using NORVOTOR.Utilities;
using static NORVOTOR.Data.SystemDataExtensions;


public class DbCreateOptions : IDbCreateOptions, INotifyPropertyChanged
    {
        BiDirectionalMap<int, string> _unitSetsMap;
        string[] _availableUnitSets;
        int _unitSetID;
        string _unitSetName;
        bool _useUnicode;
        bool _useCompression;
        bool _installStoredProcedures;
        bool _captureCommandsOnly;
        string _commands = default;
        
        public event PropertyChangedEventHandler PropertyChanged;

        public DbCreateOptions()
            {
            UseUnicode = true;
            UseCompression = false;

            // The query leaves out the unit set named 'Database'. Assigning UnitSetsMap at the end
            // sets off the chain that picks the first unit set name and its ID.
            using var conn = PSDbConnection.OpenDataDictionary();
            using var dataSet = conn.Execute("SELECT UnitSetID, UnitSetName FROM PetroSIM_UnitSets WHERE UnitSetName <> 'Database' ORDER BY UnitSetID");
            var data = dataSet.GetDataTable().AsEnumerable();
            this.UnitSetsMap = data.ToBiDirectionalMap(r => Convert.ToInt32(r.GetLongValue("UnitSetID")), r => r.GetStringValue("UnitSetName"));
        }

        /// <summary>
        /// Assigning a map that differs from the current one publishes its values as
        /// AvailableUnitSets.
        /// </summary>
        BiDirectionalMap<int, string> UnitSetsMap
            {
            get => _unitSetsMap;
            set
            {
                if (SetField(ref _unitSetsMap, value))
                    {
                    this.AvailableUnitSets = _unitSetsMap.Values;
                    }
                }
            }

        public string[] AvailableUnitSets
            {
            get => _availableUnitSets;
            private set
            {
                if (SetField(ref _availableUnitSets, value))
                    {
                    var currentUnitSet = UnitSetName;
                    // Clearing the name first sets the ID to -1, so assigning the same name again
                    // still counts as a change. The ID is then looked up again in the new map;
                    // without this step it would keep the key from the old map.
                    UnitSetName = default;
                    // If there is no name, or the name is not in the new map, the first available
                    // name is used. On an empty map this gives null, so the name stays null and
                    // the ID stays -1.
                    if (string.IsNullOrEmpty(currentUnitSet) || !UnitSetsMap.ContainsValue(currentUnitSet))
                        currentUnitSet = AvailableUnitSets.FirstOrDefault();
                    UnitSetName = currentUnitSet;
                    }
                }
            }

        public int UnitSetID
            {
            get => _unitSetID;
            set
            {
                if (SetField(ref _unitSetID, value))
                    {
                    // The name field is written directly, with its own notification, so the
                    // UnitSetName setter does not run and the two properties do not loop. An ID
                    // that is not in the map gives a null name.
                    SetField(ref _unitSetName, UnitSetsMap.TryGetValue(UnitSetID, out var name) ? name : default, nameof(UnitSetName));
                    }
                }
            }

        public string UnitSetName
            {
            get => _unitSetName;
            set
            {
                if (SetField(ref _unitSetName, value))
                    {
                    // An empty name, or one missing from the map, sets the ID to -1.
                    SetField(ref _unitSetID, (string.IsNullOrEmpty(UnitSetName) || !UnitSetsMap.TryGetKey(UnitSetName, out var key)) ? -1 : key, nameof(UnitSetID));
                    }
                }
            }

        public bool UseUnicode
            {
            get => _useUnicode;
            set => SetField(ref _useUnicode, value);
            }

        public bool UseCompression
            {
            get => _useCompression;
            set => SetField(ref _useCompression, value);
            }

        public bool InstallStoredProcedures
            {
            get => _installStoredProcedures;
            set => SetField(ref _installStoredProcedures, value);
            }

        public bool CaptureCommandsOnly
            {
            get => _captureCommandsOnly;
            set => SetField(ref _captureCommandsOnly, value);
            }

        public string Commands
            {
            get => _commands;
            set => SetField(ref _commands, value);
            }

        public void AddDiagnostics(string diagnostics)
            {
            // Does nothing when no callback is set.
            Diagnostics?.Invoke(diagnostics);
            }

        public Action<string> Diagnostics { get; set; }

        protected void NotifyPropertyChanged(string propertyName)
            {
            PropertyChanged?.Invoke(this, new(propertyName));
            }

        /// <summary>
        /// Returns false and raises nothing when the value equals the current one. The property
        /// name defaults to the calling member, and callers that update another property pass its
        /// name.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = default)
            {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            NotifyPropertyChanged(propertyName);
            return true;
            }
        
    }
