/*
 * Base for generators that turn production-data responses into model property changes inside a
 * transaction. Subclasses supply requests through GetProperties and fill the maps: per-property
 * conversion functions, measurement names, display path segments and the parent of each piece of
 * equipment. The Set*Value methods follow the same steps: read the old value, convert the
 * response, skip when equal, lock the item in the transaction, write it, then report through the
 * coordinator and the current model's production log. Each outcome is stored back on the response
 * as Updated, SameValue or Failed.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Cloud.ProductionData;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals;

#endregion

namespace Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi.ProductionData
{
    public abstract class BasePropertyGenerator
    {
        public const string MessageContext = "Operational data";

        /// <summary>
        /// Keyed by property name and read by ConvertValue; registering the same property again
        /// replaces the earlier function.
        /// </summary>
        private readonly Dictionary<string, Func<ProductionDataPropertyResponse, object>> _conversionMap =
            new Dictionary<string, Func<ProductionDataPropertyResponse, object>>();

        /// <summary>
        /// Measurement name passed to the production log for a property; a property with no entry
        /// logs a null measurement.
        /// </summary>
        protected Dictionary<string, string> _measurementsMap = new Dictionary<string, string>();
        /// <summary>
        /// Display path segment for a property; GetPath uses the property name itself when there is
        /// no entry or it is empty.
        /// </summary>
        protected Dictionary<string, string> _propertyPathMap = new Dictionary<string, string>();

        /// <summary>
        /// Lets GetPath prefix a well's name to the path of equipment that belongs to that well.
        /// </summary>
        protected Dictionary<Equipment, NamedItem> _parentMap = new Dictionary<Equipment, NamedItem>();

        protected BasePropertyGenerator(ProductionDataCoordinator coordinator)
        {
            Coordinator = coordinator;
        }

        protected ProductionDataCoordinator Coordinator { get; }

        /// <summary>
        /// Each read increments the coordinator's counter, so two reads in one expression yield two
        /// different numbers.
        /// </summary>
        protected int Counter => Coordinator.Counter;

        public virtual void FinalizeUpdate(INuTransaction t)
        {
        }

        public virtual IEnumerable<ProductionDataPropertyRequest> GetProperties(WellHead well)
        {
            return Enumerable.Empty<ProductionDataPropertyRequest>();
        }


        public virtual IEnumerable<ProductionDataPropertyRequest> GetProperties()
        {
            return Enumerable.Empty<ProductionDataPropertyRequest>();
        }

        /// <summary>
        /// Locks each object at most once per transaction, whatever the number of properties
        /// written on it.
        /// </summary>
        protected void LockItem(INuTransaction t, object item)
        {
            if (!t.LockedObjects.Contains(item))
            {
                t.Lock(new[] {item});
            }
        }

        protected void SetParent(IEnumerable<Equipment> equipments, NamedItem parent)
        {
            foreach (var equipment in equipments)
            {
                _parentMap[equipment] = parent;
            }
        }

        /// <summary>
        /// Returns null for anything that is not Equipment or that has no registered parent.
        /// </summary>
        protected NamedItem GetParent(object item)
        {
            var equipment = item as Equipment;
            if (equipment == null)
            {
                return null;
            }

            if (!_parentMap.ContainsKey(equipment))
            {
                return null;
            }

            return _parentMap[equipment];
        }

        /// <summary>
        /// A unit containing a percent sign scales the value to a fraction: 45 with unit "%"
        /// becomes 0.45, while 45 with no unit stays 45. Subclasses use it by registering it with
        /// AddConversionAction.
        /// </summary>
        protected object ConvertWatercutValue(ProductionDataPropertyResponse response)
        {
            var value = Convert.ToDouble(response.Value);

            if (!string.IsNullOrEmpty(response.Unit) && response.Unit.Contains("%"))
            {
                value /= 100.0;
            }

            return value;
        }

        /// <summary>
        /// Only locks the item and runs the action; unlike the other setters it produces no message
        /// and sets no response status.
        /// </summary>
        protected void SetItemValue(INuTransaction t, NamedItem item, string property, object oldValue, object newValue, Action action)
        {
            LockItem(t, item);
            action();
        }

        protected void AddConversionAction(string property, Func<ProductionDataPropertyResponse, object> action)
        {
            _conversionMap[property] = action;
        }

        /// <summary>
        /// Uses the registered conversion for the property when there is one; otherwise the raw
        /// response value is returned unchanged.
        /// </summary>
        protected virtual object ConvertValue(string property, ProductionDataPropertyResponse response)
        {
            if (_conversionMap.ContainsKey(property))
            {
                return _conversionMap[property](response);
            }

            return response.Value;
        }

        /// <summary>
        /// A property the item does not have is reported as failed. The stored value must be a
        /// boxed T, since it is cast to T below for the messages.
        /// </summary>
        protected void SetEnumValue<T>(INuTransaction t, ModelItem item, string property, string name, ProductionDataPropertyResponse response) where T : struct
        {
            object oldValue;
            if (!item.TryGetValue(property, out oldValue))
            {
                GenerateFailedUpdateMsg(item, property, name, response);
                return;
            }

            var parsedValue = TrySetEnum<T>(item, property, name, response);
            // A value that does not parse is reported as failed, as SetBooleanValue does.
            if (parsedValue == null)
            {
                GenerateFailedUpdateMsg(item, property, name, response);
                return;
            }

            var newValue = parsedValue.Value;
            var oldEnumValue = (T)oldValue;
            // Equal values are skipped. Values not defined in T are also skipped.
            if (newValue.Equals(oldValue) || !Enum.IsDefined(typeof(T), newValue))
            {
                GenerateNotUpdatedMsg(item, property, name, oldEnumValue, newValue, response);
                return;
            }

            LockItem(t, item);
            item[property] = newValue;
            GenerateUpdatedMessage(item, property, name, oldEnumValue, newValue, response);
        }

        /// <summary>
        /// Tries an integer first, so "2" becomes the enum member with value 2 even when T defines
        /// none, which is why the caller checks Enum.IsDefined. Otherwise the text is parsed as a
        /// member name, which is case-sensitive here. If both fail, an error naming the path and
        /// any exception texts goes to the coordinator and null is returned.
        /// </summary>
        private T? TrySetEnum<T>(ModelItem item, string property, string name, ProductionDataPropertyResponse response) where T : struct
        {
            var msg = string.Empty;
            try
            {
                int intValue;
                if (int.TryParse(response.Value.ToString(), out intValue))
                {
                    return (T)Enum.ToObject(typeof(T), intValue);
                }
            }
            catch (Exception e)
            {
                msg = e.Message;
            }


            try
            {
                T enumValue;
                if (Enum.TryParse(response.Value.ToString(), out enumValue))
                {
                    return enumValue;
                }
            }
            catch (Exception e)
            {
                msg = msg + " " + e.Message;
            }

            Coordinator.AddContextErrorMessage("Failed to update " + GetPath(item, property, name) + ". Exception:" + msg);
            return null;
        }

        /// <summary>
        /// Returns true only when a new value was written. Values that DataHelper.AlmostEqual
        /// treats as equal are skipped and reported as SameValue.
        /// </summary>
        protected bool SetDoubleValue(INuTransaction t, ModelItem item, string property, string name, ProductionDataPropertyResponse response)
        {
            object value;
            if (!item.TryGetValue(property, out value))
            {
                GenerateFailedUpdateMsg(item, property, name, response);
                return false;
            }

            var newValue = Convert.ToDouble(ConvertValue(property, response));
            var oldValue = Convert.ToDouble(value);

            if (DataHelper.AlmostEqual(newValue, oldValue))
            {
                GenerateNotUpdatedMsg(item, property, name, oldValue, newValue, response);
                return false;
            }

            LockItem(t, item);
            item[property] = newValue;

            // A source with no network is reported under its parent, so the message and log path
            // name the owning item rather than the source.
            ModelItem parent = item;
            var source = item as Source;
            if (source != null && source.Network == null)
            {
                parent = source.Parent;
            }

            GenerateUpdatedMessage(parent, property, name, oldValue, newValue, response);
            return true;
        }

        /// <summary>
        /// Fails when the item lacks the property or the response cannot be read as a boolean; an
        /// equal value is skipped, otherwise the item is locked, written and reported.
        /// </summary>
        protected void SetBooleanValue(INuTransaction t, ModelItem item, string property, string name, ProductionDataPropertyResponse response)
        {
            object value;
            if (!item.TryGetValue(property, out value))
            {
                GenerateFailedUpdateMsg(item, property, name, response);
                return;
            }

            var convertedValue = TryGetBoolean(response);
            if (convertedValue == null)
            {
                GenerateFailedUpdateMsg(item, property, name, response);
                return;
            }

            var newValue = convertedValue.Value;
            if (newValue.Equals(value))
            {
                GenerateNotUpdatedMsg(item, property, name, value, newValue, response);
                return;
            }

            LockItem(t, item);
            item[property] = newValue;

            GenerateUpdatedMessage(item, property, name, value, newValue, response);
        }

        /// <summary>
        /// An integer converts as 0 to false and any other number to true, so "2" gives true;
        /// failing that, "true" or "false" in any letter case parse; anything else, or an exception
        /// such as a null value, gives null.
        /// </summary>
        private static bool? TryGetBoolean(ProductionDataPropertyResponse response)
        {
            try
            {
                int intValue;
                if (int.TryParse(response.Value.ToString(), out intValue))
                {
                    return Convert.ToBoolean(intValue);
                }

                bool boolValue;
                if (bool.TryParse(response.Value.ToString(), out boolValue))
                {
                    return boolValue;
                }
            }
            catch (Exception)
            {
                return null;
            }

            return null;
        }

        protected void GenerateUpdatedMessage(ModelItem item, string property, string name, object oldValue, object newValue, ProductionDataPropertyResponse response)
        {
            var path = GetPath(item, property, name);
            GenerateContextInfo($"Updated {path}. Old value: {oldValue} and new value: {newValue}.");
            string measurement;
            _measurementsMap.TryGetValue(property, out measurement);
            AddProductionLog(Convert.ToDouble(newValue), path, measurement);
            response.UpdatedStatus = UpdateStatusTypes.Updated;
        }

        /// <summary>
        /// Logs NaN with the deleted flag instead of a value; unlike the update message it sets no
        /// response status.
        /// </summary>
        protected void GenerateDeletedMessage(ModelItem item, string property, string name, object oldValue)
        {
            var path = GetPath(item, property, name);
            GenerateContextInfo($"Updated {path}. Old value: {oldValue} and new value: {"Deleted"}.");
            string measurement;
            _measurementsMap.TryGetValue(property, out measurement);
            AddProductionLog(double.NaN, path, measurement, true);
        }

        private void GenerateNotUpdatedMsg(ModelItem item, string property, string name, object oldValue, object newValue, ProductionDataPropertyResponse response)
        {
            GenerateContextInfo($"Skipped to update {GetPath(item, property, name)}. Old value: {oldValue} and new value: {newValue}.");
            response.UpdatedStatus = UpdateStatusTypes.SameValue;
        }

        private void GenerateFailedUpdateMsg(ModelItem item, string property, string name, ProductionDataPropertyResponse response)
        {
            Coordinator.AddContextInfoMessage($"Failed to update {GetPath(item, property, name)}.");
            response.UpdatedStatus = UpdateStatusTypes.Failed;
        }

        private void GenerateContextInfo(string msg)
        {
            Coordinator.AddContextInfoMessage(msg);
        }

        /// <summary>
        /// With name "Pump1", property "Frequency" and no path entry, the result is
        /// "Pump1\Frequency"; if the item's parent is a WellHead named "W1" and is not the item
        /// itself, it becomes "W1\Pump1\Frequency".
        /// </summary>
        private string GetPath(ModelItem item, string property, string name)
        {
            string path;
            _propertyPathMap.TryGetValue(property, out path);
            if (string.IsNullOrEmpty(path))
            {
                path = property;
            }

            var retVal = name + "\\" + path;
            var parent = GetParent(item);
            if (parent is WellHead && !ReferenceEquals(item, parent))
            {
                retVal = parent.Name + "\\" + retVal;
            }

            return retVal;
        }

        /// <summary>
        /// Creates the model's production log manager on first use, so later calls append to the
        /// same manager.
        /// </summary>
        private void AddProductionLog(double value, string propertyPath, string measurement, bool deleted = false)
        {
            if (WorkspaceDataRoot.Current.Model.ProductionDataLogs == null)
            {
                WorkspaceDataRoot.Current.Model.ProductionDataLogs = new ProductionLogDataManager();
            }

            WorkspaceDataRoot.Current.Model.ProductionDataLogs.AddProductionLog(value, propertyPath, measurement, deleted);
        }
    }
}
