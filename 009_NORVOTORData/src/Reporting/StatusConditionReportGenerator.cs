/** \file   Reporting\StatusConditionReportGenerator.cs
 * Contains the StatusConditionReportGenerator class.
 * \date    2012-05-07
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using NORVOTOR.Data.PSEntities;
using NORVOTOR.Utilities;

namespace NORVOTOR.Data.Reporting
{
    /** \class StatusConditionReportGenerator
     * A report generator which generates a report of the object status issues 
     * in a PsimDb model (i.e., Warnings and Errors) in order of importance/severity.
     * \date 2012-05-07
     */
    public class StatusConditionReportGenerator : CollectionReportGenerator
    {
        #region methods

        /** Constructs a StatusConditionReportGenerator.
         * \param dbCxn A PsimDb connection. \param collectionID The collectionId. \param primaryObjectsOnly Whether
         * only to report primary objects
         */
        public StatusConditionReportGenerator (PSDbConnection dbCxn, long collectionID, bool primaryObjectsOnly)
        {
            Connection = dbCxn;
            CollectionID = collectionID;
            PrimaryObjectsOnly = primaryObjectsOnly;
        }

        /** Construct the report table.
         */
        public override void GetReportTable()
        {
            List<StatusInfo> infos = new List<StatusInfo>();

            /* This query includes both Primary Object statuses and "Hidden" object statuses: it returns a set of any
             object that is not on the excludedTypes list, that has a status > 100, is in "Main" flowsheet, and is
             not a stream or operation. */
            using (PSEntities.PSEntities entities = Connection.NewContext())
            {
                // Objects of these types are left out of the non-primary query.
                string[] excludedTypes = new string[] { "MaterialStreamObject", "EnergyStreamObject", "MeterOperationObject", "MixerOpObject",
                    "TeeOpObject", "ValveOpObject", "CoolerOpObject", "HeaterOpObject", "PumpOpObject", "CompressorObject", "ExpanderObject",
                    "Sep3OpObject", "RecycleObject" };
                // This query finds non-primary objects in the "Main" flowsheet whose ObjectStatus
                // is above 100. It keeps only status attributes that start with "Status " and end
                // in "1".
                var statuses = from obj in entities.PetroSIM_Objects
                               join status in entities.PetroSIM_ObjectData on obj.ObjectID equals status.ObjectID
                               where obj.CollectionID == CollectionID &&
                                   obj.ObjectStatus > 100 &&
                                   obj.FlowsheetName == "Main" &&
                                   !excludedTypes.Contains(obj.Type) &&
                                   status.Attribute.StartsWith("Status ") &&
                                   status.Attribute.EndsWith("1")
                               orderby obj.ObjectName, status.Attribute
                               select new { obj.ObjectName, status.Attribute, status.AttributeTextValue };

                // Primary objects are those with no parent or a parent of 0. Only Error, Warning
                // and Missing Required attributes are taken from them.
                var primaryStatuses = from obj in entities.PetroSIM_Objects
                                      join status in entities.PetroSIM_ObjectData on obj.ObjectID equals status.ObjectID
                                      where obj.CollectionID == CollectionID &&
                                          ((!obj.ParentObject.HasValue) ||
                                          (obj.ParentObject.HasValue && obj.ParentObject.Value == 0)) &&
                                          (status.Attribute.StartsWith("Status Error") ||
                                          status.Attribute.StartsWith("Status Warning") ||
                                          status.Attribute.StartsWith("Status Missing Required"))
                                      orderby obj.ObjectName, status.Attribute
                                      select new { obj.ObjectName, status.Attribute, status.AttributeTextValue };

                // With PrimaryObjectsOnly false, the two queries are unioned and de-duplicated, so
                // a status row that both queries match is listed once.
                foreach (var status in PrimaryObjectsOnly ? primaryStatuses : primaryStatuses.Union(statuses).Distinct())
                {
                    var s = status.Attribute;
                    // Stored attributes carry a "Status " prefix, seven characters long, which is
                    // cut off before the condition is parsed. For example, "Status Error 1"
                    // becomes "Error 1".
                    if (s.StartsWith("Status "))
                        s = s.Substring(7);
                    StatusCondition statusCondition = StatusConditionExtensions.GetStatusCondition(s);
                    infos.Add(new StatusInfo
                    {
                        Object = status.ObjectName,
                        Condition = statusCondition,
                        Description = status.AttributeTextValue
                    });
                }
            }

            // The most severe condition comes first because this relies on the StatusCondition
            // enum values rising with severity. Within one condition, rows are sorted by object
            // name.
            StatusInfos = infos.OrderByDescending(s => s.Condition).ThenBy(s => s.Object).ToArray();
            // An empty result still yields one NoErrors row with no object or description, so
            // consumers always get at least one entry.
            if (StatusInfos.Length == 0)
            {
                StatusInfo info = new StatusInfo() { Condition = StatusCondition.NoErrors };
                StatusInfos = new StatusInfo[]
                    {
                        info
                    };
            }
        }
        #endregion

        #region properties

        /** Whether only primary objects are reported.
         */
        public bool PrimaryObjectsOnly { get; set; }

        /** The array of StatusInfos.
         */
        public StatusInfo[] StatusInfos { get; private set; }
        #endregion
    }
}
