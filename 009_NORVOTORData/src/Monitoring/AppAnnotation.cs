using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using NORVOTOR.Data.PSEntities;
using NORVOTOR.Data.Reporting;
using NORVOTOR.Utilities;

namespace NORVOTOR.Data.Monitoring
{
    /// <summary>
    /// A user's note at a point of a monitoring application's time series. Annotation n is kept
    /// as three rows of the application's "Application Data" object: "AnnotationTime&lt;n&gt;"
    /// (UTC, ODBC canonical text), "AnnotationLabel&lt;n&gt;" and "AnnotationDescription&lt;n&gt;".
    /// </summary>
    public class AppAnnotation : IReportTimeBoundary, INotifyPropertyChanged
    {
        const string TimePrefix = "AnnotationTime";
        const string LabelPrefix = "AnnotationLabel";
        const string DescriptionPrefix = "AnnotationDescription";

        DateTime _timestamp;
        string _label;
        string _description;

        public event PropertyChangedEventHandler PropertyChanged;

        public DateTime Timestamp
        {
            get { return _timestamp; }
            set { Set(ref _timestamp, value, "Timestamp"); }
        }

        public string Label
        {
            get { return _label; }
            set { Set(ref _label, value, "Label"); }
        }

        public string Description
        {
            get { return _description; }
            set { Set(ref _description, value, "Description"); }
        }

        void Set<T>(ref T field, T value, string propertyName)
        {
            if (Equals(field, value))
                return;
            field = value;
            var handler = PropertyChanged;
            if (null != handler)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The application's annotations in time order; those without a readable time are skipped.
        /// </summary>
        public static AppAnnotation[] GetAnnotations(MonitoringAppInfo appInfo)
        {
            var appRootId = appInfo.ApplicationRootID;
            if (appRootId <= 0)
                return new AppAnnotation[0];

            using (var ctx = appInfo.Connection.NewContext())
            {
                var rows = (from o in ctx.PetroSIM_Objects
                            from od in o.PetroSIM_ObjectData
                            where o.CollectionID == appRootId && o.ObjectName == "Application Data" && od.Attribute.StartsWith("Annotation")
                            select new { od.Attribute, od.AttributeTextValue }).ToArray()
                           .ToDictionary(r => r.Attribute, r => r.AttributeTextValue);

                return rows.Keys.Where(a => a.StartsWith(TimePrefix))
                    .Select(a => new
                    {
                        Number = a.Substring(TimePrefix.Length),
                        Time = rows[a].TryGetDate(DateTimeStyles.AssumeUniversal)
                    })
                    .Where(a => a.Time.HasValue)
                    .Select(a => new AppAnnotation
                    {
                        _timestamp = a.Time.Value.ToLocalTime(),
                        _label = ValueOf(rows, LabelPrefix + a.Number),
                        _description = ValueOf(rows, DescriptionPrefix + a.Number)
                    })
                    .OrderBy(a => a.Timestamp)
                    .ToArray();
            }
        }

        static string ValueOf(System.Collections.Generic.Dictionary<string, string> rows, string attribute)
        {
            string value;
            return rows.TryGetValue(attribute, out value) ? value : null;
        }

        /// <summary>
        /// Replaces the stored annotations with the application's edited ones.
        /// </summary>
        public static void SaveAnnotations(MonitoringAppInfo appInfo)
        {
            if (!appInfo.IsAppWriter)
                throw new UnauthorizedAccessException("User has insufficient permissions to change application settings");

            var appRootId = appInfo.ApplicationRootID;
            var annotations = appInfo.EditAnnotations.ToArray();
            using (var ctx = appInfo.Connection.NewContext())
            {
                var appDataRow = (from obj in ctx.PetroSIM_Objects
                                  where obj.CollectionID == appRootId && obj.ObjectName == "Application Data"
                                  select obj).FirstOrDefault();
                if (null == appDataRow)
                    return;

                foreach (var oldRow in appDataRow.PetroSIM_ObjectData.Where(od => od.Attribute.StartsWith("Annotation")).ToArray())
                    ctx.DeleteObject(oldRow);

                for (int n = 0; n < annotations.Length; n++)
                {
                    var a = annotations[n];
                    AddRow(appDataRow, TimePrefix + n, a.Timestamp.ToUniversalTime().GetODBCCanonical());
                    AddRow(appDataRow, LabelPrefix + n, a.Label);
                    AddRow(appDataRow, DescriptionPrefix + n, a.Description);
                }
                ctx.SaveChanges();
            }
        }

        static void AddRow(PetroSIM_Objects appDataRow, string attribute, string text)
        {
            appDataRow.PetroSIM_ObjectData.Add(new PetroSIM_ObjectData
            {
                CollectionID = appDataRow.CollectionID,
                ObjectID = appDataRow.ObjectID,
                Attribute = attribute,
                AttributeType = "String",
                AttributeValue = -32767,
                AttributeTextValue = text,
                OwnerObject = appDataRow.ObjectID
            });
        }
    }
}
