/*
 * Gathers report data and report settings from the project database. DefaultObjectReportGenerator
 * fills Results with one object's attributes, taken either from display rows for a preferred unit
 * set or from raw object data. ReportingExtensions adds several lookups: member collections of a
 * time series, report target types, and collections or time series that contain given object
 * types. GetReportStyle chooses between a time-series and a case-compare report, and it may first
 * write missing CaseTimeStamp rows to the database. The PropertyValue helpers convert a value into
 * the units that a database unit set assigns to its property type.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Data.SQLite;
using NORVOTOR.Data.Display;
using NORVOTOR.Data;
using NORVOTOR.Utilities;
using NORVOTOR.Data.PSEntities;

namespace NORVOTOR.Data.Reporting {
       /// <summary>
       /// Report generator for a single object; Connection and ObjectID must be set, as the
       /// constructor does, before GetReportTable runs.
       /// </summary>
       public class DefaultObjectReportGenerator : ObjectReportGenerator {

              public DefaultObjectReportGenerator(PSDbConnection dbCxn, long objectID){
                     Connection = dbCxn;
                     ObjectID = objectID;
              }

		/// <summary>
		/// Replaces Results with one row per attribute, sorted by attribute name, and disposes of
		/// its own context when done.
		/// </summary>
		public override void GetReportTable() {

			using (var ctx = Connection.NewContext()) {
                            // The setting "Database" forces unit set id -1, which selects the
                            // raw-data branch; any other setting uses the connection's preferred
                            // unit set, and that branch is still skipped if the preferred id comes
                            // back as -1.
                            string unitSetName = IAppInfo.GetAppSetting<string>( "UnitSetName", "Database" );
                            bool orderByDB = unitSetName == "Database";
                            var unitSetId = orderByDB ? -1 : Connection.GetPreferredUnitSetId();
                            if( unitSetId != -1 ) {
                                // Rows with no UnitSetID apply to every unit set, so they are kept
                                // along with the rows for the chosen set.
                                var attrQuery = from odd in ctx.PetroSIM_ObjectDataDisplay
                                                where odd.ObjectID == ObjectID &&
                                                      (!odd.UnitSetID.HasValue || odd.UnitSetID==unitSetId)
                                                orderby odd.Attribute
                                                select odd;

                                // DisplayValue and DisplayUnits are renamed AttributeValue and
                                // AttributeUOM, so both branches give callers the same column
                                // names.
                                var attrQuery2 = from odd in attrQuery
                                                 select new {odd.Attribute, odd.AttributeType, AttributeValue = odd.DisplayValue, AttributeUOM = odd.DisplayUnits, odd.AttributeTextValue, odd.AttributeStatus, odd.AttachmentName, odd.AttachmentType};

                                Results = attrQuery2.ToDataTable();
                            }
                            else {
                                var attrQuery = from od in ctx.PetroSIM_ObjectData
                                                where od.ObjectID == ObjectID
                                                orderby od.Attribute
                                                select od;
                                Results = attrQuery.ToDataTable();
                                // Moves AttributeUOM to sit directly after AttributeValue; if
                                // either column is missing or the move fails, the exception is
                                // swallowed and the table keeps its original column order.
                                try {
                                    int idx = Results.Columns["AttributeValue"].Ordinal + 1;
                                    Results.Columns["AttributeUOM"].SetOrdinal( idx );
                                }
                                catch {}
                            }
			}
		}
     }
     public static partial class ReportingExtensions {
                /// <summary>
                /// Convenience overload that passes the collection's id to the id-based query.
                /// </summary>
                public static long[] GetTimeSeriesCollectionIdsFor(this PSEntities.PSEntities ctx, PSEntities.PetroSIM_Collections rootColl){
                       return GetTimeSeriesCollectionIdsFor(ctx, rootColl.CollectionID);
                }
                /// <summary>
                /// Returns the collections whose TimeSeriesRootID is rootId, leaving out the root
                /// itself and any "Monitoring Base" case, in CaseTimeStamp order; the result is an
                /// empty array when nothing matches.
                /// </summary>
                public static long[] GetTimeSeriesCollectionIdsFor(this PSEntities.PSEntities ctx, long rootId) {
                       return (from h in ctx.PetroSIM_Hierarchy
                              where h.CollectionID != rootId &&
                                    h.TimeSeriesRootID == rootId &&
                                    h.CaseType != @"Monitoring Base"
                              orderby h.CaseTimeStamp
                              select h.CollectionID).ToArray();
                }

                /// <param name="dbCxn">The database connection to the target EV86 project.</param>
                /// <param name="objectId">The objectID for the target object.</param>
                /// <returns>Types of reports that the object type supports - determined by the object's collections.</returns>
                public static string[] GetReportTargetTypes(this PSDbConnection dbCxn, long objectId) {
                       // Runs the embedded query named "GetReportTypes" and reads the first column
                       // as strings; a null table gives an empty array rather than null.
                       var table = dbCxn.ExecuteEmbeddedQuery("GetReportTypes", new object[] { objectId });
                       if (table != null) {
                              return (from r in table.AsEnumerable()
                                     select r.Field<string>(0)).ToArray();
                       }
                       return new string[] { };
                }
                public static long[] GetTimeSeriesWithObjectTypes(this PSEntities.PSEntities ctx, string[] objTypes) {
                       // Forwards to the connection overload through the context's Database
                       // connection.
                       return GetTimeSeriesWithObjectTypes(ctx.Database, objTypes);
                }
                public static long[] GetTimeSeriesWithObjectTypes(this PSDbConnection dbCxn, string[] objTypes) {
                       // Queries.BuildList turns all the type names into a single query parameter;
                       // a null table gives an empty array.
                       var table = dbCxn.ExecuteEmbeddedQuery("TimeSeriesWithTypes", new object[] { Queries.BuildList(objTypes) });
                       if (table != null) {
                              return (from r in table.AsEnumerable()
                                     select r.GetLongValue(0)).ToArray();
                       }
                       return new long[] { };
                }
                public static long[] GetCollectionsWithObjectTypes(this PSEntities.PSEntities ctx, string[] objTypes) {
                       return GetCollectionsWithObjectTypes(ctx.Database, objTypes);
                }
                public static long[] GetCollectionsWithObjectTypes(this PSDbConnection dbCxn, string[] objTypes) {
                       // Same pattern as GetTimeSeriesWithObjectTypes, but runs the
                       // "CollectionsWithTypes" query and returns collection ids.
                       var table = dbCxn.ExecuteEmbeddedQuery("CollectionsWithTypes", new object[] { Queries.BuildList(objTypes) });
                       if (table != null) {
                              return (from r in table.AsEnumerable()
                                     select r.GetLongValue(0)).ToArray();
                       }
                       return new long[] { };
                }
                /// <summary>
                /// Decides the report style for a set of collections. timeStamps is a deferred
                /// query, so each Count or Where runs it again against the database. Example: 3 ids
                /// with only 2 CaseTimeStamp rows gives 2 &lt; 3. With Default, that returns
                /// CaseCompare; with TimeSeries, it starts the upgrade path. A duplicated id in
                /// collIds raises numCollIds but not the row count, so it has the same effect as a
                /// missing row.
                /// </summary>
                internal static ReportStyle GetReportStyle(this PSEntities.PSEntities ctx, System.Collections.Generic.IEnumerable<long> collIds, ReportStyle requestedType, bool quietlyUpgrade=false, Action<string> diagnosticsSink=null){
                       //are all collections applicable to TimeSeries report? - Do they all have a caseTimeStamp
                       var timeStamps = from c in ctx.PetroSIM_Collections
                                   from cd in c.PetroSIM_CollectionData
                                   where collIds.Contains( c.CollectionID ) &&
                                         cd.Attribute == @"CaseTimeStamp"
                                   select new { c.CollectionID, cd.AttributeTextValue };
                       int timeStampCount = timeStamps.Count();
                       int numCollIds = collIds.Count();

                       // Default never writes anything: every collection needs a CaseTimeStamp row
                       // with non-empty text for TimeSeries, otherwise the result is CaseCompare.
                       if( ReportStyle.Default == requestedType ){
                              if( timeStampCount < numCollIds )
                                     return ReportStyle.CaseCompare;
                              //now test for missing or invalid values in this set of cases
                              int badCt = timeStamps.Where( a=>String.IsNullOrEmpty(a.AttributeTextValue) ).Count();
                              if( badCt == 0 ) return ReportStyle.TimeSeries;
                              return ReportStyle.CaseCompare;
                       }
                       if( ReportStyle.TimeSeries == requestedType ){
                              // If every collection already has a row, the else branch returns
                              // TimeSeries without checking whether the text values are empty.
                              if( timeStampCount < numCollIds ){
                                     //try to upgrade cases lacking CaseTimeStamp
                                     var cIdsWithTimeStamps = timeStamps.Select( c => c.CollectionID ).ToArray();
                                     // These are the requested ids that have no CaseTimeStamp row.
                                     var invalidCollIds = collIds.Except( cIdsWithTimeStamps ).ToArray();
                                     var badColls = ( from c in ctx.PetroSIM_Collections
                                                    where invalidCollIds.Contains( c.CollectionID )
                                                    select c ).ToArray();
                                     // If none of the ids lacking a row exists as a collection,
                                     // nothing can be upgraded and TimeSeries is returned; ToArray
                                     // never yields null.
                                     if( null == badColls || 0 == badColls.Length ) return ReportStyle.TimeSeries;
                                     const string warning = @"In order to prepare a time series report for these cases, they must be updated on a one-time basis " +
                                                            @"to report case dates in a new format.";
                                     // In interactive mode with no sink supplied, failure messages
                                     // are shown in an error box.
                                     if( !quietlyUpgrade && null==diagnosticsSink ) diagnosticsSink = new Action<string>( s=>MsgBox.ShowError(s) );
                                     var sb = new System.Text.StringBuilder();
                                     sb.Append( warning );
                                     // In quiet mode the warning only goes to the sink and the
                                     // upgrade goes ahead; otherwise the user is asked, and a "no"
                                     // returns CaseCompare without writing anything.
                                     if( quietlyUpgrade ) {
                                            if( null != diagnosticsSink ) diagnosticsSink( sb.ToString() );
                                     }
                                     else {
                                            sb.Append( "  Would you like to proceed?" );
                                            if( !MsgBox.Ask( sb.ToString() ) ) return ReportStyle.CaseCompare;
                                     }

                                     PSDbConnection dbSource = ctx.Database;
                                     // Records whether ctx is the connection's own PSEntities
                                     // instance, so the recount after saving can be rebuilt on
                                     // that instance.
                                     bool sameConnection = null != dbSource && ctx==dbSource.PSEntities;

                                     // Only collections with a non-empty SampleDate get a value;
                                     // those without one receive no row, so the recount below
                                     // stays short.
                                     var timeStampQuery = GetCaseTimeStampDictionary(ctx, invalidCollIds);
                                     bool modifiedCtx = false;
                                     foreach( var coll in badColls ) {
                                            string cTimeStamp;
                                            if( timeStampQuery.TryGetValue(coll.CollectionID, out cTimeStamp) ){
                                                   PetroSIM_CollectionData csCollData = ctx.PetroSIM_CollectionData.CreateObject();
                                                   csCollData.CollectionID     = coll.CollectionID;
                                                   csCollData.Attribute        = @"CaseTimeStamp";
                                                   csCollData.AttributeType    = "String";
                                                   csCollData.AttributeUOM     = System.String.Empty;
                                                   // The fixed numeric value goes with a text
                                                   // attribute; the date is carried in
                                                   // AttributeTextValue.
                                                   csCollData.AttributeValue   = -32767.0;
                                                   csCollData.AttributeTextValue = timeStampQuery[csCollData.CollectionID];
                                                   csCollData.AttributeStatus  = "Specified";
                                                   ctx.PetroSIM_CollectionData.AddObject( csCollData );
                                                   modifiedCtx = true;
                                            }
                                     }
                                     if( modifiedCtx ){
                                            // Writes the new rows and accepts the changes, so the
                                            // recount can see them.
                                            ctx.SaveChanges( SaveOptions.AcceptAllChangesAfterSave );
                                            if( sameConnection ){
                                                   // Rebuilds the deferred query on dbSource.PSEntities
                                                   // before recounting; when the connection is
                                                   // different, the existing query is simply counted
                                                   // again.
                                                   ctx = dbSource.PSEntities;
                                                   timeStamps = from c in ctx.PetroSIM_Collections
                                                           from cd in c.PetroSIM_CollectionData
                                                           where collIds.Contains( c.CollectionID ) &&
                                                                 cd.Attribute == @"CaseTimeStamp"
                                                           select new { c.CollectionID, cd.AttributeTextValue };
                                            }
                                            timeStampCount = timeStamps.Count();
                                     }
                                     // A count still short of the request, for example because of
                                     // a missing sample date or a failed write, gives CaseCompare;
                                     // in quiet mode with no sink, this happens silently.
                                     if( timeStampCount != numCollIds ) {
                                            if( null != diagnosticsSink ) diagnosticsSink( "Failed to add the CaseTimeStamp attribute.  Please ensure you have write permissions to this database." );
                                            return ReportStyle.CaseCompare;
                                     }

                                     //now test for missing or invalid values in this set of cases
                                     int badCt = timeStamps.Where( a=>String.IsNullOrEmpty(a.AttributeTextValue) ).Count();
                                     if( badCt == 0 ) return ReportStyle.TimeSeries;
                              }
                              else {
                                     return ReportStyle.TimeSeries;
                              }
                       }
                       // Reached by any other requested style and by the upgrade paths that find
                       // empty values.
                       return ReportStyle.CaseCompare;
                }

                /// <summary>
                /// A dbUnitSetId of -1 means the connection's preferred unit set is used. A known
                /// property type is converted to that set's units for its type name; a null or
                /// unknown type returns PreferredValue unconverted.
                /// </summary>
                public static double GetValueForDatabase(this PropertyValue propValue, PSDbConnection dbCxn, int dbUnitSetId = -1) {
                       if( -1 == dbUnitSetId ) dbUnitSetId = dbCxn.GetPreferredUnitSetId();
                       PropertyType propType = propValue.Type;
                       if( !PropertyType.IsNullOrUnknown( propType ) ) {
                              string units = dbCxn.GetUnitsForType( propType.Name, dbUnitSetId );
                              return propValue.GetValueInUnits( units );
                       }
                       return propValue.PreferredValue;
                }

                /// <summary>
                /// Text counterpart of GetValueForDatabase, with the same unit-set rule; a value
                /// with no known type falls back to plain ToString.
                /// </summary>
                public static string ToStringForDatabase(this PropertyValue propValue, PSDbConnection dbCxn, int dbUnitSetId = -1) {
                       if( -1 == dbUnitSetId ) dbUnitSetId = dbCxn.GetPreferredUnitSetId();
                       PropertyType propType = propValue.Type;
                       if( !PropertyType.IsNullOrUnknown( propType ) ) {
                              string units = dbCxn.GetUnitsForType( propType.Name, dbUnitSetId );
                              return propValue.ToStringWithUnits( units );
                       }
                       return propValue.ToString();
                }

                public static int unitSetId { get; set; }

                /// <summary>
                /// The case dates that collections without a CaseTimeStamp get: their sample date,
                /// as <see cref="PetroSIM_Collections.CollectionDate"/> falls back to it. Collections
                /// with no sample date are left out.
                /// </summary>
                private static System.Collections.Generic.Dictionary<long, string> GetCaseTimeStampDictionary( PSEntities.PSEntities ctx, long[] collIds ) {
                       // Filters in the query, then copies the results to an array so the
                       // dictionary is built in memory, keyed by CollectionID.
                       return ( from c in ctx.PetroSIM_Collections
                                where collIds.Contains( c.CollectionID ) && c.SampleDate != null && c.SampleDate != ""
                                select new { c.CollectionID, c.SampleDate } ).ToArray()
                              .ToDictionary( c => c.CollectionID, c => c.SampleDate );
                }
  }//public static class ReportingExtensions
}
