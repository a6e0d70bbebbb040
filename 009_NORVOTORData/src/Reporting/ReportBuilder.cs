/*
 * Builds and runs the SQL that pulls report values for a report section over a set of collection
 * IDs, then reshapes the rows into a display table. The constructor composes the filter and main
 * queries. QueryForData fills temporary tables with the variable paths and object filters, runs
 * the queries, renames array offsets, pivots by report style, fills gaps, converts units and runs
 * the cleanup commands in a finally block. A section with subsections instead hands each
 * subsection to a child builder, in parallel on copied connections, and stitches the results back
 * together, moving relocated variables back into their original sections. Diagnostics and timings
 * go to the section and to an optional sink, filtered by DiagnosticsLevel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using NORVOTOR.Data.Display;
using NORVOTOR.Data.PSEntities;
using NORVOTOR.Utilities;
using ICSharpCode.SharpZipLib.Zip;

namespace NORVOTOR.Data.Reporting
{
  /// <summary>
  /// One instance serves one section. Query text and temp-table commands are cached in fields, the
  /// offset caches last for the builder's lifetime, and Cancel only sets a flag that QueryForData
  /// checks between steps, so a database call already running is not interrupted.
  /// </summary>
  public class ReportBuilder
  {
    #region Event Handlers

    /// <summary>
    /// Raised from inside the parallel subsection loop while a lock is held, so handlers run on
    /// worker threads one at a time; child builders are created without subscribers, so only the
    /// top builder raises it.
    /// </summary>
    public event ReportProgressChangedHandler ReportProgressChanged;

    #endregion Event Handlers

    #region Constructors

    /// <summary>
    /// The assignments run in a required order. The DbCxn setter picks the temp table names and
    /// text type. Section and CollectionIds must be set before Style, because its setter reads both
    /// and may query the database. BuildQuery comes last because it reads all of them. The safeMode
    /// argument is already in force while BuildQuery runs.
    /// </summary>
    public ReportBuilder ( PSDbConnection dbCxn, IReportSection section, IList <long> collIds,
      ReportStyle style=ReportStyle.Default, bool safeMode=true )
    {
      SafeMode        = safeMode;
      DbCxn           = dbCxn;
      // Section becomes whatever HandleDuplicateNames returns, and all later code works on that
      // result.
      Section         = section.HandleDuplicateNames();
      CollectionIds   = collIds;
      Style           = style;
      BuildQuery();
    }

    #endregion Constructors

    #region Public Properties

    public bool                         SafeMode               { get; set; }
    public bool                         GenerateQueryPlans     { get; set; }
    /// <summary>
    /// Set only when GenerateQueryPlans is on, from the data set the main query returned.
    /// </summary>
    public string                       QueryPlan              { get; private set;  }
    /// <summary>
    /// Path of the zip written by DumpQueryPlans; stays null unless at least one subsection
    /// produced a non-empty plan.
    /// </summary>
    public string                       QueryPlanArchive       { get; private set; }
    /// <summary>
    /// Zero or negative means use the connection's ParallelQueryMaxDOP. A positive value is used as
    /// given, unless the connection does not support parallel queries, in which case it drops to 1.
    /// </summary>
    public int                          NumParallelQueries     { get; set; }
    /// <summary>
    /// Checked between the steps of QueryForData and at the start of each subsection task; child
    /// builders have their own flag, so Cancel stops new subsections from starting but not a child
    /// query already running.
    /// </summary>
    private bool                        CancelPending          { get; set; }

    public void Cancel()
    {
      CancelPending = true;
    }

    /// <summary>
    /// Recurses into subsections by default.
    /// </summary>
    public List <ReportData> QueryForData()
    {
      return QueryForData( true );
    }

    /// <summary>
    /// Works in two modes: a section with variables is queried directly; otherwise, when recurse is
    /// true and subsections exist, each subsection gets its own builder. A section with neither
    /// returns an empty list. In SafeMode every failure ends up in diagnostics, and the finalize
    /// commands run on every exit path.
    /// </summary>
    public List <ReportData> QueryForData( bool recurse )
    {
      var ret = new List <ReportData>();
      try
      {
        if ( Section.Variables != null && Section.Variables.Count > 0 )
        {
          // When Section is already a RefactoredTemplate the depth check is skipped and h stays
          // null.
          var h = Section is RefactoredTemplate ?
            null : new HierarchyInfo( Section );
          if ( null != h && !h.ConsistentDepth )
          {
            // The variables sit at different hierarchy depths, so the section is regrouped into a
            // RefactoredTemplate and queried by a fresh builder with the same connection, IDs,
            // style and safe mode; its results replace this call's output entirely.
            var newSect = new RefactoredTemplate( Section );
            var builder = new ReportBuilder( DbCxn, newSect, CollectionIds, Style, SafeMode );
            ret = builder.QueryForData();
            // With exactly one table, the Section column that the multi-case merge adds is removed
            // so the caller gets one flat table. Otherwise the per-section results still hold
            // variables that were moved for querying, and they are put back.
            var dt = ( ret.Count == 1 && null != ret[ 0 ] ) ? ret[ 0 ].Table : null;
            if ( null != dt )
            {
              dt.DeleteColumns( dc => dc.ColumnName == "Section" );
            }
            else //Else ret is going to be a list of Tables that need to be fixed, especially if the template is RefactoredTemplate
            {
              ReallocateBack( newSect, ret );
            }
            return ret;
          }

          // Groups the variables by name and keeps the names seen more than once; e.g. A, B, A
          // gives {A}, and the report is refused rather than built with ambiguous rows.
          var dupVars = Section.Variables.GroupBy( v => v.Name, v => v ).ToDictionary( g => g.Key, g => g.Count() ).Where( kvp => kvp.Value > 1 ).Select( kvp => kvp.Key ).ToArray();
          if ( dupVars.Any() )
          {
            var sb = new StringBuilder();
            sb.AppendLine( "Report not generated because it contains duplicate variable names:" );
            foreach ( string varName in dupVars )
            {
              sb.AppendFormatLine( "* {0}", varName );
            }
            AddDiagnostics( sb.ToString() );
            return ret;
          }

          //Put offset names into extended hierarchy
          TranslateOffsetNames();
          if ( Section.IsEmpty() )
          {
            AddDiagnostics( "No variables in this report section have valid database paths" );
            return ret;
          }

          int reportDiagLevel = Section.DiagnosticsLevel;
          var sw   = System.Diagnostics.Stopwatch.StartNew();

          //Initialize query
          TimedAction( () => PrepareTableCommands( true ), @"Prepared initialization commands in {0}.", 1 );
          // Creates and fills the temporary variable and object-filter tables that the main query
          // joins; a failing command is logged and the remaining ones still run.
          RunInitializeCommands();
          StopAndReport( sw, @"Initialized query in {0}." ); //Always show these diagnostics

          bool queryExecuted = true;
          bool filter        = !string.IsNullOrEmpty( FilterQuery );
          // The diagnostic query lists object names that have data for the filter attributes; it
          // exists only when a filter exists and is used only at diagnostics level 1 or above.
          var filterDiagStr  = (filter && reportDiagLevel >= 1) ? FilterDiagnosticQuery : null; //Only show this diagnostic if diagnostics are enabled
          if ( !string.IsNullOrEmpty( filterDiagStr ) )
          {
            if ( GenerateQueriesOnly )
            {
              AddDiagnostics( filterDiagStr + ";" );
            }
            else
            {
              if ( CancelPending ) { return ret; }
              AddDiagnostics( filterDiagStr + ";", 1 );
              sw.Restart();
              // Reads the first column of each row as text to get the matching object names.
              var badCases = DbCxn.Execute( filterDiagStr ).GetDataTable().AsEnumerable().Select( r => r.GetStringValue( 0 ) ).ToArray();
              StopAndReport( sw, @"Determined eligible objects in {0}." );
              var diagSb = new StringBuilder( 200 );
              diagSb.AppendLine( @"The following objects have data for the filtered variables:" );
              diagSb.Append( "   " );
              // Joins the names, wraps them at 100 characters and indents every wrapped line by
              // three spaces so the list reads as one block.
              diagSb.AppendLine( StringFunctions.WrapString( ArrayFunctions.ToString( badCases ), 100 ).Replace( Environment.NewLine, Environment.NewLine + "   " ) );
              diagSb.AppendLine( @"All other objects will be ignored by this report." );
              AddDiagnostics( diagSb.ToString() );
            }
          }

          long[] filteredIds = null;
          if ( filter && ( false == queryExecuted ) )
          {
            AddDiagnostics( FilterQuery + ";", 1 );
            if ( GenerateQueriesOnly )
            {
              filter = false;
            }
            else
            {
              if ( CancelPending ) { return ret; }
              sw.Restart();
              filteredIds = DbCxn.Execute( FilterQuery ).GetDataTable().AsEnumerable().Select( r => r.GetLongValue( 0 ) ).ToArray();
              StopAndReport( sw, @"Filtered objects in {0}." );
              if ( 0 == filteredIds.Length )
              {
                AddDiagnostics( @"The current filter excluded all objects." );
                return ret;
              }
            }
          }

          // When a data filter exists, the main query holds the literal placeholder
          // @FilteredObjectIDs in up to two IN lists. If an ID list was fetched it goes in as
          // wrapped numbers; otherwise the filter query text itself is inlined there as a
          // subquery. Continuation lines get nine spaces to line up inside the parentheses.
          var mainQuery = MainQuery;
          if ( filter )
          {
            var filterIds = string.Empty;
            if ( null != filteredIds )
            {
              filterIds = ArrayFunctions.ToString( filteredIds );
              filterIds = StringFunctions.WrapString( filterIds, 100 );
            }
            else
            {
              filterIds = FilterQuery;
            }
            filterIds = filterIds.Replace( Environment.NewLine, Environment.NewLine + "         " );
            mainQuery = mainQuery.Replace( "@FilteredObjectIDs", filterIds );
          }
          // The final SQL is always logged, so GenerateQueriesOnly can stop here having reported
          // everything that would run.
          AddDiagnostics( mainQuery );
          if ( GenerateQueriesOnly ) { return ret; }
          if ( CancelPending ) { return ret; }

          //Get report data
          var prevGenerateQueries = DbCxn.TryGenerateQueryPlans;
          DataSet rawData = null;
          try
          {
            // The connection's plan flag is switched only for this call and restored in finally,
            // so the previous setting comes back even if the query throws.
            DbCxn.TryGenerateQueryPlans = GenerateQueryPlans;
            TimedAction( () => rawData = DbCxn.Execute( mainQuery ), @"Executed main query in {0}." );
          }
          finally
          {
            if ( GenerateQueryPlans )
            {
              // The plan is read before the connection flag is restored.
              QueryPlan = rawData.GetQueryPlan();
            }
            DbCxn.TryGenerateQueryPlans = prevGenerateQueries;
          }
          // The columns are named by the aliases in MainQuery: Object, Variable, Value, Units,
          // plus CaseTime, Name or OffsetName when they apply.
          var rawDataTable  = rawData.GetDataTable();

          /* In case Offset variables (OffsetName column) have numerical data in them (e.g. "[1] Tray") then it will be SORTED
           * that way, we'll instead want to assign them human-friendly display names (e.g. "Tray") and then combine any
           * identical ones. */
          if ( TargetsArray )
          {
            // offsetDict is the cached _offsetDictionary, so names added below also join the
            // offset list that CollateMissingVariables expects later.
            var offsetDict = GetOffsetDictionary();
            if ( null != offsetDict )
            {
              bool beginData = false;
              int  offsetOrdinal = rawDataTable.Columns[ "OffsetName" ].Ordinal;
              foreach ( DataRow row in rawDataTable.Rows )
              {
                // Each raw offset object name is swapped for its display name. E.g. with template
                // names Top and Middle paired to database names '[1] Tray' and '[2] Tray', a '[2]
                // Tray' row becomes Middle, while an unpaired '[3] Tray' falls back to
                // GetDisplayNameForOffsetName and becomes 'Tray'.
                var actualOffset = row.Field<string>( offsetOrdinal );
                string   displayOffset;
                if ( false == offsetDict.TryGetValue( actualOffset, out displayOffset ) )
                {
                  //Should never be needed, but just in case
                  displayOffset = GetDisplayNameForOffsetName( actualOffset );
                  offsetDict.Add( actualOffset, displayOffset );
                }

                if ( false == beginData )
                {
                  // Load mode starts on the first row, so an empty table is left untouched; the
                  // matching AcceptChanges below runs only if it started.
                  rawDataTable.BeginLoadData();
                  beginData = true;
                }

                row.BeginEdit();
                row.SetField( offsetOrdinal, displayOffset );
                row.AcceptChanges();
              }
              if ( beginData )
              {
                rawDataTable.AcceptChanges();
              }
            }
          }

          // The TimeSeriesDesc application setting flips the order of pivoted case columns; the
          // same setting orders CaseTime in MainQuery and the merged case columns of multi-case
          // parents.
          SortOrder sortOrder = IAppInfo.GetAppSetting<bool>( "TimeSeriesDesc" ) ? SortOrder.Descending : SortOrder.Ascending;

          //Pivot the table to user-friendly orientation
          sw.Restart();
          DataTable dataTable = null; //Final result data
          if ( ReportStyle.TimeSeries == Style )
          {
            // Multi-case styles pivot on the case-time or case-name column, with Units as the flex
            // column. CollateMissingVariables then inserts placeholder rows so every object lists
            // every variable in template order.
            TimedAction( () => dataTable = rawDataTable.Pivot( @"CaseTime", "Value", sortOrder, flexColumnName: "Units" ), @"Pivoted table in {0}.", 1 );
            TimedAction( () => CollateMissingVariables( dataTable ), @"Collated missing variables in {0}.", 1 );
          }
          else if ( ReportStyle.CaseCompare == Style )
          {
            TimedAction( () => dataTable = rawDataTable.Pivot( @"Name", "Value", sortOrder, flexColumnName: "Units" ), @"Pivoted table in {0}.", 1 );
            TimedAction( () => CollateMissingVariables( dataTable ), @"Collated missing variables in {0}.", 1 );
          }
          else if ( SingleCaseOrientation.VarsInColumns == Section.Orientation )
          {
            // The template's variable names are passed so the columns follow template order.
            var vars = Section.Variables.Select( v => v.Name ).ToArray();
            dataTable = rawDataTable.PivotVariableRowsToColumns( vars );
          }
          else if ( SingleCaseOrientation.VarsInRows == Section.Orientation )
          {
            // With variables in rows, array sections pivot on the offset name and other sections
            // on the object; AddAndSortRows then receives the template's variable names for the
            // Variable column.
            if ( TargetsArray )
            {
              dataTable = rawDataTable.Pivot( @"OffsetName", "Value", SortOrder.None );
            }
            else
            {
              dataTable = rawDataTable.Pivot( @"Object", "Value", SortOrder.None );
              dataTable.AddAndSortRows( @"Variable", Section.Variables.Select( v => v.Name ).ToArray() );
            }
          }

          // Runs for every style; CoerceUnits returns at once when the table lacks Variable or
          // Units or has nothing after Units.
          CoerceUnits( dataTable );
          StopAndReport( sw, "Formatted table in {0}." );

          //Build up result
          ret.Add( new ReportData( Section, Style, dataTable ) );
        }
        else if ( ( recurse ) && ( null != Section.SubSections ) && ( Section.SubSections.Count > 0 ) )
        {
          // RefactorIfNecessary may return a RefactoredTemplate whose ReallocatedVariables record
          // the variables moved between subsections; any other section yields an empty list and
          // nothing is moved back.
          Section = Section.RefactorIfNecessary();
          var refacSect           = (Section as RefactoredTemplate);
          var reallocVars         = refacSect == null ?
            new List <RefactoredTemplate.ReallocatedVariable>() :
            refacSect.ReallocatedVariables.ToList();

          if ( reallocVars.Count > 0 )
          {
            // Sized at about 100 characters per moved variable.
            var refactorSummarySb   = new StringBuilder( refacSect.ReallocatedVariables.Count* 100 );
            refactorSummarySb.AppendLine( "Variable refactorization summary:" );
            foreach ( var reallocVar in reallocVars )
            {
              refactorSummarySb.AppendFormatLine( "* Moved '{0}' (Depth = {1}) from '{2}' to '{3}'",
                reallocVar.Variable.Name, reallocVar.Variable.StorageLocation.EffectiveDepth,
                reallocVar.OriginalSection.Name, reallocVar.NewSection.Name );
            }
            AddDiagnostics( refactorSummarySb.ToString() );
          }

          const string divider = "===================================";
          var          numSections = Section.SubSections.Count;
          // Names of the subsections being queried right now, for the progress text; threadLock
          // guards this, the counters and the dictionaries below, because subsection tasks run at
          // the same time.
          var          runningReports = new List <string>();
          var          numStarted = 0;
          var          numCompleted = 0;
          var          sectionDiagnostics = new Dictionary <string, string>();
          var          sectionPlans       = new Dictionary <string, string>();
          var          threadLock = new object();
          // Called twice per subsection, before and after its query. Progress is completed over
          // total times 100; e.g. 3 of 8 done reports 37.5. The text says cancelling first, else
          // names the running sections, else says post-processing once all have finished, and
          // otherwise stays empty.
          Action <string, bool> UpdateProgress = ( reportName, adding ) =>
          {
            lock( threadLock )
            {
              if ( adding )
              {
                runningReports.Add( reportName );
                Interlocked.Increment( ref numStarted );
              }
              else
              {
                runningReports.Remove( reportName );
                Interlocked.Increment( ref numCompleted );
              }
              if ( ReportProgressChanged != null )
              {
                var descr = string.Empty;
                if ( CancelPending )
                {
                  descr = "Cancelling...";
                }
                else if ( runningReports.Count > 0 )
                {
                  descr = string.Format( "Getting data for {0} ({1} of {2})...", ArrayFunctions.ToString( runningReports.Select( s => "'" + s + "'" ) ), numStarted, numSections );
                }
                else if ( numCompleted == numSections )
                {
                  descr = "Post-processing...";
                }
                var pctComplete = (((double) numCompleted)/((double) numSections)*100.0);
                ReportProgressChanged( this, new ReportProgressChangedEventArgs( descr, pctComplete ) );
              }
            }
          };

          int maxDop = NumParallelQueries;
          if ( maxDop > 0 )
          {
            if ( false == DbCxn.SupportsParallelQueries )
            {
              maxDop = 1;
            }
          }
          else
          {
            maxDop = DbCxn.ParallelQueryMaxDOP;
          }
          var parOpt    = new ParallelOptions()
          {
            MaxDegreeOfParallelism = maxDop
          };
          // Multi-case styles merge all subsections into one table; other styles keep one
          // ReportData per subsection.
          if ( IsMultiCase )
          {
            //Do queries for each case in parallel
            var sectionData = new Dictionary <string, ReportData>();
            // Each task queries through a child builder on its own PSDbConnection built from DbCxn
            // and disposed when the task ends. The child's constructor runs with the default safe
            // mode, so errors while it builds its query go to diagnostics; SafeMode and
            // GenerateQueryPlans are copied right after.
            Parallel.ForEach( Section.SubSections, parOpt, subSection =>
            {
              if( CancelPending ) { return; }
              var sectionName = subSection.Name;
              // Each subsection's diagnostics collect in a private buffer that opens with a
              // divider banner; the child writes to it through its sink, and the buffers are added
              // to this builder's diagnostics later in template order.
              var diagnostics = new StringBuilder( divider + Environment.NewLine + sectionName + Environment.NewLine + divider + Environment.NewLine + Environment.NewLine );
              using( var conn = new PSDbConnection( DbCxn ) )
              {
                var builder = new ReportBuilder( conn, subSection, CollectionIds, Style );
                builder.DiagnosticsSink    = s => diagnostics.AppendLine( s );
                builder.SafeMode           = SafeMode;
                builder.GenerateQueryPlans = GenerateQueryPlans;
                try
                {
                  UpdateProgress( sectionName, true );
                  // Only the first element of the child's result is kept.
                  var sectData = builder.QueryForData( recurse ).FirstOrDefault();
                  if ( null != sectData )
                  {
                    lock ( threadLock )
                    {
                      // Keyed by subsection name, so the names must be unique; a repeated name
                      // makes Add throw.
                      sectionData.Add( sectionName, sectData );
                    }
                  }
                }
                catch ( InvalidOperationException ioe )
                {
                  // Only InvalidOperationException is contained per subsection in SafeMode; any
                  // other exception leaves Parallel.ForEach wrapped in an AggregateException and
                  // reaches the outer catch.
                  if ( SafeMode )
                  {
                    diagnostics.AppendLine( ioe.ToString() );
                  }
                  else
                  {
                    throw;
                  }
                }
                finally
                {
                  lock ( threadLock )
                  {
                    // Recorded in finally so that a failed subsection still contributes its
                    // diagnostics and plan to the dump.
                    sectionDiagnostics.Add( sectionName, diagnostics.ToString() );
                    sectionPlans.Add( sectionName, builder.QueryPlan );
                  }
                  UpdateProgress( sectionName, false );
                }
              }
            });

            /* Add diagnostics in the report order, because we lock while adding them above in a non-deterministic order. */
            foreach ( var subSection in Section.SubSections )
            {
              var sectionName = subSection.Name;
              string diagnostics;
              if ( sectionDiagnostics.TryGetValue( sectionName, out diagnostics ) )
              {
                AddDiagnostics( diagnostics );
              }
            }

            // Writes nothing unless GenerateQueryPlans is on.
            DumpQueryPlans( sectionDiagnostics, sectionPlans );

            if ( CancelPending ) { return ret; }
            // dtFirstHierarchy keeps the first section's table even when it is empty, as a
            // fallback when no section returns rows; dtTrueHierarchy is the first non-empty table,
            // and the later ones are merged into it.
            DataTable  dtTrueHierarchy = null;
            DataTable  dtFirstHierarchy = null;
            //Add subnames and stack the subsection tables together in vertical orientation
            foreach ( var subSection in Section.SubSections )
            {
              var sectionName = subSection.Name;
              ReportData sectReportData;
              if ( sectionData.TryGetValue( sectionName, out sectReportData ) )
              {
                var dt = sectReportData != null ? sectReportData.Table : null;
                if ( null == dtFirstHierarchy )
                {
                  dtFirstHierarchy = dt;
                }
                if ( ( null != dt ) && ( dt.Rows.Count > 0 ) )
                {
                  //if this section has variables that need to be reallocated BACK from any other sections, get
                  // and remove them from this result so they don't over-write what needs to be moved to this section
                  var inSect = reallocVars.Where( v => v.NewSection.Name == sectionName ).ToArray();
                  var outSect = reallocVars.Where( v => v.OriginalSection.Name == sectionName ).ToArray();
                  // Each reallocation is applied once: a handled entry is removed from
                  // reallocVars, so a later section that refers to it does not move it a second
                  // time.
                  if ( inSect.Length > 0 || outSect.Length > 0 )
                  {
                    var sw2 = System.Diagnostics.Stopwatch.StartNew();
                    try
                    {
                      foreach ( var reallocVar in inSect )
                      {
                        ReallocateBack( reallocVar, sectionData );
                        reallocVars.Remove( reallocVar );
                      }
                      foreach ( var reallocVar in outSect )
                      {
                        ReallocateBack( reallocVar, sectionData );
                        reallocVars.Remove( reallocVar );
                      }
                    }
                    finally
                    {
                      StopAndReport( sw2, @"Re-organized variables in {0}." );
                    }
                  }

                  // A Section column is inserted at position 0 and filled with the subsection
                  // name, so merged rows can be traced to their section.
                  var sectNameCol = dt.Columns.Add( "Section", typeof( string ) );
                  sectNameCol.SetOrdinal( 0 );
                  foreach ( DataRow row in dt.Rows )
                  {
                    row[ 0 ] = subSection.Name;
                  }

                  if ( null == dtTrueHierarchy )
                  {
                    dtTrueHierarchy = dt;
                  }
                  else
                  {
                    // Before merging, an OffsetName column that the accumulated table lacks is
                    // added at the ordinal it has in the incoming table, keeping the column
                    // layouts aligned.
                    var offsetNameCol = dt.Columns[ "OffsetName" ];
                    if ( null != offsetNameCol )
                    {
                      var offsetCol = dtTrueHierarchy.Columns[ offsetNameCol.ColumnName ];
                      if ( null == offsetCol )
                      {
                        offsetCol = dtTrueHierarchy.Columns.Add( offsetNameCol.ColumnName, offsetNameCol.DataType );
                        offsetCol.SetOrdinal( offsetNameCol.Ordinal );
                      }
                    }
                    dtTrueHierarchy.Merge( dt, true, MissingSchemaAction.Add ); //We want an outer join when we have duplicate object names!
                  }
                }
              }
            }

            if ( null == dtTrueHierarchy )
            {
              dtTrueHierarchy = dtFirstHierarchy;//Should only happen when no results have been found at all.
            }

            if ( dtTrueHierarchy != null)
            {
              try
              {
                // Every column after Units is treated as a case column and passed to SortColumns
                // in name order, ascending or descending per TimeSeriesDesc; a failure while
                // sorting is logged and the table is still returned.
                int unitsOrd = dtTrueHierarchy.Columns[ @"Units" ].Ordinal;
                var caseNames = from DataColumn dc in dtTrueHierarchy.Columns
                                where dc.Ordinal > unitsOrd
                                select dc.ColumnName;
                string[] sortedCaseNames = null;
                if ( IAppInfo.GetAppSetting<bool>( "TimeSeriesDesc" ) )
                {
                  sortedCaseNames = caseNames.OrderByDescending( s => s ).ToArray();
                }
                else
                {
                  sortedCaseNames = caseNames.OrderBy( s => s ).ToArray();
                }
                dtTrueHierarchy.SortColumns( sortedCaseNames );
              }
              catch ( Exception sortEx )
              {
                AddDiagnostics( @"Handled exception sorting data columns:" );
                AddDiagnostics( sortEx.ToString() );
              }
              ret.Add( new ReportData( Section, Style, dtTrueHierarchy ) );
            }
          }
          else
          {
            //Do queries for each subsection in parallel
            var sectionData = new Dictionary< string, List < ReportData > >();
            // Same per-subsection pattern as the multi-case loop, except each child may return
            // several tables and no query plans are collected.
            Parallel.ForEach( Section.SubSections, parOpt, subSection =>
            {
              if ( CancelPending ) { return; }
              var sectionName = subSection.Name;
              var diagnostics = new StringBuilder( divider + Environment.NewLine + sectionName + Environment.NewLine + divider + Environment.NewLine + Environment.NewLine );
              using( var conn = new PSDbConnection( DbCxn ) ) //Thread safe!
              {
                var builder   = new ReportBuilder( conn, subSection, CollectionIds, Style );
                builder.DiagnosticsSink     = s => diagnostics.AppendLine( s );
                builder.SafeMode            = SafeMode;
                builder.GenerateQueryPlans  = GenerateQueryPlans;
                try
                {
                  UpdateProgress( sectionName, true );
                  // The whole list is kept, since a child that is not multi-case can return one
                  // table per nested subsection.
                  var sectData = builder.QueryForData( recurse );
                  if ( null != sectData )
                  {
                    lock ( threadLock )
                    {
                      sectionData.Add( sectionName, sectData );
                    }
                  }
                }
                catch ( InvalidOperationException ioe )
                {
                  if ( SafeMode )
                  {
                    diagnostics.AppendLine( ioe.ToString() );
                  }
                  else
                  {
                    throw;
                  }
                }
                finally
                {
                  lock ( threadLock )
                  {
                    sectionDiagnostics.Add( sectionName, diagnostics.ToString() );
                  }
                  UpdateProgress( sectionName, false );
                }
              }
            } );

            //Add diagnostics to result string in proper order
            foreach ( var subSection in Section.SubSections )
            {
              var sectionName = subSection.Name;
              List <ReportData> datasets;
              if ( sectionData.TryGetValue( sectionName, out datasets ) )
              {
                // Tables are appended in template order, whichever task finished first.
                ret.AddRange( datasets );
              }

              string diagnostics;
              if ( sectionDiagnostics.TryGetValue( sectionName, out diagnostics ) )
              {
                AddDiagnostics( diagnostics );
              }
            }

            if ( CancelPending ) { return ret; }
            // refacSect is null when no refactoring happened, and ReallocateBack then returns at
            // once.
            ReallocateBack( refacSect, ret );
          }
        }
      }
      catch ( Exception ex )
      {
        // In SafeMode any failure becomes a diagnostic and the partial ret is returned; otherwise
        // the exception propagates after the finally block.
        if( SafeMode )
        {
          AddDiagnostics( ex.ToString() );
        }
        else
        {
          throw;
        }
      }
      finally
      {
        // Runs on every exit, including early returns; if the commands were never prepared the
        // list is null and nothing runs.
        RunFinalizeCommands();
      }
      return ret;
    }

    /// <summary>
    /// Puts every variable that template moved back into its original section across the
    /// per-section results, then rebuilds ret keeping only tables that still have rows, so a
    /// section whose rows were all moved out drops out. Sections are keyed by name, so a repeated
    /// section name makes Add throw.
    /// </summary>
    private void ReallocateBack( RefactoredTemplate template, List <ReportData> ret )
    {
      if ( null == template || null == ret || 0 == ret.Count )
      {
        return;
      }
      var sw2 = System.Diagnostics.Stopwatch.StartNew();
      try
      {
        var sectionData = new Dictionary <string, ReportData>();
        foreach ( var rd in ret )
        {
          sectionData.Add( rd.Section.Name, rd );
        }
        foreach ( var reallocVar in template.ReallocatedVariables )
        {
          ReallocateBack( reallocVar, sectionData );
        }
        ret.Clear();
        ret.AddRange( sectionData.Values.Where( rd => rd.Table.Rows.Count > 0 ) );
      }
      finally
      {
        StopAndReport( sw2, @"Re-organized variables in {0}." );
      }
    }

    /// <summary>
    /// Moves one variable's data from the section it was queried in back to the section it came
    /// from. Single-case tables with variables in columns move a column; all other layouts move
    /// rows. A missing section or variable, or any exception, is logged and ends the move with the
    /// tables as they are at that moment.
    /// </summary>
    private void ReallocateBack( RefactoredTemplate.ReallocatedVariable reallocVar, Dictionary <string, ReportData> sectionData )
    {
      try
      {
        if ( ( false == IsMultiCase ) && ( SingleCaseOrientation.VarsInColumns == Section.Orientation ) )
        {
          ReallocateBackByColumns( reallocVar, sectionData );
        }
        else
        {
          var newSectName         = reallocVar.NewSection.Name;
          var origSectName        = reallocVar.OriginalSection.Name;
          ReportData newReportData = null;
          if ( false == sectionData.TryGetValue( newSectName, out newReportData ) ) { return; }
          var newDt               = newReportData != null ? newReportData.Table : null;
          if ( null == newDt || 0 ==  newDt.Rows.Count) { return; }
          // Rows whose Variable equals the variable's current name are copied into an empty clone
          // and deleted; AcceptChanges then removes the deleted rows for good.
          var newRows = newDt.AsEnumerable().Where( r => r.Field<string>( "Variable" ) == reallocVar.Variable.Name ).ToArray();
          var delTab  = newDt.Clone();
          newDt.BeginLoadData();
          delTab.BeginLoadData();
          foreach ( var newRow in newRows )
          {
            delTab.ImportRow( newRow );
            newRow.Delete();
          }
          newDt.AcceptChanges();
          delTab.AcceptChanges();

          ReportData origReportData = null;
          if ( ( false == sectionData.TryGetValue( origSectName, out origReportData ) ) ||
               ( null == origReportData.Table ) || ( 0 == origReportData.Table.Rows.Count ) )
          {
            AddDiagnostics( @"Could not find result data for '" + origSectName + @"'" );
            return;
          }
          IReportSection origSection = null;
          // The template's own variable order is needed to place rows; it is read from
          // SourceSection when the names match, else from its direct subsection that has the
          // original name.
          if ( reallocVar.SourceSection.Name == reallocVar.OriginalSection.Name )
          {
            origSection = reallocVar.SourceSection;
          }
          else
          {
            origSection = reallocVar.SourceSection.SubSections.Where( s => s.Name == reallocVar.OriginalSection.Name ).FirstOrDefault();
          }
          if( null == origSection )
          {
            AddDiagnostics( @"Could not find true report section named '" + reallocVar.OriginalSection.Name + @"' for variable position information" );
            return;
          }
          // varName is OriginalName, the name in the source template, which can differ from
          // reallocVar.Variable.Name that was used to find the moved rows.
          var sourceVarNames = origSection.Variables.Select( v => v.Name ).ToList();
          var varName        = reallocVar.OriginalName;
          var varPos         = sourceVarNames.IndexOf( varName );
          if ( -1 == varPos )
          {
            AddDiagnostics( @"Could not find variable '" + varName + @"' in '" + origSectName + @"'" );
            return;
          }

          //Modify the target table to include the new rows at the correct places
          var origTable       = origReportData.Table;
          // Merging into a clone of origTable gives the moved rows the original table's columns,
          // adding any extra ones.
          var mergeTable      = origTable.Clone();
          mergeTable.Merge( delTab, true, MissingSchemaAction.Add );
          var origRows        = origTable.AsEnumerable();
          var varComp         = new ListPositionComparer <string>( sourceVarNames );
          origTable.BeginLoadData();
          foreach ( DataRow mergeRow in mergeTable.Rows )
          {
            int destPos         = -1;
            DataRow[] objRows   = null;
            // Multi-case tables hold several objects, so placement looks only at this object's
            // rows for the section's variables; single-case placement looks at all rows for those
            // variables.
            if ( IsMultiCase )
            {
              var objectName    = mergeRow.Field<string>( "Object" );
              objRows           = origRows.Where( r => r.Field<string>( "Object" ) == objectName && sourceVarNames.Contains( r.Field<string>( "Variable" ) ) ).ToArray();
            }
            else
            {
              objRows           = origRows.Where( r => sourceVarNames.Contains( r.Field<string>( "Variable" ) ) ).ToArray();
            }

            /* The data is placed consistent with the original order of the variable set. */

            //Work out where it should go - assume one of the existing object's row positions
            var varList       = objRows.Select( r => r.Field<string>( "Variable" ) ).ToList();
            // varList holds the existing rows' variable names plus the moved name, sorted by the
            // comparer built from the template order, and the moved name's index picks a row. E.g.
            // rows A and C with the moved name sorting between them gives index 1, so the row
            // takes C's place; sorting after C gives index 2, so it goes right after C's row.
            varList.Add( varName );
            varList.Sort( varComp );
            int varOrd        = varList.IndexOf( varName );
            if ( varOrd < objRows.Length )
            {
              var posRow      = objRows[ varOrd ];
              destPos         = origTable.Rows.IndexOf( posRow );
            }
            else //Append at the end
            {
              var posRow      = objRows.Last();
              destPos         = origTable.Rows.IndexOf( posRow ) + 1;
            }

            // Values are copied by position from the merged row into a new row of origTable.
            var newRow        = origTable.NewRow();
            newRow.ItemArray  = mergeRow.ItemArray;
            origTable.Rows.InsertAt( newRow, destPos );
          }
          origTable.AcceptChanges();
        }
      }
      catch ( Exception ex )
      {
        AddDiagnostics( @"Handled exception re-allocating rows:" );
        AddDiagnostics( ex.ToString() );
      }
    }

    /// <summary>Re-allocates hierarchical data when it's in vars-in-columns orientation!</summary>
    private void ReallocateBackByColumns( RefactoredTemplate.ReallocatedVariable reallocVar, Dictionary < string, ReportData > sectionData )
    {
      // Here the moved variable is a column whose header starts with the variable name, optionally
      // followed by more text after a line break. The column is found in the new section's table,
      // a destination ordinal is worked out from the template order, rows are added for missing
      // objects, and values are copied by object name.
      try
      {
        var newSectName           = reallocVar.NewSection.Name;
        var origSectName          = reallocVar.OriginalSection.Name;
        ReportData newReportData  = null;
        if ( false == sectionData.TryGetValue( newSectName, out newReportData ) ) { return; }
        var newDt                 = newReportData != null ? newReportData.Table : null;
        if ( null == newDt || 0 == newDt.Rows.Count ) { return; }

        ReportData origReportData = null;
        if ( ( ! sectionData.TryGetValue( origSectName, out origReportData ) ) ||
             ( null == origReportData.Table ) || ( 0 == origReportData.Table.Rows.Count ) )
        {
          AddDiagnostics( @"Could not find result data for '" + origSectName + @"'" );
          return;
        }

        var sep       = new string[] { Environment.NewLine };
        DataColumn delCol = null;
        foreach ( DataColumn dc in newDt.Columns )
        {
          // Only the text before the first line break of the header is compared; e.g. a header
          // 'Flow' followed by a line break and more text matches a variable named Flow.
          var colVarName = dc.ColumnName.Split( sep, StringSplitOptions.RemoveEmptyEntries ).FirstOrDefault();
          if ( colVarName == reallocVar.Variable.Name )
          {
            delCol = dc;
            break;
          }
        }
        // Nothing to move when the new section's table has no such column.
        if ( null == delCol )
        {
          return;
        }
        IReportSection origSection = null;
        if ( reallocVar.SourceSection.Name == reallocVar.OriginalSection.Name )
        {
          origSection = reallocVar.SourceSection;
        }
        else
        {
          origSection = reallocVar.SourceSection.SubSections.Where( s => s.Name == reallocVar.OriginalSection.Name ).FirstOrDefault();
        }
        if ( null == origSection )
        {
          AddDiagnostics( @"Could not find true report section named '" + reallocVar.OriginalSection.Name + @"' for variable position information" );
          return;
        }
        var sourceVarNames  = origSection.Variables.Select( v => v.Name ).ToList();
        var varName         = reallocVar.OriginalName;
        var varPos          = sourceVarNames.IndexOf( varName );
        if ( -1 == varPos )
        {
          AddDiagnostics( @"Could not find variable '" + varName + @"' in '" + origSectName + @"'" );
          return;
        }

        //Modify the target table to include the new column at the correct place
        var origTable       = origReportData.Table;

        //Work out where to put the column
        var varComp   = new ListPositionComparer<string>( sourceVarNames );
        // Collects the original table's variable columns in column order together with their
        // names, so a sorted index maps back to an existing column.
        var allOrigCols = new List< DataColumn >();
        var varNames    = new List< string >();
        foreach ( DataColumn dc in origTable.Columns )
        {
          var cName = dc.ColumnName.Split( sep, StringSplitOptions.RemoveEmptyEntries ).FirstOrDefault();
          if ( sourceVarNames.Contains( cName ) )
          {
            varNames.Add( cName );
            allOrigCols.Add( dc );
          }
        }
        varNames.Add( varName );
        varNames.Sort( varComp );
        var destPos = -1;
        var findOrd = varNames.IndexOf( varName );
        // E.g. columns for A and C with the moved name sorting between them gives index 1, so the
        // new column takes C's ordinal and C shifts right; sorting last puts it one past C.
        if ( findOrd < allOrigCols.Count )
        {
          destPos = allOrigCols[ findOrd ].Ordinal;
        }
        else //append at the end
        {
          destPos = allOrigCols.Last().Ordinal + 1;
        }

        //Add rows for objects that only have reallocated data, keeping the rows ordered by object
        var newObjs       = newDt.AsEnumerable().Select( r => r.Field<string>( "Object" ) ).ToArray();
        var origObjs      = origTable.AsEnumerable().Select( r => r.Field<string>( "Object" ) ).ToArray();
        var allRowObjs    = newObjs.Union( origObjs ).Distinct().OrderBy( s => s ).ToList();
        var addedObjs     = allRowObjs.Except( origObjs ).ToArray();
        origTable.BeginLoadData();
        foreach ( var addedObj in addedObjs )
        {
          var addRow  = origTable.NewRow();
          addRow.BeginEdit();
          addRow[ "Object" ]  = addedObj;
          addRow.AcceptChanges();
          var addPos  = allRowObjs.IndexOf( addedObj );
          origTable.Rows.InsertAt( addRow, addPos );
        }
        // The column gets the moved column's name and type and is then moved to destPos.
        origTable.Columns.Add( delCol.ColumnName, delCol.DataType ).SetOrdinal( destPos );
        // valOrdinal is the column's ordinal in the new section's table, where the values are
        // read.
        var valOrdinal = delCol.Ordinal;
        foreach ( DataRow row in newDt.Rows )
        {
          var delKey    = row.Field<string>( "Object" );
          var delKeyPos = allRowObjs.IndexOf( delKey );
          var destRow   = origTable.Rows[ delKeyPos ];
          destRow.BeginEdit();
          destRow[ destPos ] = row[ valOrdinal ];
          destRow.AcceptChanges();
        }
        origTable.AcceptChanges();
      }
      catch ( Exception ex )
      {
        AddDiagnostics( @"Handled exception re-allocating rows:" );
        AddDiagnostics( ex.ToString() );
      }
    }
    #endregion Public Properties

    #region Public Query Property Overrides

    /// <summary>Contains SQL-style commands to create the temporary tables needed to store the variables
    /// and object filters we're querying for, and insert their metadata into them.</summary>
    public string[] InitializeCommands
    {
      // Reading this builds the commands once if none exist yet; QueryForData rebuilds them before
      // running.
      get
      {
        PrepareTableCommands( false );
        return myInitializeCommands.ToArray();
      }
    }
    /// <summary>SQL-style command that selects the owner objects matching the data filters specified
    /// in the report template.</summary>
    public string FilterQuery
    {
      get { return myFilterQuery == null ? string.Empty : myFilterQuery.ToString(); }
    }
    /// <summary>SQL-style command that lists the names of the objects that have data for the filtered variables.</summary>
    public string FilterDiagnosticQuery
    {
      get { return myFilterDiagnosticQuery == null ? string.Empty : myFilterDiagnosticQuery.ToString(); }
    }
    /// <summary>The main SQL-style query that actually takes a set of case IDs and pulls out all of the
    /// PetroSIM_ObjectData data that is needed for the report configuration.</summary>
    public string MainQuery
    {
      get { return myMainQuery == null ? string.Empty : myMainQuery.ToString(); }
    }
    /// <summary>Contains SQL-style commands that clean up the temporary tables allocated in the Initialize step.</summary>
    public string[] FinalizeCommands
    {
      get
      {
        PrepareTableCommands( false );
        return myFinalizeCommands.ToArray();
      }
    }
    /// <summary>If this is set to true, no queries will actually run - so the connection state will not matter - and only diagnostics
    /// will be updated to reflect what queries would be run in a normal execution environment.</summary>
    public bool GenerateQueriesOnly { get; set; }

    #endregion Public Query Property Overrides

    #region Query-Building Methods

    private void BuildQuery()
    {
      try
      {
        myFilterQuery           = null;
        myFilterDiagnosticQuery = null;
        myMainQuery             = new StringBuilder( 500 );
        if ( null == Section.Variables || Section.Variables.Count == 0 )
        {
          return;
        }

        int defUnitSetId = Section.DbUnitSetId;
        // When the section's unit set is the one named Database, values are read as stored, with
        // their stored units; otherwise they come from the display-value table joined on that unit
        // set.
        bool defUnitsOnly = DbCxn.GetUnitSetId("Database") == defUnitSetId;
        bool isSqlite = DbProvider.SQLite == DbCxn.Provider;
        bool isSqlServer = DbCxn.Provider == DbProvider.SqlServer;
        bool supportUnion = false;
        bool limitSize = false;
        // Only SQL Server checks the server version: major 11 or later sets supportUnion, which
        // turns off the parent-object test below, and 12 or later sets limitSize, which decides
        // which table the collection filter goes on.
        if (isSqlServer)
        {
          var ver = DbCxn.GetVersion();
          supportUnion = (ver.Major >= 11);
          limitSize = ver.Major >= 12;
        }
        bool isOracle = DbProvider.Oracle == DbCxn.Provider;
        // The collection IDs become one list string wrapped at 100 characters and reused in every
        // IN clause.
        var  caseIDs = StringFunctions.WrapString( ArrayFunctions.ToString( CollectionIds ), 100 );
        var dataFilters = Section.VariableFilters;
        bool filterObjData = null != dataFilters && dataFilters.Count > 0;
        if ( filterObjData )
        {
          myFilterQuery = new StringBuilder( 500 );
          myFilterDiagnosticQuery = new StringBuilder( 500 );
          // The filters are combined with the SQL keyword that FilterType returns, placed on its
          // own line between consecutive SELECTs.
          string listType = Section.FilterType.GetSQLOperator();
          var caseIdsFormatted = caseIDs;
          caseIdsFormatted = caseIdsFormatted.Replace( Environment.NewLine, Environment.NewLine + "      " );
          myFilterDiagnosticQuery.AppendLine( "SELECT DISTINCT ObjectName FROM PetroSIM_Objects" );
          myFilterDiagnosticQuery.AppendLine( "WHERE ObjectID IN" );
          myFilterDiagnosticQuery.AppendLine( "(" );
          int i = 0;
          foreach ( var dataFilter in dataFilters )
          {
            if( i > 0 )
            {
              myFilterQuery.AppendLine();
              myFilterQuery.AppendLine( listType );

              myFilterDiagnosticQuery.AppendLine();
              myFilterDiagnosticQuery.AppendLine( listType );
            }
            // A filter without a bound value compares against 0.0; otherwise its bound is
            // converted for the database using the section's unit set.
            double filterValue = 0.0;
            if ( default(PropertyValue) != dataFilter.BoundValue )
            {
              //Assume that filters are set up to reference default database units.
              filterValue = dataFilter.BoundValue.GetValueForDatabase( DbCxn, Section.DbUnitSetId );
            }
            var attributeName = Queries.GetSQLParameter( dataFilter.StorageLocation.AttributeLink.Name, false );
            myFilterQuery.Append( "SELECT" );
            if( isSqlServer )
            {
              // TOP with the largest 64-bit value never limits the rows; on SQL Server it is added
              // to every nested SELECT.
              myFilterQuery.Append( " TOP (9223372036854775807)" );
            }
            myFilterQuery.AppendLine( " OwnerObject FROM PetroSIM_ObjectDataDisplay" );
            myFilterQuery.AppendLine( "WHERE" );
            myFilterQuery.AppendFormatLine( "   UnitSetID = {0}", defUnitSetId );
            myFilterQuery.AppendFormatLine( "   AND Attribute = {0} AND DisplayValue {1} {2}",
              attributeName, dataFilter.CompareType.GetSQLOperator(), filterValue );
            myFilterQuery.AppendLine( "   AND CollectionID IN" );
            myFilterQuery.AppendLine( "   (" );
            myFilterQuery.Append( "      " );
            myFilterQuery.AppendLine( caseIdsFormatted );
            myFilterQuery.Append( "   )" );

            myFilterDiagnosticQuery.Append( "   SELECT" );
            if( isSqlServer )
            {
              myFilterDiagnosticQuery.Append( " TOP (9223372036854775807)" );
            }
            myFilterDiagnosticQuery.AppendLine( " OwnerObject FROM PetroSIM_ObjectData" );
            myFilterDiagnosticQuery.AppendLine( "   WHERE" );
            myFilterDiagnosticQuery.AppendFormatLine( "      Attribute = {0}", attributeName );
            myFilterDiagnosticQuery.AppendLine( "      AND CollectionID IN" );
            myFilterDiagnosticQuery.AppendLine( "      (" );
            myFilterDiagnosticQuery.Append("      ");
            myFilterDiagnosticQuery.AppendLine( caseIdsFormatted );
            myFilterDiagnosticQuery.Append( "      )" );
            ++i;
          }
          myFilterDiagnosticQuery.AppendLine();
          myFilterDiagnosticQuery.AppendLine( ")" );
          myFilterDiagnosticQuery.Append( "ORDER BY ObjectName" );
        }

        //Query flags from the application settings allow different query approaches to be tried for performance.
        var qflags                = (BitMask<QueryFlag>) IAppInfo.GetAppSetting<int>( "QueryFlag" );

        // Any object filter enables ordering by filter position; exactly one filter switches to
        // matching that name directly through ownerObj, with no superObj subquery and no temp
        // filter table.
        var objFilters = Section.ObjectFilters;
        bool filterObjs = null != objFilters && objFilters.Count > 0;
        bool singleObject = ( null != objFilters && 1 == objFilters.Count );
        var hier = new HierarchyInfo( Section );

        myMainQuery.AppendLine( "SELECT" );

        if ( ReportStyle.TimeSeries == Style )
        {
          myMainQuery.AppendLine( "   collData.AttributeTextValue AS \"CaseTime\"," );
        }
        else if ( ReportStyle.CaseCompare == Style )
        {
          myMainQuery.AppendLine( "   coll.Name AS \"Name\"," );
        }
        // The single object's name is written as a literal, so every row's Object column carries
        // that name.
        var objName   = singleObject ? Queries.GetSQLParameter( objFilters.First(), false ) : null;
        if ( singleObject )
        {
          myMainQuery.AppendFormatLine( "   {0} AS \"Object\",", objName );
        }
        else
        {
          myMainQuery.AppendLine( "   superObj.TaggedName AS \"Object\"," );
        }

        myMainQuery.AppendLine( "   CASE" );
        myMainQuery.AppendLine( "      WHEN (reportData.DisplayName = '' OR reportData.DisplayName IS NULL) THEN reportData.Attribute" );
        myMainQuery.AppendLine( "      ELSE reportData.DisplayName" );
        myMainQuery.AppendLine( "   END AS \"Variable\"," );
        if ( TargetsArray )
        {
          myMainQuery.AppendLine( "   reportData.OffsetName AS \"OffsetName\"," );
        }

        myMainQuery.Append( "   " );
        if ( isOracle ) //Oracle - annoyingly - types numeric PS parameters at database's numeric precision...
        {
          myMainQuery.Append( "CAST(" );
        }
        if ( defUnitsOnly )
        {
          myMainQuery.Append( "reportData.Value" );
        }
        else
        {
          myMainQuery.Append( "reportValues.DisplayValue" );
        }
        if ( isOracle )
        {
          myMainQuery.Append( " AS BINARY_DOUBLE)" );
        }
        myMainQuery.AppendLine( " AS \"Value\"," );
        if ( defUnitsOnly )
        {
          myMainQuery.AppendLine( "   reportData.Units AS \"Units\"" );
        }
        else
        {
          myMainQuery.AppendLine( "   reportValues.DisplayUnits AS \"Units\"" );
        }

        //Build the FROM part of the query - can't hardwire this, since variables may travel through
        //the hierarchy in different ways, so this needs to be conditional and generated dynamically.
        string newline            = Environment.NewLine;
        string newlinetabs        = Environment.NewLine + "         ";

        myMainQuery.AppendLine( "FROM" );

        //Reference offset table directly if applicable
        string mostReportObjTable = null;
        string mostOffsetObjTable = null;
        // For array sections the loop runs from MaxDepth down to 1, so mostReportObjTable ends as
        // the shallowest level needing a type or name, and mostOffsetObjTable as the ArrayDepth
        // level if it needs one. E.g. MaxDepth 3 with ArrayDepth 2 gives subObj1 and subObj2. The
        // fallbacks are subObj, and the report alias for the offset alias.
        if ( TargetsArray )
        {
          for ( int i = hier.MaxDepth; i >= 1; i-- )
          {
            if( hier.LevelNeedsType( i ) || hier.LevelNeedsName( i ) )
            {
              mostReportObjTable = "subObj" + ( i ).ToString();
              if ( i == hier.ArrayDepth )
              {
                mostOffsetObjTable = mostReportObjTable;
              }
            }
          }
          if ( null == mostReportObjTable )
          {
            mostReportObjTable = "subObj";
          }
          if ( null == mostOffsetObjTable )
          {
            mostOffsetObjTable = mostReportObjTable;
          }
        }

        //Do this up top to avoid cluttering the building loop
        var innerKey = isSqlite ? "CROSS" : "INNER";
        var outerKey = isSqlite ? "CROSS" : "LEFT OUTER";

        myMainQuery.AppendLine( "(" );
        myMainQuery.AppendLine( "   SELECT" );
        if ( isSqlServer )
        {
          myMainQuery.AppendLine( "      TOP (9223372036854775807)" );
        }
        // RowNumber comes from the temp variable table and later puts the rows in template order.
        myMainQuery.AppendLine( "      varData.RowNumber, varData.ObjectType, varData.DisplayName," );
        if ( TargetsArray )
        {
          myMainQuery.AppendFormatLine( "      {0}.ObjectName AS OffsetName, {0}.ObjectID, ", mostOffsetObjTable );
        }

        if ( singleObject )
        {
          myMainQuery.Append( "      ownerObj.CollectionID" );
        }
        else
        {
          myMainQuery.Append( "      objData.OwnerObject" );
        }
        myMainQuery.Append( ", objData.Attribute" );

        if ( defUnitsOnly )
        {
          myMainQuery.Append( ", objData.AttributeValue AS Value, objData.AttributeUOM AS Units" );
        }
        else if ( false == TargetsArray )
        {
          myMainQuery.Append( ", objData.ObjectID" );
        }
        myMainQuery.AppendLine();
        myMainQuery.Append( "   FROM " );
        myMainQuery.Append( TempVarDataTableName );
        myMainQuery.AppendLine( " varData" );
        // Object data rows are matched to template variables by attribute; the hierarchy joins
        // below narrow that down to the right object path.
        myMainQuery.AppendFormatLine( "      {0} JOIN PetroSIM_ObjectData objData", innerKey );
        myMainQuery.AppendLine( "         ON (varData.Attribute = objData.Attribute)" );
        if ( singleObject )
        {
          myMainQuery.AppendFormatLine( "      {0} JOIN PetroSIM_Objects ownerObj", innerKey );
          myMainQuery.AppendLine( "         ON (objData.OwnerObject = ownerObj.ObjectID AND objData.CollectionID = ownerObj.CollectionID)" );
        }

        //Now the actual constant / hierarchical structure.
        var tabTypes = new Dictionary < string, string > ();
        var prevTabTable = string.Empty;
        // firstTab records whether the deepest table is joined yet: the first joined level binds
        // to the data row's own object, and each later one to the previous level's parent.
        bool firstTab    = false;

        // Levels are joined from deepest to shallowest; e.g. MaxDepth 3 gives subObj3 on
        // objData.ObjectID, then subObj2 on subObj3.ParentObject, then subObj1 on
        // subObj2.ParentObject, each only if that level needs a type or a name.
        for ( int i = hier.MaxDepth; i >= 1; i-- )
        {
          var needsType = hier.LevelNeedsType( i );
          var needsName = hier.LevelNeedsName( i );
          if ( needsType || needsName )
          {
            var currTabObjTable = @"subObj" + ( i ).ToString();
            var currTabTypeKey  = @"SubType" + ( i ).ToString();
            var currTabNameKey  = @"SubName" + ( i ).ToString();
            myMainQuery.AppendFormatLine( "      {0} JOIN PetroSIM_Objects {1}", innerKey, currTabObjTable );
            myMainQuery.AppendLine( "         ON" );
            myMainQuery.AppendLine( "         (" );
            if ( ! firstTab )
            {
              myMainQuery.AppendFormatLine( "            objData.ObjectID = {0}.ObjectID", currTabObjTable );
              myMainQuery.AppendFormatLine( "            AND objData.CollectionID = {0}.CollectionID", currTabObjTable );
              firstTab  = true;
            }
            else
            {
              myMainQuery.AppendFormatLine( "            {0}.ParentObject = {1}.ObjectID", prevTabTable, currTabObjTable );
            }
            if ( needsType )
            {
              myMainQuery.AppendFormatLine( "            AND varData.{0} = {1}.Type", currTabTypeKey, currTabObjTable );

              //If all variables share a single object type at this level, restrict the level to that type as well
              var abstractObjTypes = Section.Variables.Select( v => v.StorageLocation.Links[ i - 1 ] );
              // An empty link type falls back to the section's target type before comparing,
              // matching what the temp table stores for it.
              var realObjTypes     = abstractObjTypes.ToArray().Select( link => string.IsNullOrEmpty( link.ObjectType ) ? Section.TargetType : link.ObjectType );
              var singObjTypes     = realObjTypes.ToArray().Distinct().ToArray();
              if ( singObjTypes.Length == 1 )
              {
                tabTypes.Add( currTabObjTable, singObjTypes[ 0 ] );
              }
            }
            if ( needsName )
            {
              // A NULL or empty SubName in the temp table acts as a wildcard, so a variable
              // without a name at this level matches any object there.
              myMainQuery.AppendFormatLine( "            AND (varData.{0} = {1}.ObjectName OR varData.{0} IS NULL OR varData.{0} = '')", currTabNameKey, currTabObjTable );
            }
            myMainQuery.AppendLine( "         )" );
            // For non-array sections the deepest joined table becomes the one that can carry the
            // collection filter in WHERE.
            if ( null == mostReportObjTable )
            {
              mostReportObjTable = currTabObjTable;
            }
            prevTabTable = currTabObjTable;
          }
        }
        myMainQuery.AppendLine( "   WHERE" );
        myMainQuery.Append( "      " );
        if ( singleObject )
        {
          //Put this at top of WHERE clause so the query optimizer can fail fast if the high-level object is invalid
          myMainQuery.AppendFormatLine( "ownerObj.Type = {0}", Queries.GetSQLParameter( Section.TargetType, false ) );
          myMainQuery.AppendFormatLine( "      AND ownerObj.ObjectName = {0}", objName );
          myMainQuery.Append( "      AND " );
        }

        // limitSize chooses between objData and mostReportObjTable for the collection filter, and
        // the FilterObjectData query flag inverts that choice.
        bool useObjDataTable = limitSize;
        if ( qflags.Has( QueryFlag.FilterObjectData ) )
        {
          useObjDataTable = !useObjDataTable; //Flip these to force execution plan differences
        }
        string collTableKey = useObjDataTable ? "objData" : mostReportObjTable;
        myMainQuery.AppendFormatLine( "{0}.CollectionID IN", collTableKey );
        myMainQuery.AppendLine( "      (" );
        myMainQuery.Append("         ");
        myMainQuery.AppendLine( caseIDs.Replace( newline, newlinetabs ) );
        myMainQuery.AppendLine( "      )" );

        if ( filterObjData )
        {
          myMainQuery.AppendLine( "      AND objData.OwnerObject IN" );
          myMainQuery.AppendLine( "      (" );
          myMainQuery.AppendLine( "         @FilteredObjectIDs" );
          myMainQuery.AppendLine( "      )" );
        }

        // When every variable reads the same attribute, an explicit attribute equality is added
        // besides the temp-table join.
        var dataKeys = Section.Variables.Select( v => v.StorageLocation.AttributeLink ).ToArray().Select( link => link.Name ).ToArray();
        dataKeys = dataKeys.Distinct().ToArray();
        if ( dataKeys.Length == 1 )
        {
          myMainQuery.AppendFormatLine( "      AND objData.Attribute = {0}", Queries.GetSQLParameter( dataKeys[ 0 ], false ) );
        }
        // Adds a type restriction for each level whose variables all share one type, unless that
        // type equals the section's target type.
        if ( tabTypes.Count > 0 )
        {
          foreach ( var kvp in tabTypes )
          {
            var tabKey = kvp.Key;
            var type   = kvp.Value;
            var qType  = this.Section.TargetType;
            if ( type != qType )
            {
              myMainQuery.AppendFormatLine( "      AND {0}.Type = {1}", tabKey, Queries.GetSQLParameter( type, false ) );
            }
          }
        }
        myMainQuery.AppendLine( ") reportData" );

        //Hook up to rest of hierarchy if references were used instead of switches
        if ( ! singleObject )
        {
          // superObj lists target-type objects inside the collection IDs, or inside the filtered
          // IDs when a data filter exists, and joins the temp filter table to carry ObjectPosition
          // when object filters exist; reportData rows attach by owner object and type.
          myMainQuery.AppendFormatLine( "{0} JOIN", innerKey );
          myMainQuery.AppendLine( "(" );
          myMainQuery.AppendLine( "   SELECT" );
          if ( isSqlServer )
          {
            myMainQuery.AppendLine( "      TOP (9223372036854775807)" );
          }

          myMainQuery.Append( "      CollectionID, ObjectID AS OwnerObject," );
          if ( filterObjs )
          {
            myMainQuery.Append( " objFilter.ObjectPosition AS ObjectPosition," );
          }
          myMainQuery.AppendLine( " TaggedName, Type" );

          myMainQuery.AppendLine( "   FROM PetroSIM_Objects" );
          if ( filterObjs )
          {
            myMainQuery.AppendFormat( "      {0} JOIN ", innerKey );
            myMainQuery.Append( TempObjFilterTableName );
            myMainQuery.AppendLine( " objFilter" );
            myMainQuery.AppendLine( "         ON PetroSIM_Objects.ObjectName = objFilter.ObjectName" );
          }

          if ( filterObjData )
          {
            myMainQuery.AppendLine( "   WHERE" );
            myMainQuery.AppendLine( "      ObjectID IN" );
            myMainQuery.AppendLine( "      (" );
            myMainQuery.AppendLine( "         @FilteredObjectIDs" );
            myMainQuery.AppendLine( "      )" );
          }
          else
          {
            myMainQuery.AppendLine( "   WHERE" );
            myMainQuery.AppendLine( "      CollectionID IN" );
            myMainQuery.AppendLine( "      (" );
            myMainQuery.Append("         ");
            myMainQuery.AppendLine( caseIDs.Replace( newline, newlinetabs ) );
            myMainQuery.AppendLine( "      )" );
          }
          myMainQuery.AppendFormatLine( "      AND Type = {0}", Queries.GetSQLParameter( Section.TargetType, false ) );
          // On SQL Server the test is on unless supportUnion is set, and the NullParentFilter flag
          // inverts it for any provider.
          bool testParentObj = isSqlServer && ! supportUnion;
          if ( qflags.Has( QueryFlag.NullParentFilter ) )
          {
            testParentObj = !testParentObj;
          }
          if ( testParentObj )
          {
            //This is to work around a SQL Server idiom where it sometimes does not think that a data table with multiple rows containing root-level objects
            //with null parents has a primary key, and therefore refuses to join with it!
            myMainQuery.AppendLine( "      AND (ParentObject = 0 OR ParentObject IS NULL)" );
          }
          myMainQuery.AppendLine( ") superObj" );
          myMainQuery.AppendLine( "   ON (reportData.OwnerObject = superObj.OwnerObject AND reportData.ObjectType = superObj.Type)" );
        }

        // Except on SQLite, the outer join keeps rows that have no display value in the chosen
        // unit set, leaving their Value and Units null.
        if ( ! defUnitsOnly )
        {
          myMainQuery.AppendLine( outerKey + " JOIN PetroSIM_ObjectDataDisplay reportValues" );
          myMainQuery.AppendLine( "   ON (reportData.ObjectID = reportValues.ObjectID AND reportValues.UnitSetID = " + defUnitSetId + " AND reportData.Attribute = reportValues.Attribute)" );
        }

        var collName = singleObject ? @"reportData.CollectionID" : @"superObj.CollectionID";
        if ( ReportStyle.TimeSeries == Style )
        {
          myMainQuery.AppendFormatLine( "{0} JOIN PetroSIM_CollectionData collData", outerKey );
          // The CaseTimeStamp attribute of each collection becomes the CaseTime column.
          myMainQuery.AppendFormatLine( "   ON ({0} = collData.CollectionID AND collData.Attribute = 'CaseTimeStamp')", collName );
        }
        else if ( ReportStyle.CaseCompare == Style )
        {
          myMainQuery.AppendFormatLine( "{0} JOIN PetroSIM_Collections coll", outerKey );
          myMainQuery.AppendFormatLine( "   ON ({0} = coll.CollectionID)", collName );  //NOTE: Not the GroupID!
        }

        // Rows are ordered by object (filter position or tagged name), then template variable
        // order, then offset object, then case; the positional checks in CollateMissingVariables
        // expect this block order.
        myMainQuery.Append( "ORDER BY " );
        if ( ! singleObject )
        {
          if ( filterObjs )
          {
            myMainQuery.Append( "superObj.ObjectPosition, ");
          }
          else
          {
            myMainQuery.Append( "superObj.TaggedName, ") ;
          }
        }
        myMainQuery.Append( "reportData.RowNumber" );
        if ( TargetsArray )
        {
          myMainQuery.Append( ", reportData.ObjectID" );
        }
        if ( ReportStyle.TimeSeries == Style )
        {
          myMainQuery.Append( ", \"CaseTime\"" );
          if ( IAppInfo.GetAppSetting<bool>( "TimeSeriesDesc" ) )
          {
            myMainQuery.Append( " DESC" );
          }
        }
        else if ( ReportStyle.CaseCompare == Style )
        {
          myMainQuery.Append( ", \"Name\"" );
        }

        // FORCE ORDER is added only on SQL Server and only when the ForceOrder flag is set.
        if ( isSqlServer && qflags.Has( QueryFlag.ForceOrder ) )
        {
          myMainQuery.AppendLine();
          myMainQuery.Append( "OPTION (FORCE ORDER)" );
        }
        myMainQuery.Append( ";" );
      }
      catch ( Exception ex )
      {
        if ( SafeMode )
        {
          AddDiagnostics( ex.ToString() );
        }
        else
        {
          throw;
        }
      }
    }
    /* Try to work out which variables are missing from the result data and add rows that consistently declare them as such. This is
     * hard to pin down inside the query, and also faster to collate in code outside the query.
     */
    private void CollateMissingVariables( DataTable dataTable )
    {
      // For array sections the expected offsets are the dictionary's display names; without a
      // dictionary nothing is collated.
      Dictionary <string, string > offsetDictionary = null;
      if ( Section.TargetsArray )
      {
        offsetDictionary = GetOffsetDictionary();
        if ( null == offsetDictionary )
        {
          return;
        }
      }

      IList <IReportVariable> sectionVars     = Section.Variables.ToList();
      var vars                                = sectionVars.Select( v => v.Name ).ToArray();

      var numVars                             = vars.Length;
      var objOrd                              = dataTable.Columns[ @"Object" ].Ordinal;
      var varOrd                              = dataTable.Columns[ @"Variable" ].Ordinal;
      var unitsOrd                            = dataTable.Columns[ @"Units" ].Ordinal;
      int numOffsets                          = 1;
      var offsets                             = null as string[];
      int numOffsetNames                      = 0;
      int offsetOrd                           = -1;
      if ( null != offsetDictionary )
      {
        offsets                               = offsetDictionary.Values.ToArray();
        numOffsetNames                        = offsets.Length;
        numOffsets                            = numOffsetNames;
        offsetOrd                             = dataTable.Columns["OffsetName"].Ordinal;
      }
      // varsList is the number of rows each object should have, one per variable per offset. Row i
      // should hold variable (i mod varsList) / numOffsets and offset (i mod varsList) mod
      // numOffsets; e.g. 2 variables and 3 offsets give 6 rows per object, and row 4 expects
      // variable 1 with offset 1.
      var varsList                            = numVars * numOffsets;
      var addedAny                            = false;
      var currObject                          = string.Empty;
      int numRows                             = dataTable.Rows.Count;
      // Inserting shifts later rows down and increments numRows, which the loop bound below reads
      // through the closure, so the scan carries on over the inserted row. The new row gets
      // currObject and the default units of the variable's type in the section's unit set; if that
      // lookup fails, Units stays blank.
      Action<int, string, string, string, int> AddRow     = ( rowPos, objName, varName, offsetName, varPos ) =>
        {
          if ( ! addedAny )
          {
            dataTable.BeginLoadData();
            addedAny                          = true;
          }
          var newRow                          = dataTable.NewRow();
          newRow.BeginEdit();
          newRow[ objOrd ]                    = currObject;
          newRow[ varOrd ]                    = varName;
          if ( -1 != offsetOrd )
          {
            newRow[ offsetOrd ]               = offsetName;
          }
          try
          {
            var varType                       = ReportVarExtns.GetPropertyType( sectionVars[ varPos ] );
            var unitsDef                      = string.Empty;
            if ( false == PropertyType.IsNullOrUnknown( varType ) )
            {
              unitsDef                        = DbCxn.GetUnitsForType( varType.Name, Section.DbUnitSetId );
            }
            newRow[ unitsOrd ]                = unitsDef;
          }
          catch{}
          newRow.AcceptChanges();
          dataTable.Rows.InsertAt( newRow, rowPos );
          ++numRows;
        };
      // E.g. variables A, B, C without offsets and rows X:A, X:C: row 0 matches and sets
      // currObject to X, row 1 expects B so a B row is inserted there, and row 2 is now X:C and
      // matches.
      for ( int rowPos = 0; rowPos < numRows; ++rowPos )
      {
        var row                               = dataTable.Rows[ rowPos ];
        int modPos = rowPos % varsList;
        int varPos = modPos / numOffsets;
        int offsetPos = modPos % numOffsets;
        if ( 0 == varPos && 0 == offsetPos ) //This strategy works for unsorted data tables where the variable-wise row structure remains coherent
        {
          currObject = row.Field<string>( objOrd );
        }
        var var                               = vars[ varPos ];
        var offset                            = numOffsetNames > 0 ? offsets[ offsetPos ] : null;
        if ( row.Field<string>( varOrd ) != var )
        {
          AddRow( rowPos, currObject, var, offset, varPos );
        }
        else if ( numOffsetNames > 0 && row.Field<string>( offsetOrd ) != offset )
        {
          AddRow( rowPos, currObject, var, offset, varPos );
        }
      }
      // Pads the last object's block until the expected variable index wraps to 0; e.g. rows X:A
      // alone leave numRows at 1, so B and then C are appended and the loop stops at 3.
      while ( true )
      {
        int modPos            = numRows % varsList;
        int varPos            = modPos / numOffsets;
        int offsetPos         = modPos % numOffsets;
        if ( 0 == varPos )
        {
          break;
        }
        var var               = vars[ varPos ];
        var offset            = numOffsetNames > 0 ? offsets[ offsetPos ] : null;
        AddRow( numRows, currObject, var, offset, varPos );

      }
      if ( addedAny )
      {
        dataTable.AcceptChanges();
      }
    }
    /* Coerce the units field to make sense for each variable (in the event that they are assigned conflicting "reporting"
     * units, and actually convert the data in the table to respect those units.
     */
    private void CoerceUnits( DataTable dataTable )
    {
      //Assert correct number of columns
      int nameOrd = null != dataTable.Columns[ "Variable" ] ? dataTable.Columns[ "Variable" ].Ordinal : -1;
      // Returns when either column is missing or Units is the last column, because values are read
      // only from the columns after Units.
      int unitsOrd = null != dataTable.Columns[ "Units" ] ? dataTable.Columns[ "Units" ].Ordinal : -1;
      if ( ( nameOrd < 0 ) || ( unitsOrd < 0 ) || ( unitsOrd == dataTable.Columns.Count-1 ) )
      {
        return;
      }

      //Get variable properties and units
      var dbUnitSetId   = Section.DbUnitSetId;
      // Each variable's target units are the default units of its property type in the section's
      // unit set; unknown types get an empty string and are never converted.
      Func<IReportVariable, Tuple< PropertyType, string >> valueSelector = ( var ) =>
      {
        var varType     = ReportVarExtns.GetPropertyType( @var );
        var targetUnits = string.Empty;
        if ( false == PropertyType.IsNullOrUnknown( varType ) )
        {
          targetUnits   = DbCxn.GetUnitsForType( varType.Name, dbUnitSetId );
        }
        return new Tuple< PropertyType, string >( varType, targetUnits );
      };
      // Variable names are unique here, because QueryForData returns before this point when it
      // finds duplicates.
      var varDict       = Section.Variables.ToDictionary(
                                        k => k.Name,
                                        v => valueSelector( v ) );

      //Attempt to convert as needed
      bool beginData    = false;
      foreach ( DataRow row in dataTable.AsEnumerable() )
      {
        var name        = row.Field<string>( nameOrd );
        var currUnits   = row.Field<string>( unitsOrd );
        Tuple <PropertyType, string> meta;
        if ( varDict.TryGetValue( name, out meta ) )
        {
          var varType     = meta.Item1;
          var targetUnits = meta.Item2;
          // A row is converted only when its units differ from the target and ValidateUnits
          // accepts them for the type.
          if ( ( ! PropertyType.IsNullOrUnknown( varType ) ) &&
               ( currUnits != targetUnits ) &&
               ( varType.ValidateUnits ( currUnits, false ) ) )
          {
            if ( ! beginData )
            {
              dataTable.BeginLoadData();
              beginData   = true;
            }
            row.BeginEdit();
            row[ unitsOrd ]       = targetUnits;
            for ( int i = unitsOrd+1; i < dataTable.Columns.Count; ++i ) //Convert values
            {
              if ( ! row.IsNull( i ) )
              {
                var val           = row[ i ];  //Should be numeric since these are cases, and the unit columns should all come after user-provided metafields
                if ( val != null && val.GetType().IsNumeric() )
                {
                  // Each numeric case value is taken from the current units to the internal value
                  // and then out to the target units; nulls and non-numeric values stay as they
                  // are.
                  var converted   = Convert.ToDouble( val );
                  var mks         = varType.DisplayToInternal( converted, currUnits );
                  row[ i ]        = varType.InternalToDisplay( mks, targetUnits );
                }
              }
            }
            row.AcceptChanges();
          }
        }
      }
      if ( beginData )
      {
      dataTable.AcceptChanges();
      }
    }
    /* Write the query plans and diagnostics of each subsection to files and pack them into a zip archive. */
    private void DumpQueryPlans( Dictionary <string, string> sectionDiagnostics, Dictionary <string, string> sectionPlans )
    {
      if ( ! GenerateQueryPlans )
      {
        return;
      }
      try
      {
        // The archive and its folder share a name made of the section name and the current time,
        // with invalid file-name characters replaced by underscores, under a Logs folder in the
        // user's application data.
        var archiveName   = string.Format( "Query plans for {0} ({1})", Section.Name, DateTime.Now.ToString( "yyyy_MM_dd__HH_mm_ss" ) );
        archiveName       = FileFunctions.GetValidFileName( archiveName, '_' );
        var logDir        = Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData );
        logDir            = Path.Combine( logDir, "NORVOTOR\\Logs" );
        var archivePath   = Path.Combine( logDir, archiveName + ".zip" );
        var planDir       = Path.Combine( logDir, archiveName );
        Directory.CreateDirectory( planDir );
        var planFiles     = new List<string>();
        foreach ( var subSection in Section.SubSections )
        {
          var sectionName = subSection.Name;
          var fileName    = FileFunctions.GetValidFileName( sectionName, '_' );
          string plan;
          // Only subsections with a non-empty plan get files, and a subsection's log is written
          // only next to its plan.
          if ( sectionPlans.TryGetValue( sectionName, out plan ) && ! string.IsNullOrEmpty( plan ) )
          {
            var planPath  = Path.Combine( planDir, fileName + ".sqlplan" );
            File.WriteAllText( planPath, plan );
            planFiles.Add( planPath );
            string diagnostics;
            if ( sectionDiagnostics.TryGetValue( sectionName, out diagnostics ) && ! string.IsNullOrEmpty( diagnostics ) )
            {
              var logPath = Path.Combine( planDir, fileName + ".log" );
              File.WriteAllText( logPath, diagnostics );
              planFiles.Add( logPath );
            }
          }
        }
        if ( planFiles.Count > 0 )
        {
          using ( var archiveStream = new FileStream( archivePath, FileMode.Create, FileAccess.Write ) )
          {
            using ( var zipStream = new ZipOutputStream( archiveStream ) )
            {
              foreach ( var planFile in planFiles )
              {
                try
                {
                  // Each file is copied into the zip in 4 KB chunks; a file that cannot be read is
                  // reported and skipped while the others are still archived.
                  using ( var fileStream = new FileStream( planFile, FileMode.Open, FileAccess.Read ) )
                  {
                    var entry     = new ZipEntry( Path.GetFileName( planFile ) );
                    zipStream.PutNextEntry( entry );
                    int bytesRead = 0;
                    var buffer    = new byte[ 4096 ];
                    do
                    {
                      bytesRead   = fileStream.Read( buffer, 0, buffer.Length );
                      zipStream.Write( buffer, 0, bytesRead );
                    }
                    while ( bytesRead > 0 );
                  }
                }
                catch ( Exception fileEx )
                {
                  IAppInfo.EmitException( fileEx, null );
                }
              }
            }
          }
          // The loose folder is removed once the zip is written and QueryPlanArchive then points
          // at the zip; an exception anywhere in the dump is reported through EmitException and
          // not thrown.
          Directory.Delete( planDir, true );
          QueryPlanArchive = archivePath;
        }
      }
      catch ( Exception ex )
      {
        IAppInfo.EmitException( ex, null );
      }
    }
    //Translate section variable offsets to the offset names found in the run data
    private void TranslateOffsetNames()
    {
      // Each variable is handled on its own; failures show up as diagnostics and an empty
      // MappedName.
      foreach ( var var in Section.Variables )
      {
        TranslateOffsetToName( var );
      }
    }
    /// <summary>
    /// Maps a variable's numeric offset to the name of the matching sub-object in the run data and
    /// stores it in the offset link's MappedName. Returns true when no mapping is needed or the
    /// name was set, and false when there is no offset link or the offset is out of range.
    /// </summary>
    private bool TranslateOffsetToName( IReportVariable var )
    {
      var storage = var.StorageLocation;
      if ( ! storage.TargetsSpecificOffset )
      {
        return true;
      }
      //Translate this to the actual offset name in the run data now, so to match the query expected result data.
      var offsetLink = storage.OffsetLink;
      if ( offsetLink == null )
      {
        return false;
      }
      //Already mapped in a previous execution of the query builder
      if ( ! string.IsNullOrEmpty( offsetLink.MappedName ) )
      {
        return true;
      }

      /* Query all offset objects matching the super object type and the link's object type, and cache them by those types. */
      var cacheKey = new Tuple< string, string >( storage.ObjectType, offsetLink.ObjectType );
      string[] offsetNames = null;
      if ( _objectOffsetNames == null || ! _objectOffsetNames.TryGetValue( cacheKey, out offsetNames ) )
      {
        var caseIds                   = ArrayFunctions.ToString( CollectionIds );
        caseIds                       = StringFunctions.WrapString( caseIds, 100 ).Replace( Environment.NewLine, Environment.NewLine + "      " );
        var isSqlServer               = DbCxn.Provider == DbProvider.SqlServer;
        var unicodePrefix             = UseNPrefix && isSqlServer && DbCxn.SupportsUnicode;
        var offSql                    = new StringBuilder( 500 );
        // Distinct names, ordered by collection and then object ID, make the offset positional:
        // offset k takes the k-th name found.
        offSql.AppendLine( "SELECT DISTINCT superObj.CollectionID, subObj.ObjectID, subObj.ObjectName" );
        offSql.AppendLine( "FROM PetroSIM_Objects superObj" );
        offSql.AppendLine( "   INNER JOIN PetroSIM_Objects subObj ON " );
        offSql.AppendLine( "      (superObj.ObjectID = subObj.OwnerObject AND superObj.CollectionID = subObj.CollectionID)" );
        offSql.AppendLine( "WHERE" );
        offSql.AppendLine( "   subObj.CollectionID IN" );
        offSql.AppendLine( "   (" );
        offSql.Append("      ");
        offSql.AppendLine( caseIds );
        offSql.AppendLine( "   )" );
        offSql.AppendFormatLine( "   AND superObj.Type = {0}", Queries.GetSQLParameter( storage.ObjectType, unicodePrefix ) );
        var filterObjs                = Section.ObjectFilters;
        if ( null != filterObjs && filterObjs.Count > 0 )
        {
          var listable                = Queries.BuildList( filterObjs );
          offSql.AppendFormatLine( "   AND superObj.ObjectName IN ({0})", listable );
        }
        offSql.AppendFormatLine( "   AND subObj.Type = {0}", Queries.GetSQLParameter( offsetLink.ObjectType, unicodePrefix ) );
        offSql.Append( "ORDER BY superObj.CollectionID, subObj.ObjectID" );
        var query                     = offSql.ToString();
        AddDiagnostics( query, 1 );

        TimedAction(
          () =>
          {
            using( var offsetData = DbCxn.Execute( query ) )
            {
              var dt                        = offsetData != null ? offsetData.GetDataTable() : null;
              var rows                      = dt != null ? dt.AsEnumerable() : null;
              offsetNames                   = rows.Select( r => r.Field<string>( "ObjectName" ) ).Distinct().ToArray();
              if ( _objectOffsetNames == null )
              {
                _objectOffsetNames          = new Dictionary<Tuple<string, string>, string[]>();
              }
              _objectOffsetNames.Add( cacheKey, offsetNames );
            }
          },
          @"Translated offsets to names in {0}.", 1 );
      }
      if ( offsetNames != null && offsetNames.Length > 0 )
      {
        // E.g. with three names found, offset 1 maps to the second name, while offset 3 fails with
        // 'Offset 3 requested, but only 3 offsets found'.
        if ( offsetNames.Length > offsetLink.Offset )
        {
          offsetLink.MappedName     = offsetNames[ offsetLink.Offset ];
          return true;
        }
        else //This is a recoverable error condition
        {
          var errString             = "Failed to translate DB path for " + var.Name + ": " + storage.DbPath;
          errString                 = errString + ".  Offset {0} requested, but only {1} offsets found:" + Environment.NewLine + ArrayFunctions.ToString( offsetNames );
          errString                 = string.Format( errString, offsetLink.Offset, offsetNames.Length );
          AddDiagnostics( StringFunctions.WrapString( errString, 100 ) );
        }
      }

      // A failed mapping leaves MappedName empty, which the IsNullOrEmpty check above counts as
      // unmapped, so a later call tries the mapping again.
      offsetLink.MappedName = string.Empty;
      return false;
    }
    /// <summary>
    /// Static and shared by every builder; together with SQL Server and a Unicode-capable
    /// connection it makes text columns NVARCHAR and is passed as unicodePrefix to
    /// Queries.GetSQLParameter.
    /// </summary>
    internal static bool UseNPrefix;
    /// <summary>
    /// With refresh false the commands are built only the first time; both lists are cleared
    /// together, because each preparer appends to whatever lists exist.
    /// </summary>
    private void PrepareTableCommands( bool refresh )
    {
      if( refresh )
      {
        myInitializeCommands  = null;
        myFinalizeCommands    = null;
      }
      if ( null == myInitializeCommands )
      {
        PrepareVariablesTableCommands();
        PrepareObjectFilterTableCommands();
      }
    }
    /// <summary>
    /// Produces a create command (none on Oracle), one multi-row insert holding the path of each
    /// usable variable, and a finalize command that drops the table, or on Oracle only deletes its
    /// rows.
    /// </summary>
    private void PrepareVariablesTableCommands()
    {
      try
      {
        if ( null == myInitializeCommands )
        {
          myInitializeCommands          = new List<string>();
        }
        if ( null == myFinalizeCommands )
        {
          myFinalizeCommands            = new List<string>();
        }
        if ( Section.IsEmpty() )
        {
          return;
        }

        var hier                        = new HierarchyInfo( Section );
        // With mixed depths, SafeMode reports how many variables HierarchyInfo left out and
        // carries on with the rest; otherwise building stops with an exception.
        if ( ! hier.ConsistentDepth )
        {
          if ( SafeMode )
          {
            var numSkipped              = Section.Variables.Count - hier.ValidVariables.Length;
            AddDiagnostics( string.Format( "Skipping {0} variables because they are at inconsistent hierarchy depth", numSkipped ) );
          }
          else
          {
            throw new InvalidOperationException( "All variables must be at same hierarchy level in database." );
          }
        }

        var sbCreateTable               = new StringBuilder( 256 );
        var sbInsertTable               = new StringBuilder( 512 );
        var sbInsertTableDef            = new StringBuilder( 512 );
        bool isSqlServer                = DbCxn.Provider == DbProvider.SqlServer;
        bool isOracle                   = DbProvider.Oracle == DbCxn.Provider;

        if ( ! isOracle )
        {
          if ( DbProvider.SqlServer == DbCxn.Provider )
          {
            // SQL Server uses the '#' name set in the DbCxn setter, which makes it a session-local
            // temp table; other non-Oracle providers use CREATE TEMP TABLE.
            sbCreateTable.Append( @"CREATE TABLE " + TempVarDataTableName );
          }
          else
          {
            sbCreateTable.Append( @"CREATE TEMP TABLE " + TempVarDataTableName );
          }
          sbCreateTable.AppendFormat( "(RowNumber INT,ObjectType {0}", TextDataType );
        }

        if( isOracle )
        {
          sbInsertTable.AppendLine( "INSERT ALL" );
          sbInsertTableDef.AppendFormat( "   INTO {0}(RowNumber,ObjectType", TempVarDataTableName );
        }
        else
        {
          sbInsertTable.Append( @"INSERT INTO " + TempVarDataTableName );
          sbInsertTable.Append( "(RowNumber,ObjectType" );
        }

        var regions                     = (BitMask<QueryFlag>) IAppInfo.GetAppSetting<int>( "QueryFlag" );
        // The Classic query flag limits SubName columns to SubNameDepth instead of every level
        // with a name; the same test decides which values are written below, so column and value
        // counts match.
        var tabsOffsetCase              = regions.Has( QueryFlag.Classic );
        for ( int i = 1; i <= hier.MaxDepth; ++i )
        {
          if ( hier.LevelNeedsType( i ) )
          {
            if( isOracle )
            {
              sbInsertTableDef.AppendFormat(",SubType{0}", i );
            }
            else
            {
              sbCreateTable.AppendFormat( ",SubType{0} {1}", i, TextDataType );
              sbInsertTable.AppendFormat( ",SubType{0}", i );
            }
          }
          if ( tabsOffsetCase ? hier.IsSubNameLevel( i ) : hier.LevelNeedsName( i ) )
          {
            if( isOracle )
            {
              sbInsertTableDef.AppendFormat( ",SubName{0}", i );
            }
            else
            {
              sbCreateTable.AppendFormat( ",SubName{0} {1}", i, TextDataType );
              sbInsertTable.AppendFormat( ",SubName{0}", i );
            }
          }
        }

        if( isOracle )
        {
          sbInsertTableDef.AppendLine( ",Attribute,DisplayName)" );
        }
        else
        {
          sbCreateTable.AppendFormat( ",Attribute {0},DisplayName {0})", TextDataType );
          sbInsertTable.AppendLine( ",Attribute,DisplayName)" );
          sbInsertTable.AppendLine( "VALUES" );
        }

        //Normal path below
        var sbInsertValuesCmd           = new StringBuilder( sbInsertTable.ToString() );
        // Oracle repeats an INTO clause before each row and needs no separator; other providers
        // list the rows after one VALUES keyword, separated by commas. Appending a null string
        // adds nothing, so each provider's unused piece drops out.
        string perTabInitPattern        = null;
        string insertValSep             = null;
        if ( isOracle )
        {
          perTabInitPattern             = sbInsertTableDef.ToString();
        }
        else
        {
          insertValSep                  = ",";
        }

        bool unicodePrefix              = UseNPrefix && isSqlServer && DbCxn.SupportsUnicode;
        int varCount                    = 0;
        // Variables without a path or with an invalid offset are skipped, and RowNumber counts
        // only the rows written, so numbering has no gaps and follows template order.
        foreach ( var var in hier.ValidVariables )
        {
          if ( var.IsEmpty() || var.HasInvalidOffset() )
          {
            continue;
          }
          if ( varCount > 0 )
          {
            sbInsertValuesCmd.AppendLine( insertValSep );
          }

          sbInsertValuesCmd.Append( perTabInitPattern );
          sbInsertValuesCmd.Append( "   " );
          if( isOracle )
          {
            sbInsertValuesCmd.Append( "VALUES" );
          }
          sbInsertValuesCmd.Append( "(" );
          sbInsertValuesCmd.Append( varCount );
          sbInsertValuesCmd.Append( "," );
          sbInsertValuesCmd.Append( Queries.GetSQLParameter( Section.TargetType, unicodePrefix ) );
          for ( int i = 0; i < hier.MaxDepth; ++i )
          {
            var pathLink = var.StorageLocation.Links[ i ];
            //Write the type name, falling back to the section's target type
            if ( hier.LevelNeedsType( i + 1 ) )
            {
              sbInsertValuesCmd.Append( "," );
              string nameToStore = pathLink.ObjectType;
              if ( string.IsNullOrEmpty( nameToStore ) )
              {
                nameToStore = Section.TargetType;
              }
              sbInsertValuesCmd.Append( Queries.GetSQLParameter( nameToStore, unicodePrefix ) );
            }
            //Write the name (or the mapped offset name) if the level needs it
            if ( tabsOffsetCase ? hier.IsSubNameLevel( i + 1 ) : hier.LevelNeedsName( i + 1 ) )
            {
              // Offset links store the name found by TranslateOffsetToName; an empty name becomes
              // NULL, which the main query treats as matching any object.
              var name     = pathLink.HasOffset ? pathLink.MappedName : pathLink.Name;
              bool isEmpty = string.IsNullOrEmpty( name );
              if ( isEmpty )
              {
                sbInsertValuesCmd.Append( ",NULL" );
              }
              else
              {
                sbInsertValuesCmd.Append( "," );
                sbInsertValuesCmd.Append( Queries.GetSQLParameter( name, unicodePrefix ) );
              }
            }
          }
          sbInsertValuesCmd.Append( "," );
          sbInsertValuesCmd.Append( Queries.GetSQLParameter( var.StorageLocation.AttributeLink.Name, unicodePrefix ) );
          sbInsertValuesCmd.Append( "," );
          sbInsertValuesCmd.Append( Queries.GetSQLParameter( var.Name, unicodePrefix ) );
          sbInsertValuesCmd.Append( ")" );
          ++varCount;
        }

        // Oracle's INSERT ALL needs a trailing SELECT to form a complete statement.
        if( isOracle )
        {
          sbInsertValuesCmd.AppendLine();
          sbInsertValuesCmd.Append( "SELECT 1 FROM DUAL" );
        }
        else
        {
          sbCreateTable.Append( ";" );
          myInitializeCommands.Add( sbCreateTable.ToString() );
        }
        sbInsertValuesCmd.Append( ";" );
        myInitializeCommands.Add( sbInsertValuesCmd.ToString() );

        if( isOracle )
        {
          myFinalizeCommands.Add( "DELETE FROM " + TempVarDataTableName + ";" );
        }
        else
        {
          myFinalizeCommands.Add( "DROP TABLE " + TempVarDataTableName + ";" );
        }
      }
      catch ( Exception ex )
      {
        if ( SafeMode )
        {
          AddDiagnostics( ex.ToString() );
        }
        else
        {
          throw;
        }
      }
    }
    /// <summary>
    /// Same pattern for the object-filter table, which holds each filter name with its list
    /// position so the main query can keep the caller's object order; fewer than two filters need
    /// no table.
    /// </summary>
    private void PrepareObjectFilterTableCommands()
    {
      try
      {
        if ( null == myInitializeCommands )
        {
          myInitializeCommands    = new List<string>();
        }
        if ( null == myFinalizeCommands )
        {
          myFinalizeCommands      = new List<string>();
        }

        var objFilters            = Section.ObjectFilters;
        if ( null == objFilters || objFilters.Count < 2 )
        {
          //Not needed; we can filter directly by the one object's name instead!
          return;
        }

        var sbCreateTable         = new StringBuilder( 256 );
        var sbInsertTable         = new StringBuilder( 512 );
        var sbInsertTableDef      = new StringBuilder( 512 );
        bool isSqlServer          = DbCxn.Provider == DbProvider.SqlServer;
        bool isOracle             = DbProvider.Oracle == DbCxn.Provider;

        if ( ! isOracle )
        {
          if ( DbProvider.SqlServer == DbCxn.Provider )
          {
            sbCreateTable.Append( @"CREATE TABLE " + TempObjFilterTableName );
          }
          else
          {
            sbCreateTable.Append( @"CREATE TEMP TABLE " + TempObjFilterTableName );
          }
          sbCreateTable.AppendFormat( "(ObjectPosition INT,ObjectName {0})", TextDataType );
        }

        bool unicodePrefix        = UseNPrefix && isSqlServer && DbCxn.SupportsUnicode;

        if( isOracle )
        {
          sbInsertTable.AppendLine( "INSERT ALL" );
          sbInsertTableDef.AppendFormatLine( "   INTO {0}(ObjectPosition,ObjectName)", TempObjFilterTableName );
        }
        else
        {
          sbInsertTable.Append( @"INSERT INTO " + TempObjFilterTableName );
          sbInsertTable.AppendLine( "(ObjectPosition,ObjectName) VALUES" );
        }

        var sbInsertValuesCmd     = new StringBuilder( sbInsertTable.ToString() );
        string perTabInitPattern  = null;
        string insertValSep       = null;
        if ( isOracle )
        {
          perTabInitPattern       = sbInsertTableDef.ToString();
        }
        else
        {
          insertValSep            = ",";
        }

        int objCount              = 0;
        foreach ( var objFilter in objFilters )
        {
          if( objCount > 0 )
          {
            sbInsertValuesCmd.AppendLine( insertValSep );
          }

          sbInsertValuesCmd.Append( perTabInitPattern );
          sbInsertValuesCmd.Append( "   " );
          if( isOracle )
          {
            sbInsertValuesCmd.Append( "VALUES" );
          }
          sbInsertValuesCmd.Append( "(" );
          sbInsertValuesCmd.Append( objCount );
          sbInsertValuesCmd.Append( "," );
          sbInsertValuesCmd.Append( Queries.GetSQLParameter( objFilter, unicodePrefix ) );
          sbInsertValuesCmd.Append( ")" );
          ++objCount;
        }
        if( isOracle )
        {
          sbInsertValuesCmd.AppendLine();
          sbInsertValuesCmd.Append( "SELECT 1 FROM DUAL" );
        }
        else
        {
          sbCreateTable.Append( ";" );
          myInitializeCommands.Add( sbCreateTable.ToString() );
        }
        sbInsertValuesCmd.Append( ";" );
        myInitializeCommands.Add( sbInsertValuesCmd.ToString() );

        if( isOracle )
        {
          myFinalizeCommands.Add( "DELETE FROM " + TempObjFilterTableName + ";" );
        }
        else
        {
          myFinalizeCommands.Add( "DROP TABLE " + TempObjFilterTableName + ";" );
        }
      }
      catch ( Exception ex )
      {
        if ( SafeMode )
        {
          AddDiagnostics( ex.ToString() );
        }
        else
        {
          throw;
        }
      }
    }
    /// <summary>
    /// Pairs the database's offset object names with the template's display names for the array.
    /// The result is cached once built; null comes back, uncached, for non-array sections, missing
    /// display names, a first variable whose second-to-last link is not an array, or an empty query
    /// result.
    /// </summary>
    private Dictionary < string, string > GetOffsetDictionary()
    {
      try
      {
        if ( null != _offsetDictionary )
        {
          return _offsetDictionary;
        }
        if ( ! TargetsArray )
        {
          return null;
        }

        var offsetNames           = Section.OffsetNames;
        if ( null == offsetNames || offsetNames.Count == 0 )
        {
          return null;
        }

        var primeVar              = Section.Variables[ 0 ];
        var storLoc               = primeVar.StorageLocation;
        DbPathLink upOnceLink = null;
        if ( storLoc.Links.Length >= 2 ) //Can't have an array as last item since each array is a separate object, by definition.
        {
          upOnceLink              = storLoc.Links[ storLoc.Links.Length - 2 ];
        }
        if ( upOnceLink == null || ! upOnceLink.IsArray )
        {
          return null;
        }
        var caseIds               = ArrayFunctions.ToString( CollectionIds );
        caseIds                   = StringFunctions.WrapString( caseIds, 100 ).Replace( Environment.NewLine, Environment.NewLine + "      " );
        var isSqlServer           = DbCxn.Provider == DbProvider.SqlServer;
        var unicodePrefix         = UseNPrefix && isSqlServer && DbCxn.SupportsUnicode;
        var offSql                = new StringBuilder( 500 );
        // Offset names come ordered by object ID, are de-duplicated, and are paired by position
        // with Section.OffsetNames; extras on either side are dropped, e.g. three database names
        // and two display names give two pairs.
        offSql.AppendLine( "SELECT DISTINCT subObj.ObjectID AS ObjectID, subObj.ObjectName AS OffsetName" );
        offSql.AppendLine( "FROM PetroSIM_Objects superObj" );
        offSql.AppendLine( "INNER JOIN PetroSIM_ObjectData objData" );
        offSql.AppendLine( "   ON superObj.ObjectID = objData.OwnerObject" );
        offSql.AppendLine( "INNER JOIN PetroSIM_Objects subObj" );
        offSql.AppendLine( "   ON objData.ObjectID = subObj.ObjectID" );
        offSql.AppendLine( "WHERE" );
        offSql.AppendLine( "   superObj.CollectionID IN" );
        offSql.AppendLine( "   (" );
        offSql.Append("      ");
        offSql.AppendLine( caseIds );
        offSql.AppendLine( "   )" );
        offSql.AppendFormatLine( "   AND superObj.Type = {0}", Queries.GetSQLParameter( storLoc.ObjectType, unicodePrefix ) );
        offSql.AppendFormatLine( "   AND subObj.Type = {0}", Queries.GetSQLParameter( upOnceLink.ObjectType, unicodePrefix ) );
        offSql.Append( "ORDER BY subObj.ObjectID" );
        string[] dbOffsetNames = null;
        var query = offSql.ToString();
        AddDiagnostics( query, 1 );
        TimedAction(
          () =>
          {
            using( var offsetData  = DbCxn.Execute( query ) )
            {
              var dt = offsetData != null ? offsetData.GetDataTable() : null;
              var rows = dt != null ? dt.AsEnumerable() : null;
              if( rows != null )
              {
                dbOffsetNames         = rows.Select( r => r.Field<string>( "OffsetName" ) ).Distinct().ToArray();
              }
            }
          },
          @"Created offset dictionary in {0}.", 1 );
        if ( dbOffsetNames != null && (dbOffsetNames.Length > 0) )
        {
          _offsetDictionary       = new Dictionary <string, string>();
          int numPairsToAdd = Math.Min( dbOffsetNames.Length, offsetNames.Count );
          for ( int i = 0; i < numPairsToAdd; ++i )
          {
            var dbName            = dbOffsetNames[ i ];
            var displayName       = offsetNames[ i ];
            _offsetDictionary.Add( dbName, displayName );
          }
          return _offsetDictionary;
        }
      }
      catch ( Exception ex )
      {
        if ( SafeMode )
        {
          AddDiagnostics( ex.ToString() );
        }
        else
        {
          throw;
        }
      }
      return null;
    }

    /// <summary>
    /// Strips a leading bracketed all-digit index and the following space: '[12] Tray' splits to
    /// '[12]' of length 4, so the result is the text from index 5, 'Tray'. Names without such a
    /// prefix, such as '[a] Tray' or 'Tray', come back unchanged.
    /// </summary>
    private string GetDisplayNameForOffsetName( string offsetName )
    {
      string rtn              = offsetName;
      var    offsetNameSegs   = offsetName.Split( new char[] { ' ' } );
      //Strip a leading "[n] " index prefix, e.g. "[1] Tray" becomes "Tray"
      if ( offsetNameSegs.Length > 0 )
      {
        string offsetNameNumSeg  = offsetNameSegs[ 0 ];
        int    offsetNameNumLen  = offsetNameNumSeg.Length;
        if ( offsetNameNumLen > 2 && '[' == offsetNameNumSeg[ 0 ] && ']' == offsetNameNumSeg[ offsetNameNumLen - 1 ] )
        {
          bool numbsOnly         = true;
          for ( int i            = 1; i < offsetNameNumLen - 1; ++i )
          {
            if( ! char.IsDigit( offsetNameNumSeg[ i ] ) )
            {
              numbsOnly          = false;
              break;
            }
          }
          if ( numbsOnly )
          {
            rtn                  = offsetName.Substring( offsetNameNumLen + 1 );
          }
        }
      }
      return rtn;
    }

    /// <summary>
    /// Each command is logged first and then executed unless GenerateQueriesOnly is set; a failing
    /// command is logged and the rest still run.
    /// </summary>
    private void RunInitializeCommands()
    {
      if ( null != myInitializeCommands )
      {
        foreach ( var query in myInitializeCommands )
        {
          try
          {
            AddDiagnostics( query );
            if ( ! GenerateQueriesOnly )
            {
              TimedAction( () => DbCxn.ExecuteNonQuery( query ), @"Executed in {0}.", 1 );
            }
          }
          catch ( Exception ex )
          {
            AddDiagnostics( ex.ToString() );
          }
        }
      }
    }
    /// <summary>
    /// Same handling for the cleanup commands.
    /// </summary>
    private void RunFinalizeCommands()
    {
      if ( null != myFinalizeCommands )
      {
        foreach ( var query in myFinalizeCommands )
        {
          try
          {
            AddDiagnostics( query );
            if ( ! GenerateQueriesOnly )
            {
              TimedAction( () => DbCxn.ExecuteNonQuery( query ), @"Executed in {0}.", 1 );
            }
          }
          catch ( Exception ex )
          {
            AddDiagnostics( ex.ToString() );
          }
        }
      }
    }
    #endregion Query-Building Methods

    #region Diagnostics

    /// <summary>
    /// Receives every message this builder logs, each followed by an empty string; parent builders
    /// set it on their children to capture output in per-section buffers.
    /// </summary>
    public Action < string > DiagnosticsSink { get; set; }

    /// <summary>
    /// Drops messages whose level exceeds DiagnosticsLevel; e.g. at level 0 only level-0 messages
    /// get through.
    /// </summary>
    protected void AddDiagnostics( string diagnostics, int diagLevel )
    {
      if ( diagLevel <= DiagnosticsLevel )
      {
        AddDiagnostics( diagnostics );
      }
    }
    /// <summary>
    /// Every message goes to the section and, when set, to the sink, each followed by an empty
    /// string as a blank separator.
    /// </summary>
    protected void AddDiagnostics( string diagnostics )
    {
      //Store the diagnostics with the report section
      Section.AddDiagnostics( diagnostics );
      Section.AddDiagnostics( string.Empty );
      //The owner object, at the end of the diagnostics graph, gets a shot at them as well
      if ( null != DiagnosticsSink )
      {
        DiagnosticsSink( diagnostics );
        DiagnosticsSink( string.Empty );
      }
    }
    /// <summary>
    /// The timing is reported even when the action throws, because StopAndReport sits in finally.
    /// </summary>
    protected void TimedAction( Action action, string format, int diagLevel )
    {
      var sw = System.Diagnostics.Stopwatch.StartNew();
      try
      {
        action();
      }
      finally
      {
        StopAndReport( sw, format, diagLevel );
      }
    }
    protected void TimedAction( Action action, string format )
    {
      var sw = System.Diagnostics.Stopwatch.StartNew();
      try
      {
        action();
      }
      finally
      {
        StopAndReport( sw, format );
      }
    }
    /// <summary>
    /// When the level is above DiagnosticsLevel the stopwatch is only stopped; otherwise the
    /// unlevelled overload decides.
    /// </summary>
    protected void StopAndReport( System.Diagnostics.Stopwatch sw, string format, int diagLevel )
    {
      if ( diagLevel <= DiagnosticsLevel )
      {
        StopAndReport( sw, format );
      }
      else
      {
        sw.Stop();
      }
    }
    /// <summary>
    /// Reports when the action took longer than ReportTimeCutoff or diagnostics are on; e.g. 1250
    /// ms at level 0 writes the message with '1.25s', while 300 ms at level 0 writes nothing.
    /// </summary>
    protected void StopAndReport( System.Diagnostics.Stopwatch sw, string format )
    {
      sw.Stop();
      var elapsed = sw.ElapsedMilliseconds/1000.0;
      if ( elapsed > ReportTimeCutoff || DiagnosticsLevel > 0 )
      {
        AddDiagnostics( string.Format( format, elapsed + "s" ) );
      }
    }

    #endregion Diagnostics

    #region Private Methods

    private PSDbConnection DbCxn
    {
      get
      {
        return myDbCxn;
      }

      // Also picks the temp table names and the text column type for the provider, so the table
      // commands and the main query must be built after this is set.
      set
      {
        myDbCxn            = value;
        if ( DbProvider.SqlServer == DbCxn.Provider )
        {
          TempVarDataTableName   = "#TempVarData";
          TempObjFilterTableName = "#TempObjFilter";
          if ( UseNPrefix && DbCxn.SupportsUnicode )
          {
            TextDataType       = "NVARCHAR(255)";
          }
          else
          {
            TextDataType       = "VARCHAR(255)";
          }
        }
        else
        {
          TempVarDataTableName   = "TempVarData";
          TempObjFilterTableName = "TempObjFilter";
          TextDataType       = "TEXT";
        }
      }
    }

    private IReportSection Section { get; set; }
    private IList<long> CollectionIds { get; set; }

    public ReportStyle Style
    {
      get
      {
        return _style;
      }
      // Default takes the section's own style; if that is also Default, a null list or exactly one
      // collection gives SingleCase and anything else TimeSeries. A TimeSeries result is then
      // checked against the database through ReportingExtensions.GetReportStyle, which may replace
      // it; for a section without variables that timing shows only at diagnostics level 100 or
      // above.
      private set
      {
        _style      = ( ReportStyle.Default == value ) ? Section.ReportStyle : value; //Default to report definition styles because we can only test the computed style here.
        if ( ReportStyle.Default == _style )
        {
          _style    = Section.ReportStyle;
          if ( CollectionIds == null || CollectionIds.Count == 1 )
          {
            _style  = ReportStyle.SingleCase;
          }
          else
          {
            _style  = ReportStyle.TimeSeries;
          }
        }

        if ( ReportStyle.TimeSeries == Style )
        {
          TimedAction(
            () =>
            {
              using( var ctx = DbCxn.NewContext() )
              {
                if ( null != ctx )
                {
                  _style = ReportingExtensions.GetReportStyle(ctx, CollectionIds, ReportStyle.TimeSeries, true, s => AddDiagnostics(StringFunctions.WrapString(s, 100)));
                }
              }
            },
            @"Validated report style in {0}.", Section.Variables.Count > 0 ? 1 : 100 );
        }
      }
    }

    /// <summary>
    /// Multi-case styles put cases in columns and merge subsections into one table.
    /// </summary>
    private bool IsMultiCase
    {
      get
      {
        return ( ReportStyle.TimeSeries == Style || ReportStyle.CaseCompare == Style );
      }
    }

    private bool TargetsArray
    {
      get
      {
        return Section.TargetsArray;
      }
    }
    /// <summary>
    /// Read from the section on first use unless set explicitly.
    /// </summary>
    public int DiagnosticsLevel
    {
      get
      {
        if ( myDiagnosticsLevel == null )
        {
          myDiagnosticsLevel  = Section.DiagnosticsLevel;
        }
        return myDiagnosticsLevel ?? 0;
      }
      set
      {
        myDiagnosticsLevel    = value;
      }
    }
    private string TempVarDataTableName   { get; set; }
    private string TempObjFilterTableName { get; set; }
    private string TextDataType           { get; set; }
    /// <summary>
    /// Timings at or below this many seconds are logged only when DiagnosticsLevel is above 0.
    /// </summary>
    private static double ReportTimeCutoff
    {
      get
      {
        return 0.5; //Seconds
      }
    }
    /// <summary>
    /// Sums up the depth structure of a section's variable paths. MaxDepth is the effective depth
    /// of the first non-empty variable; variables at any other depth stay out of ValidVariables and
    /// clear ConsistentDepth. Levels are counted from 1.
    /// </summary>
    internal class HierarchyInfo
    {
      public int MaxDepth
      {
        get;
        private set;
      }
      public int SubNameDepth
      {
        get;
        private set;
      }
      public int ArrayDepth
      {
        get;
        private set;
      }
      public bool ConsistentDepth
      {
        get;
        private set;
      }
      public int[] LevelsWithName
      {
        get;
        private set;
      }
      public IReportVariable[] ValidVariables
      {
        get;
        private set;
      }

      public bool NeedsSubName
      {
        get
        {
          return ( -1 != SubNameDepth );
        }
      }

      public bool TargetsArray
      {
        get
        {
          return ( -1 != ArrayDepth );
        }
      }

      /// <summary>
      /// The deepest level carries no type when the level just above it is the named or array
      /// level; e.g. MaxDepth 3 with SubNameDepth 2 gives false, so LevelNeedsType(3) is false
      /// while levels 1 and 2 still need types.
      /// </summary>
      public bool LastLevelHasType
      {
        get
        {
          if ( MaxDepth >= 2 )
          {
            if ( NeedsSubName && SubNameDepth == MaxDepth - 1 )
            {
              return false;
            }
            else if ( TargetsArray && ArrayDepth == MaxDepth - 1 )
            {
              return false;
            }
          }
          return true;
        }
      }

      /// <summary>
      /// -1 when there are no valid variables.
      /// </summary>
      public int EffectiveDepth
      {
        get
        {
          if ( null == ValidVariables || 0 == ValidVariables.Length )
          {
            return -1;
          }
          return ValidVariables[ 0 ].StorageLocation.EffectiveDepth;
        }
      }

      public bool IsSubNameLevel( int i )
      {
        return ( NeedsSubName && i == SubNameDepth );
      }

      /// <summary>
      /// True for levels that any valid variable names or offsets, as collected while scanning.
      /// </summary>
      public bool LevelNeedsName( int i )
      {
        return LevelsWithName.Contains<int>( i );
      }

      public bool LevelNeedsType( int i )
      {
        return ( i != MaxDepth || LastLevelHasType );
      }

      public HierarchyInfo( IReportSection section )
      {
        try
        {
          MaxDepth                    = -1;
          SubNameDepth                = -1;
          ArrayDepth                  = -1;
          ConsistentDepth             = true;
          LevelsWithName              = new int[ 0 ];
          ValidVariables              = new IReportVariable[ 0 ];
          var vars                    = section.Variables;
          if ( null == vars || vars.Count == 0 )
          {
            return;
          }
          var nameIndeces             = new List < int > ();
          var varCheck                = new List < IReportVariable > ();
          foreach ( var var in vars )
          {
            if ( var.IsEmpty() )
            {
              continue;
            }
            var eDepth                = var.StorageLocation.EffectiveDepth;
            if ( -1 == MaxDepth )
            {
              MaxDepth                = eDepth;
            }
            else
            {
              //Variables at a different depth are left out of the valid variables
              if ( eDepth > MaxDepth )
              {
                ConsistentDepth       = false;
                continue;
              }
              else if ( eDepth != MaxDepth )
              {
                ConsistentDepth       = false;
                continue;
              }
            }
            varCheck.Add( var );

            //Check for lookup names by "generation" with respect to the variable type
            for ( int i = 0; i < eDepth-1; ++i ) //last item is always the slot/property tag
            {
              // SubNameDepth ends as the named level of the last named link seen, while
              // LevelsWithName keeps every named level; e.g. one path naming levels 1 and 2 gives
              // SubNameDepth 2 and LevelsWithName {1, 2}.
              DbPathLink link         = var.StorageLocation.Links[ i ];
              //NOTE: These SubNameDepths are not 0-referenced. Level 1 indicates that the first parameter has
              //a match needed. And so on.
              if ( link.HasName || link.HasOffset )
              {
                SubNameDepth     = i + 1;
                if ( ! nameIndeces.Contains( SubNameDepth ) )
                {
                  nameIndeces.Add( SubNameDepth );
                }
              }
              else if ( link.IsArray )
              {
                ArrayDepth       = i + 1;
              }
            }
          }
          LevelsWithName             = nameIndeces.ToArray();
          ValidVariables             = varCheck.ToArray();
        }
        catch {}
      }
    }
    #endregion Private Methods

    #region Query Internals

    /// <summary>
    /// Stays null without data filters, which FilterQuery turns into an empty string.
    /// </summary>
    private StringBuilder             myFilterQuery                 = null;
    private StringBuilder             myFilterDiagnosticQuery       = null;
    private StringBuilder             myMainQuery                   = null;
    /// <summary>
    /// Cache for GetOffsetDictionary; QueryForData may add entries to it.
    /// </summary>
    private Dictionary < string, string > _offsetDictionary;
    /// <summary>
    /// Offset names per pair of owner type and offset type, filled by TranslateOffsetToName.
    /// </summary>
    private Dictionary <  Tuple< string, string >, string[] > _objectOffsetNames;
    private PSDbConnection              myDbCxn;
    private ReportStyle                 _style;
    /// <summary>
    /// Built by PrepareTableCommands and read by the run methods; null until first prepared.
    /// </summary>
    private List< string >              myInitializeCommands          = null;
    private List< string >              myFinalizeCommands            = null;
    private int?                        myDiagnosticsLevel            = null; //From 0 up, higher levels write more diagnostics
    #endregion Query Internals
  }
}
