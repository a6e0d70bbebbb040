/*
 * Persists and reloads task results in a results database through a ResultDbManager, turning
 * stored rows into result, scalar, binary, tabular and array-dimension domain objects and back.
 * Reading starts from the task's row map, which is fetched once and held in _taskResultsMap.
 * FilterCachedResults then pairs each row with any live cached result and applies the query
 * filter. ReadResult builds tabular items, then scalar items, and either creates a new ResultImpl
 * or fills in the cached one. Writing drops the task's cached map, inserts result rows in one
 * transaction and then drains each result's pending items into item rows in a second, with
 * Manager.InitializeTables called for the task id before either reading or writing.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.ImplBase;
using Velroren.Production.Engineering.ResultsDatabase.Helpers;
using Velroren.Production.Engineering.ResultsDatabase.TableDefinitions;
using static Velroren.Production.Engineering.ResultsDatabase.TableDefinitions.ResultsTable;
using Newtonsoft.Json;

namespace Velroren.Production.Engineering.ResultsDatabase
{
    public class DatabaseStore : IImplResultStore, IDisposable
    {
        private readonly DiagnosticsHelper _diagnosticsHelper = new DiagnosticsHelper();

        private readonly INuDataSource _dataSource;
        private IDomainObjectHost Doh { get; }

        private ResultDbManager Manager { get; }

        private InvolveEntityEncoder InvolveEntityEncoder { get; }

        // Used during ReadResults to avoid massive amount of DB reads for the tabular items which are assocaitted to the same result
        private readonly Dictionary<int, Dictionary<string, ResultTableValues>> _taskResultsMap = new Dictionary<int, Dictionary<string, ResultTableValues>>();

        /// <summary>
        /// The diagnostics helper is switched with Activate(false) before the manager receives it,
        /// and the same helper supplies the timers used in ReadResults.
        /// </summary>
        public DatabaseStore(string storageLocation, INuDataSource dataSource)
        {
            InvolveEntityEncoder = new InvolveEntityEncoder(dataSource);
            Doh = ServiceDirectory.GetService<IDomainObjectHost>();
            _dataSource = dataSource;
            _diagnosticsHelper.Activate(false);
            Manager = new ResultDbManager(storageLocation, _diagnosticsHelper);
        }

        /// <summary>
        /// Clears the per-task row cache before disposing the manager, so no row maps outlive the
        /// store.
        /// </summary>
        public void Dispose()
        {
            _taskResultsMap.Clear();
            Manager.Dispose();
        }

        public void DeleteResults(IImplTaskExecution task)
        {
            // The cached row map for the task is dropped before the rows are deleted, so a later
            // ReadResults reloads from the database rather than returning deleted rows.
            _taskResultsMap.Remove(task.Id);
            Manager.DeleteResults(task);
        }

        public void Upgrade(Version fromVersion)
        {
            // No logic for upgrade.
        }

        /// <summary>
        /// Returns only results that were not already live in implCache; cached results that match
        /// are updated in place by ReadResult instead of being returned. completeResultCount is the
        /// number of rows stored for the task before any filtering.
        /// </summary>
        public List<IImplResult> ReadResults(IImplTaskExecution task, ResultQueryFilter queryFilter,
            ConcurrentDictionary<string, WeakReference> implCache,
            IResultsProgressBarData progressData, out int completeResultCount)
        {
            // Tables for the task id are initialised before any read, as WriteResults does before
            // writing.
            Manager.InitializeTables(task.Id);

            List<IImplResult> results = new List<IImplResult>();

            // First read all the results in the database for given task.
            if (!_taskResultsMap.TryGetValue(task.Id, out var readResultsMap))
            {
                // Rows are read once per task and kept until the next write, delete or Dispose. Later
                // reads for the same task reuse them, with only the query filter and the implCache
                // lookup applied again.
                readResultsMap = Manager.ReadResultsForTask(task, progressData);
                _taskResultsMap[task.Id] = readResultsMap;
            }

            completeResultCount = readResultsMap.Count;

            // ToList runs the lazy filter once so the count and the scalar read below see the same
            // set; the list may end early at the first final match.
            var matchedResults = FilterCachedResults(queryFilter, implCache, readResultsMap).ToList();

            var watchTimer =
                _diagnosticsHelper.StartTimer(
                    $"\n\n==================================\nTotal time for reading ALL scalar/Tabular data for {matchedResults.Count()} matchResults");

            // Scalar data for every matched result is fetched in one call and then indexed by
            // result id inside the loop.
            var scalarData = Manager.ReadScalarsForAllResults(matchedResults, task.Id, progressData);

            watchTimer.Print();

            watchTimer = _diagnosticsHelper.StartTimer();

            double currentProgress = progressData?.CurrentReadingProgress()??0;
            // Spreads the remaining progress up to 99 evenly across the matched results; for
            // example, at 39 with 20 matches each result adds 3. With no matches the loop below
            // does not run, so this step is never applied.
            double idleTimeInRead = ((99 - currentProgress) / matchedResults.Count);

            //now build the results records
            foreach (var matchResult in matchedResults)
            {
                    IImplResult loadedResult =
                        ReadResult(matchResult, task, scalarData[matchResult.ResultId]);

                    if (progressData != null)
                    {
                        progressData.IncreaseProgress(idleTimeInRead);
                    }

                    // A cached result is filled in place by ReadResult and the caller already
                    // holds it, so only newly built results are collected.
                    if (matchResult.CachedResultImpl == null && loadedResult != null)
                    {
                        results.Add(loadedResult);
                    }

                    // Stops once the filter marks a result as the last one it needs.
                    if (matchResult.FinalMatch)
                    {
                        break;
                    }
            }

            // The message reports the total stored rows and the number of new results returned.
            watchTimer.Print($"Total time Handling {readResultsMap.Count} results Num_Reads = {results.Count}");

            return results;
        }

        public int WriteResults(IImplTaskExecution task, IEnumerable<IImplResult> resultCollection, Func<bool> abortOperationPredicate)
        {
            // Any row map cached by an earlier read is discarded so the next read sees the rows
            // written here.
            if (_taskResultsMap.ContainsKey(task.Id))
            {
                _taskResultsMap.Remove(task.Id);
            }
            Manager.InitializeTables(task.Id);

            List<ResultImpl> writeResults = new List<ResultImpl>();
            int writeResultCount = 0;

            try
            {
                Dictionary<ResultImpl, bool> resultInsert;

                // As we cannot use ExecureiBeTransaction with async calls, setting up transaction explicitly.
                using (var transaction = Manager.NewTransaction())
                {
                    //First insert the new Result Table Rows.
                    resultInsert = Manager.InsertResultTabletRow(resultCollection, writeResults, task.Id);
                                    
                    // The result rows are committed on their own, so a failure while writing items
                    // in the second transaction does not undo them.
                    transaction.Commit();
                }

                using (var transaction = Manager.NewTransaction())
                {
                    //now insert the Result Items, including the array dimensions 
                    foreach (var loadedResultPair in resultInsert)
                    {
                        // The flag passed to WriteResult, and so the count, is true when the
                        // manager's insert reported true for this result or when its type is
                        // NetworkSimulationBranchSetSystemResult; items are written for every pair
                        // either way.
                        bool existingResult = loadedResultPair.Value || loadedResultPair.Key.ResultType == "NetworkSimulationBranchSetSystemResult";

                        if (WriteResult(loadedResultPair.Key, existingResult, abortOperationPredicate, task.Id))
                        {
                            writeResultCount++;
                        }
                    }

                    transaction.Commit();
                }
            }
            catch (Exception e)
            {
                NuLogger.Error("Populate Data table failed", e);
                // The failure is logged and rethrown, and the open transaction is disposed without
                // Commit as the using block unwinds.
                throw;
            }

            return writeResultCount;
        }

        public void FlushResults()
        {
            Manager.Flush();
        }

        /// <summary>
        /// Lazy iterator: each row is paired with a cached result if its WeakReference target is
        /// still alive, and a collected or missing entry counts as no cache. Rows whose MatchResult
        /// cannot continue are skipped, and iteration ends right after the first final match, which
        /// is yielded only if it can continue.
        /// </summary>
        private IEnumerable<MatchResult> FilterCachedResults(ResultQueryFilter queryFilter,
            ConcurrentDictionary<string, WeakReference> implCache,
            Dictionary<string, ResultTableValues> readResultsMap)
        {
            //filter any needed objects from implCache.
            foreach (var resultRowValues in readResultsMap)
            {
                IImplResult cachedResult = null;
                if (implCache.TryGetValue(resultRowValues.Key, out var wr))
                {
                    cachedResult = wr.Target as IImplResult;
                }

                var result = new MatchResult(queryFilter, cachedResult, resultRowValues.Value, InvolveEntityEncoder);

                if (result.CanContinue)
                {
                    yield return result;
                }

                if (result.FinalMatch)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Fills one array slot per stored data item by index, tabular items first and then
        /// scalars, with each pass stopping at the first item the filter marks final. Both tuple
        /// lists are fully built with ToList before that stop check, so every matching tabular item
        /// has already updated its cached tabular item even when a later tuple is not placed here.
        /// </summary>
        private IImplResult ReadResult(MatchResult matchResult, IImplTaskExecution task, IEnumerable<DataItemValues> dataResults)
        {
            // Sized by the number of data values, so each item's stored Index must be below this
            // count or the slot assignment throws.
            var dataItems = new IImplDataItem[dataResults.Count()];

            //first try the tabular items in the file provider.
            List<(int index, bool break1, IImplDataItem item)> tabularItems =
                ReadTabularItems(matchResult.QueryFilter, matchResult.CachedResultImpl, dataResults).ToList();

            foreach (var (index, stop, item) in tabularItems)
            {
                dataItems[index] = item;
                if (stop)
                {
                    break;
                }
            }

            List<(int, bool, IImplDataItem)> scalarItems = ReadScalarItems(matchResult.QueryFilter,
                matchResult.CachedResultImpl, dataResults).ToList();

            foreach (var (index, stop, item) in scalarItems)
            {
                dataItems[index] = item;
                if (stop)
                {
                    break;
                }
            }

            if (matchResult.CachedResultImpl == null)
            {
                var accessor = Doh.Admin.GetImplAccessor(_dataSource, typeof(IImplResult));

                // Empty slots from filtered-out items are dropped, so the new result carries only
                // the items read here, in index order.
                var result = new ResultImpl(accessor, _dataSource, matchResult.ResultId,
                    task, matchResult.ResultName, matchResult.ResultType, matchResult.ResultTag, matchResult.ResultDescription,
                    matchResult.InvolvedEntityList, dataItems.Where(d => d != null), false, matchResult.HasSpotReport);

                return result;
            }
            else
            {
                var cachedResult = matchResult.CachedResultImpl;

                // Add the results to the cache.
                IDomainObjectCollection<IImplDataItem> cachedResultsResultItems = cachedResult.ResultItems;
                // Existing items of the cached result fill any slot the read left empty, keeping
                // the newly read item where both exist; items with an index past the array end are
                // left out.
                foreach (var readResult in cachedResultsResultItems)
                {
                    if (readResult.Index < dataItems.Length)
                    {
                        dataItems[readResult.Index] ??= readResult;
                    }
                }

                // Since the comparison and insertion above is by index, we can only insert the gathered results
                // AFTER the for each, to avoid an insert that would corrupt the comparisons during the for each 
                var insertCounter = 0;
                // Items are reinserted at consecutive positions, so gaps close up: with slots 0, 2
                // and 3 filled they go in at 0, 1 and 2.
                foreach (var d in dataItems)
                {
                    if (d != null)
                    {
                        cachedResult.InsertResultItem(insertCounter, d);
                        insertCounter++;
                    }
                }

                return cachedResult;
            }

        }

        /// <summary>
        /// Drains the result's pending-create queue, writing each unstructured item as a scalar row
        /// and each tabular item with its arrays; other item kinds are dequeued without being
        /// written. The abort predicate is checked after each item, so one pending item is always
        /// taken before an abort can stop the loop. Returns the flag it was given, whatever was
        /// written.
        /// </summary>
        private bool WriteResult(ResultImpl resultImpl, bool isNew, Func<bool> abortOperationPredicate, int taskId)
        {
            do
            {
                if (!resultImpl.DequeuePendingCreate(out var item))
                {
                    break;
                }

                if (item is IImplUnstructureDataItem unstructured)
                {
                    WriteScalarItem(resultImpl, unstructured, taskId);
                }
                else if (item is IImplTabularDataItem tabular)
                {
                    WriteTabularItem(resultImpl, tabular, taskId);
                }

            } while (!abortOperationPredicate());

            return isNew;
        }

        private IEnumerable<(int, bool, IImplDataItem)> ReadScalarItems(ResultQueryFilter queryFilter,
            IImplResult cachedResult, IEnumerable<DataItemValues> resultData)
        {
            ResultImpl resultCachedResult = cachedResult as ResultImpl;

            // Takes every non-tabular value that has data; rows with null Data are not turned into
            // items.
            var scalars = resultData.Where(kvp => kvp.DataType != DataItemType.Tubular && kvp.Data != null).ToList();

            foreach (var data in scalars)
            {
                var itemDroid = new DurableId(_dataSource.Id, data.ResultId);

                IImplUnstructureDataItem cachedUnstrutured = null;
                if (resultCachedResult != null)
                {
                    resultCachedResult.FindResultItem(itemDroid, out var readResult);
                    cachedUnstrutured = readResult as IImplUnstructureDataItem;
                }
                // Values from the cached item, when one exists, take precedence over the stored
                // row for both the filter check and the output.
                var index = cachedUnstrutured?.Index ?? data.Index;
                var name = cachedUnstrutured?.Name ?? data.ResultName;
                var type = cachedUnstrutured?.ItemType ?? data.ResultType;
                var dictionary = cachedUnstrutured?.DictionaryKey ?? data.ResultDictionaryKey;
                var description = cachedUnstrutured?.Description ?? data.ResultDescription;

                bool final = false;
                if (queryFilter == null || queryFilter.MatchScalar(name, type, dictionary, description, out final))
                {
                    // Items already present in the cached result are only matched against the
                    // filter, not rebuilt or yielded.
                    if (cachedUnstrutured == null) //these are all the added data items
                    {
                        if (data.DataType == DataItemType.Binary)
                        {
                            // Binary rows become a BinaryDataItemImpl built from the stored bytes;
                            // all other non-tabular types go through DataItemCreator.
                            var bytes = ArrayHelper.ReadByteArray(data.Data);
                            BinaryDataItemImpl dataItem = new BinaryDataItemImpl(Doh.Admin.GetImplAccessor(_dataSource, typeof(BinaryDataItemImpl)), _dataSource, data.ResultId, name,
                                type, description, bytes);
                            yield return (index, final, dataItem);
                        }
                        else
                        {
                            ScalarDataItemImpl scalarDataItem = DataItemCreator.CreateScalarDataItem(_dataSource, data, type, name, description, dictionary);

                            yield return (index, final, scalarDataItem);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Yields new tabular items only; for a cached tabular item the read arrays are merged into
        /// it in place and nothing is yielded. A matching item with no stored arrays produces
        /// nothing.
        /// </summary>
        private IEnumerable<(int, bool, IImplDataItem)> ReadTabularItems(ResultQueryFilter queryFilter,
            IImplResult cachedResult, IEnumerable<DataItemValues> resultData)
        {
            var scalars = resultData.Where(kvp => kvp.DataType == DataItemType.Tubular);

            foreach (var data in scalars)
            {
                bool final = false;

                var itemDroid = new DurableId(_dataSource.Id, data.ResultId);

                // Looks up the cached item by the durable id built from the data source id and the
                // stored row id.
                var cachedTabularDataItem =
                    cachedResult?.ResultItems.OfType<IImplTabularDataItem>()
                        .FirstOrDefault(r => r.DurableId.Equals(itemDroid));

                var cachedTabularData = cachedTabularDataItem as TabularDataItemImpl;
                var index = cachedTabularDataItem?.Index ?? data.Index;
                var name = cachedTabularDataItem?.Name ?? data.ResultName;
                var type = cachedTabularDataItem?.ItemType ?? data.ResultType;
                var description = cachedTabularDataItem?.Description ?? data.ResultDescription;

                if (queryFilter == null || queryFilter.MatchTable(name, type, out final))
                {
                    if (data.TabularData != null && data.TabularData.Any())
                    {
                        var dataCount = data.TabularData.Count();

                        // Each array is placed at the position ReadArray returns, so that position
                        // must be below the number of stored arrays; an out-of-range position
                        // throws, is written to the console and rethrown.
                        IImplArrayDimension[] arrays = new IImplArrayDimension[dataCount];

                        try
                        {
                            foreach (var tabularData in data.TabularData)
                            {
                                (int pos, bool finalIter, IImplArrayDimension implArrayDimension) tabArrayResult =
                                    ReadArray(queryFilter, cachedTabularDataItem, tabularData);

                                arrays[tabArrayResult.pos] = tabArrayResult.implArrayDimension;
                            }
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine(e);
                            throw;
                        }

                        if (cachedTabularData != null)
                        {
                            IDomainObjectCollection<IImplArrayDimension> existingItems = cachedTabularDataItem.ValueArrays;
                            // Since we read ALL tabular values when reading tubular data items from the results table,
                            // (as it's a 1 to many relationship between tabular data items and array dimensiolns.)
                            // we should make sure they are not added more than once.
                            foreach (var readResult in existingItems)
                            {
                                // Existing arrays fill only empty slots, keeping arrays read here,
                                // and any with an index beyond the new array length are left out.
                                if (readResult.Index < arrays.Length)
                                {
                                    arrays[readResult.Index] ??= readResult;
                                }
                            }

                            // Since the comparison and insertion above is by index, we can only insert the gathered results
                            // AFTER the for each, to avoid an insert that would corrupt the comparisons during the for each 
                            var insertCounter = 0;
                            // Arrays are reinserted at consecutive positions from zero, closing
                            // any gaps left by filtered-out slots.
                            foreach (var a in arrays)
                            {
                                if (a != null)
                                {
                                    cachedTabularData.InsertValueArrayItem(insertCounter, a);
                                    insertCounter++;
                                }
                            }
                                    
                        }
                        else
                        {
                            // Arrays rejected by the filter leave null slots, which are skipped
                            // here.
                            TabularDataItemImpl tabularDataItem = DataItemCreator.CreateTabularDataItem(_dataSource, data.ResultId, type, name,
                                description, arrays.Where(a => a != null));
                            yield return (index, final, tabularDataItem);
                        }

                    }//else TablualData = null (no arrays entries as table was empty.
                }
            }
        }

        /// <summary>
        /// Returns the array's position, the filter's final flag and the built array. The array is
        /// null when the filter rejects it or when the cached tabular item already holds an array
        /// with the same durable id.
        /// </summary>
        private (int, bool, IImplArrayDimension) ReadArray(ResultQueryFilter queryFilter,
            IImplTabularDataItem cachedTabularDataItem, DataItemValues data)
        {
            var final = false;

            var id = data.ResultId;
            var itemDroid = new DurableId(_dataSource.Id, data.ResultId);

            IImplArrayDimension cachedArrayDimension = null;
            if (cachedTabularDataItem != null)
            {
                //find the target array in the results (if exists)
                foreach (var cur in cachedTabularDataItem.ValueArrays)
                {
                    if (cur.DurableId.Equals(itemDroid))
                    {
                        cachedArrayDimension = cur;
                        break;
                    }
                }
            }

            // A cached array's index, name and dictionary key take precedence over the stored row.
            var index = cachedArrayDimension?.Index ?? data.Index;
            var name = cachedArrayDimension?.Name ?? data.ResultName;
            var dictionary = cachedArrayDimension?.DictionaryKey ?? data.ResultDictionaryKey;

            // A null filter accepts every array.
            if (queryFilter != null && !queryFilter.MatchVector(name, dictionary, out final))
            {
                return (index, final, null);
            }

            if (cachedArrayDimension != null)
            {
                return (index, final, null);
            }

            //create the tabular array
            var description = data.ResultDescription;
            var measurement = data.ResultMeasurement;
            var array = DataItemCreator.CreateArrayDimensionImpl(_dataSource, id, name, description, 
                dictionary, measurement, data.ResultValueType, data.Data);
            return (index, final, array);
        }

        /// <summary>
        /// Builds one item row for a scalar or binary item and inserts it keyed by the item's and
        /// the result's durable instance ids.
        /// </summary>
        private void WriteScalarItem(ResultImpl res, IImplUnstructureDataItem unstructured, int taskId)
        {
            JsonResultItem resultItemRow = new JsonResultItem
            {
                IsTabular = false,
                Name = unstructured.Name,
                Index = unstructured.Index,                             // These fields are common to scalars and tabulars
                Description = unstructured.Description,
                Dictionary = unstructured.DictionaryKey,
                ItemType = unstructured.ItemType
            };

            if (unstructured is IImplScalarDataItem scalar)     // Non-Binary scalars
            {
                resultItemRow.Measurement = scalar.ItemValueMeasurement;
                resultItemRow.ItemValueType = scalar.ItemValueType;

                // Note that we use the Newtonsoft library here since it does not force embedded escaped forward 
                // slashes, as opposed to System.Text.Json
                object scalarValue = DataItemCreator.GetScalarValue(scalar);
                // The value is stored as a one-element JSON array.
                resultItemRow.Data = JsonConvert.SerializeObject(new[] { scalarValue });
            }
            else if (unstructured is IImplBinaryDataItem binary)
            {
                Stream source = binary.BulkData;
                // An absent or empty stream leaves Data and ItemValueType unset, so the row is
                // written without a value.
                if (source != null && source.Length > 0)
                {
                    byte[] bytes = new byte[source.Length];
                    var pos = source.Read(bytes, 0, bytes.Length);

                    string res1 = Convert.ToBase64String(bytes);
                    // The bytes are stored as base64 text wrapped in a JSON string and marked with
                    // TypeCode.Byte.
                    string sb = JsonConvert.SerializeObject(res1);
                    resultItemRow.ItemValueType = TypeCode.Byte;
                    resultItemRow.Data = sb;
                }
            }
            
            Manager.InsertResultItemsTableRow(unstructured.DurableId.Instance, res.DurableId.Instance, resultItemRow, taskId);
        }

        /// <summary>
        /// Writes the tabular item's own row with TypeCode.Empty and no data, then one row per
        /// value array linked to it through the tabular item's durable instance id.
        /// </summary>
        private void WriteTabularItem(ResultImpl res, IImplTabularDataItem tabular, int taskId)
        {
            JsonResultItem resultItemRow = new JsonResultItem()
            {
                IsTabular = true,
                Name = tabular.Name,
                Index = tabular.Index,
                ItemType = tabular.ItemType,
                Description = tabular.Description,
                ItemValueType = TypeCode.Empty
            };

            // As we do not know how many arrays apply to the row undergoing insertion, we have to insert it blind.
            Manager.InsertResultItemsTableRow(tabular.DurableId.Instance, res.DurableId.Instance, resultItemRow, taskId);

            //Insert all tabular arrays - one per row.
            foreach (var array in tabular.ValueArrays)
            {
                resultItemRow = new JsonResultItem()
                {
                    Description = array.Description,
                    Dictionary = array.DictionaryKey,
                    Index = array.Index,
                    Measurement = array.Measurement,
                    Name = array.Name,
                    ItemValueType = DataItemCreator.GetArrayTypeCode(array),
                    IsTabular = true
                };

                // Use a clr array representation of whatever the item contains as part of resultRowValue.Data
                // Then serialize this to Json
                object clrArray = DataItemCreator.GetTabularArray(array);
                string sb = JsonConvert.SerializeObject(clrArray);
                resultItemRow.Data = sb;

                // Array rows go to the tabular table rather than the result items table, linked to
                // their item by the tabular item's durable instance id.
                Manager.InsertTabularTableRow(array.DurableId.Instance, tabular.DurableId.Instance, resultItemRow, taskId);
            }
        }
    }
}
