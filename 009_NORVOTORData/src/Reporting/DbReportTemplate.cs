/*
 * Loads a report definition or report section stored as a database object and exposes its
 * settings, variables, filters, summary pages and nested sections through the ReportTemplate
 * members. Each constructor stores the connection, checks that the object is a FinalReportObject
 * or ReportSection, then assigns ReportObject, whose setter runs Refresh to rebuild every member
 * from the object's attributes and child objects. Child ReportSection objects become nested
 * instances on the same connection, each refreshing itself as it is built. Filters come from the
 * object itself or, when InheritObjects is set, from the owner or the nearest non-inheriting
 * ancestor. The unit set ID is resolved from the connection on first read and cached until the
 * next Refresh.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NORVOTOR.Data.PSEntities;
using NORVOTOR.Utilities;
using NORVOTOR.Data.Storage;

namespace NORVOTOR.Data.Reporting
{
    /// <summary>
    /// Implements <see cref="ReportTemplate"/> for a report stored in a database.
    /// </summary>
    public class DbReportTemplate : ReportTemplate
    {
        #region Fields

        /// <summary>
        /// Backing field for ReportObject; written only through the private setter so that every
        /// assignment triggers Refresh.
        /// </summary>
        private DbObject _reportObject;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DbReportTemplate"/> class using 
        /// the given <see cref="PSDbConnection"/> and report object ID.
        /// </summary>
        /// <param name="dbCxn">
        /// The database connection.
        /// </param>
        /// <param name="reportObjId">
        /// The report object ID.
        /// </param>
        /// <param name="owner">
        /// The owner of this report, or null if
        /// this report does not have a parent report.
        /// </param>
        public DbReportTemplate(PSDbConnection dbCxn, long reportObjId, ReportTemplate owner = null)
        {
            // Connection must be set before ReportObject, because Refresh uses it to build nested
            // sections.
            Connection = dbCxn;

            var reportObj = new DbObject(dbCxn, reportObjId);
            // Any object type other than the two report kinds is reported as not found.
            if ((reportObj.ObjectType != "FinalReportObject") && (reportObj.ObjectType != "ReportSection"))
            {
                throw new InvalidOperationException("Unable to find report with ObjectID = " + reportObjId);
            }

            // RawOwner is assigned before ReportObject because the setter runs Refresh at once,
            // and its filter step consults Owner.
            RawOwner = owner;
            ReportObject = reportObj;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DbReportTemplate"/> class using a given
        /// <see cref="PSDbConnection"/> and report object.
        /// </summary>
        /// <param name="dbCxn">
        /// The database connection.
        /// </param>
        /// <param name="reportObject">
        /// The report object.
        /// </param>
        /// <param name="owner">
        /// The owner of this report, or null if
        /// this report does not have a parent report.
        /// </param>
        public DbReportTemplate(PSDbConnection dbCxn, DbObject reportObject, ReportTemplate owner = null)
        {
            Connection = dbCxn;

            // The null check follows the Connection assignment, so a failed construction still
            // never reaches Refresh.
            if (null == reportObject)
            {
                throw new ArgumentNullException("reportObject");
            }

            if ((reportObject.ObjectType != "FinalReportObject") && (reportObject.ObjectType != "ReportSection"))
            {
                throw new ArgumentException("Invalid type for report object: " + reportObject.ObjectType);
            }

            RawOwner = owner;
            ReportObject = reportObject;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DbReportTemplate"/> class using 
        /// the given report object.
        /// </summary>
        /// <param name="reportObj">
        /// The report object.
        /// </param>
        /// <param name="owner">
        /// The owner of this report, or null if
        /// this report does not have a parent report.
        /// </param>
        public DbReportTemplate(Data.PSEntities.PetroSIM_Objects reportObj, ReportTemplate owner = null)
            : this(reportObj.GetPSEntities().Database, reportObj.ObjectID, owner)
        {
        }

        #endregion

        #region Private/Internal Methods

        /// <summary>
        /// Returns the database connection used to retrieve the report information stored in the database.
        /// </summary>
        public PSDbConnection Connection { get; private set; }

        /// <summary>
        /// Gets/sets the report object associated with this report.
        /// </summary>
        public DbObject ReportObject
        {
            get
            {
                return _reportObject;
            }

            private set
            {
                _reportObject = value;
                // Replacing the object discards all previously loaded settings and child data.
                Refresh();
            }
        }

        /// <summary>
        /// Returns the ObjectID of the report.
        /// </summary>
        public long ObjectID
        {
            get
            {
                // Returns 0 when no report object is loaded.
                if (null == _reportObject)
                {
                    return 0;
                }

                return _reportObject.ObjectID;
            }
        }

        /// <summary>
        /// Refreshes the data for this report section from the database.
        /// </summary>
        public void Refresh()
        {
            string[] attrNames = new string[] {
                "Name",
                "TargetType",
                "ReportStyle",
                "Orientation",
                "InheritObjects",
                "SelectAllObjects",
                "FilterMatchType"
            };

            // Every member is reset first, so attributes or child objects missing from the
            // database leave these defaults rather than values from an earlier load.
            this.Name = null;
            this.TargetType = null;
            this.ReportStyle = ReportStyle.SingleCase;
            this.Orientation = SingleCaseOrientation.VarsInCols;
            this.TargetsArray = false;
            this.InheritObjectsFromOwner = false;
            this.SelectAllObjects = false;
            this.FilterType = FilterType.MatchAll;
            this.SubSections = null;
            this.Variables = null;
            this.OffsetNames = null;
            this.ObjectFilters = null;
            this.VariableFilters = null;
            this.SummaryPages = null;
            this.RawDbUnitSet = null;
            if (null == _reportObject)
            {
                return;
            }

            // Only the listed attributes are read; numeric settings come from Value and text
            // settings from TextValue.
            var settings = from od
                           in _reportObject.Variables
                           where attrNames.Contains(od.Attribute)
                           select new { od.Attribute, od.Value, od.TextValue };
            foreach (var setting in settings.ToArray())
            {
                if (setting.Attribute == "Name")
                {
                    this.Name = setting.TextValue;
                }
                else if (setting.Attribute == "TargetType")
                {
                    this.TargetType = setting.TextValue;
                }
                else if (setting.Attribute == "ReportStyle")
                {
                    // Numeric attribute values are converted to int and cast to the enum; for
                    // example a stored 1 selects the enum member with value 1.
                    this.ReportStyle = (ReportStyle)Convert.ToInt32(setting.Value);
                }
                else if (setting.Attribute == "Orientation")
                {
                    this.Orientation = (SingleCaseOrientation)Convert.ToInt32(setting.Value);
                }
                else if (setting.Attribute == "InheritObjects")
                {
                    this.InheritObjectsFromOwner = Convert.ToBoolean(setting.Value);
                }
                else if (setting.Attribute == "SelectAllObjects")
                {
                    this.SelectAllObjects = Convert.ToBoolean(setting.Value);
                }
                else if (setting.Attribute == "FilterMatchType")
                {
                    this.FilterType = (FilterType)Convert.ToInt32(setting.Value);
                }
            }

            // Children lacking an Offset attribute default to double.MaxValue and sort last;
            // offsets 2, missing, 1 give the order 1, 2, missing.
            var vars = (from o in _reportObject.Objects
                        where o.ObjectType == "ReportVariable"
                        orderby o.Variables.GetAttributeValue("Offset", double.MaxValue)
                        select o).ToArray();
            var tempVars = new List<IReportVariable>();
            foreach(var vObj in vars)
            {
                var rVar = new ReportVariable(vObj);
                tempVars.Add(rVar);
                // TargetsArray becomes true if any single variable is an array; otherwise it keeps
                // the false set by the reset.
                if (rVar.IsArray)
                {
                    this.TargetsArray = true;
                }
            }

            this.Variables = tempVars.AsReadOnly();
            this.OffsetNames = (from o in _reportObject.Objects
                                where o.ObjectType == "ReportOffsetName"
                                orderby o.Variables.GetAttributeValue("Offset", double.MaxValue)
                                select o.Name).ToList().AsReadOnly();

            // Runs after the settings loop because it depends on InheritObjectsFromOwner having
            // been read.
            RefreshFilters();

            var summaries = (from o in _reportObject.Objects
                             where o.ObjectType == "ReportSummaryPage"
                             orderby o.Variables.GetAttributeValue("Offset", double.MaxValue)
                             select o).ToArray();
            var thesePages = new List<SummaryPage>();
            foreach (var sum in summaries)
            {
                var summ = new SummaryPage(sum);
                thesePages.Add(summ);
            }

            this.SummaryPages = thesePages.ToArray();

            var rptSections = (from o in _reportObject.Objects
                               where o.ObjectType == "ReportSection"
                               orderby o.Variables.GetAttributeValue("Offset", double.MaxValue)
                               select o).ToArray();
            var theseSections = new List<IReportSection>();
            foreach (var rpt in rptSections)
            {
                // The owner argument is left at its default of null, so RawOwner is null for each
                // nested section built here.
                IReportSection section = new DbReportTemplate(this.Connection, rpt);
                theseSections.Add(section);
            }

            this.SubSections = theseSections.AsReadOnly();
        }

        /// <summary>
        /// Refreshes the report filters from the appropriate data.
        /// </summary>
        protected override void RefreshFilters()
        {
            // Three sources are possible: the owner's filter collections, the nearest
            // non-inheriting ancestor object, or this object itself.
            if (this.InheritObjectsFromOwner)
            {
                if (null != Owner)
                {
                    // The owner's collections are assigned directly, so owner and section share
                    // the same instances.
                    this.ObjectFilters = Owner.ObjectFilters;
                    this.VariableFilters = Owner.VariableFilters;
                }
                else
                {
                    // Without an owner, inheritance is resolved by walking up the database object
                    // hierarchy instead.
                    var filterSrc = FindFilterSource();
                    RefreshFiltersFrom(filterSrc);
                }
            }
            else
            {
                RefreshFiltersFrom(_reportObject);
            }
        }

        /// <summary>
        /// Walks up from the immediate parent until an ancestor does not inherit; for A(inherits)
        /// under B(inherits) under C(no InheritObjects attribute), the result is C, because a
        /// missing attribute defaults to 0 and converts to false.
        /// </summary>
        private DbObject FindFilterSource()
        {
            if (!this.InheritObjectsFromOwner)
            {
                return _reportObject;
            }

            DbObject filterSrc = _reportObject;
            do
            {
                filterSrc = filterSrc.Parent;
                // The walk stops with null when the chain reaches a missing parent or any object
                // that is not a report or report section.
                if ((null == filterSrc) || ((filterSrc.ObjectType != "FinalReportObject") && (filterSrc.ObjectType != "ReportSection")))
                {
                    return null;
                }

                var ctx = Connection.PSEntities;
            } while (Convert.ToBoolean(filterSrc.Variables.GetAttributeValue("InheritObjects", 0d)));

            return filterSrc;
        }

        private void RefreshFiltersFrom(DbObject filterSource)
        {
            // A null source, such as a failed ancestor walk, yields empty read-only collections
            // rather than null.
            if (null != filterSource)
            {
                // Object filters are the names of SelectedReportObject children, in Offset order.
                this.ObjectFilters = (from o in filterSource.Objects
                                      where (o.ObjectType == "SelectedReportObject")
                                      orderby o.Variables.GetAttributeValue("Offset", double.MaxValue)
                                      select o.Name).ToList().AsReadOnly();
                var filters = (from o in filterSource.Objects
                               where (o.ObjectType == "ReportFilter")
                               orderby o.Variables.GetAttributeValue("Offset", double.MaxValue)
                               select o).ToArray();
                var varFilters = new List<IReportFilter>();
                foreach (var f in filters)
                {
                    var filter = new ReportFilter(f);
                    varFilters.Add(filter);
                }

                this.VariableFilters = varFilters.AsReadOnly();
            }
            else
            {
                this.ObjectFilters = new ReadOnlyCollection<string>(new string[0]);
                this.VariableFilters = new ReadOnlyCollection<IReportFilter>(new IReportFilter[0]);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the DbUnitSetId for the template/report.
        /// </summary>
        public override int DbUnitSetId
        {
            get
            {
                // RawDbUnitSet acts as a cache; Refresh clears it, so the next read after a reload
                // recomputes the unit set.
                if (!RawDbUnitSet.HasValue)
                {
                    // Reports set to use database units use the unit set named Database; otherwise
                    // the connection's preferred unit set is used.
                    if (this.ReportInDbUnits())
                    {
                        RawDbUnitSet = Connection.GetUnitSetId("Database");
                    }
                    else
                    {
                        RawDbUnitSet = Connection.GetPreferredUnitSetId();
                    }
                }

                // The base getter supplies the returned value once RawDbUnitSet has been filled.
                return base.DbUnitSetId;
            }

            set
            {
                // Unit set IDs unknown to this connection are rejected before the base class
                // stores them.
                if (!Connection.IsValidUnitSetId(value))
                {
                    throw new InvalidOperationException("No unit set exists with UnitSetID = " + value.ToString());
                }

                base.DbUnitSetId = value;
            }
        }

        #endregion
    }
}
