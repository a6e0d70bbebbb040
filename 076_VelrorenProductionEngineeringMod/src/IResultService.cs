using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Container for all the results of a single study execution and its output data. This class has knowledge of all the
	/// differents storage formats for the result items.
	/// </summary>
	public interface IResultService
	{
		/// <summary>Raised when the result service gets results added or removed</summary>
		/// <remarks>The sender argument in the event is of type <see cref="TaskExecution"/></remarks>
		event EventHandler<ResultsChangedEventArgs> ResultsChanged;

		/// <summary>
		/// Create a scope for which sending ResultsChanged events is turned off.
		/// Messages are collected until the IDiposable is disposed, then send at once.
		/// </summary>
		IDisposable NewEventScope();

		/// <summary>
		/// Adds Data Item/s to an existing Result.
		/// </summary>
		/// <param name="result">
		/// The Result this Data Item should be associated with.
		/// </param>
		/// <param name="item">
		/// The Data Item to be associated.
		/// </param>
		void AppendDataItem( Result result, DataItem item );

		/// <summary>
		/// Batch form of AppendDataItem for several items.
		/// </summary>
		void AppendDataItems( Result result, IEnumerable<DataItem> items );
		/// <summary>
		/// The data stream supplies the binary content of the new item.
		/// </summary>
		BinaryDataItem CreateBinaryDataItem( string name, string itemType, string description, Stream data );

		/// <summary>
		/// Builds a named vector column of doubles. The dictionary key identifies the variable and
		/// the measurement names its unit.
		/// </summary>
		ArrayDimension CreateDoubleVector( string name, string description, string dictionaryKey, string measurement, IEnumerable<double> values );

		/// <summary>
		/// String counterpart of CreateDoubleVector.
		/// </summary>
		ArrayDimension CreateStringVector( string name, string description, string dictionaryKey, string measurement, IEnumerable<string> values );

		/// <summary>
		/// Create an involved entity with the supplied values.
		/// </summary>
		InvolvedEntity CreateInvolvedEntity( string entityId, string entityType );

		/// <summary>
		/// Convenience method so the calling code doesn't have to type the type as a string.
		/// </summary>
		InvolvedEntity CreateInvolvedEntity( INuIdentifiable obj );

		/// <summary>
		/// Convenience method so the calling code doesn't have to type the types as a string.
		/// </summary>
		ICollection<InvolvedEntity> CreateInvolvedEntities( IEnumerable<INuIdentifiable> objects );

		/// <summary>
		/// Creates a Data Item of scalar type. User must keep a reference of the returned object for later association with a Result.
		/// </summary>
		/// <param name="name">
		/// Name of the Result
		/// </param>
		/// <param name="itemType">
		/// The Type of the Result
		/// </param>
		/// <param name="description">
		/// Description of the Result
		/// </param>
		/// <param name="value">
		/// The value associated with this Result
		/// </param>
		/// <returns>
		/// The created Scalar Data Item.
		/// </returns>
		ScalarDataItem CreateScalarDataItem( string name, string itemType, string description, string dictionaryKey, string measurement, double value );

		/// <summary>
		/// Creates a Data Item of scalar type. User must keep a reference of the returned object for later association with a Result.
		/// </summary>
		/// <param name="name">
		/// Name of the Result
		/// </param>
		/// <param name="itemType">
		/// The Type of the Result
		/// </param>
		/// <param name="description">
		/// Description of the Result
		/// </param>
		/// <param name="value">
		/// The value associated with this Result
		/// </param>
		/// <returns>
		/// The created Scalar Data Item.
		/// </returns>
		ScalarDataItem CreateScalarDataItem( string name, string itemType, string description, string dictionaryKey, string measurement, int value );

		/// <summary>
		/// Creates a Data Item of scalar type.  User must keep a reference of the returned object for later association with a Result.
		/// </summary>
		/// <param name="name">
		/// Name of the Result
		/// </param>
		/// <param name="itemType">
		/// The Type of the Result
		/// </param>
		/// <param name="description">
		/// Description of the Result
		/// </param>
		/// <param name="value">
		/// The value associated with this Result
		/// </param>
		/// <returns>
		/// The created Scalar Data Item.
		/// </returns>
		ScalarDataItem CreateScalarDataItem( string name, string itemType, string description, string dictionaryKey, string measurement, bool value );

		/// <summary>
		/// Creates a Data Item of scalar type. User must keep a reference of the returned object for later association with a Result.
		/// </summary>
		/// <param name="name">
		/// Name of the Result
		/// </param>
		/// <param name="itemType">
		/// The Type of the Result
		/// </param>
		/// <param name="description">
		/// Description of the Result
		/// </param>
		/// <param name="value">
		/// The value associated with this Result
		/// </param>
		/// <returns>
		/// The created Scalar Data Item.
		/// </returns>
		ScalarDataItem CreateScalarDataItem( string name, string itemType, string description, string dictionaryKey, string measurement, string value );

		/// <summary>
		/// Builds a result under the task from the given entities and items. operationType
		/// identifies the operation that produced it.
		/// </summary>
		Result CreateResult( TaskExecution task, string name, string resultType, string resultTag, string description, IEnumerable<InvolvedEntity> involvedEntities, IEnumerable<DataItem> items, bool hasSpotRport, Type operationType );

		/// <summary>
		/// All value vectors share the one index array, which supplies the rows.
		/// </summary>
		TabularDataItem CreateTabularDataItem( string name, string itemType, string description, ArrayDimension index, IEnumerable<ArrayDimension> vectors );

		/// <summary>
		/// Removes every result belonging to the task execution.
		/// </summary>
		void DeleteResults( TaskExecution taskExecution );

		/// <summary>
		/// Gets the result items whose parents share affiliation with the supplied task.
		/// The collection will be empty if no associated items are found.
		/// </summary>
		/// <param name="task">
		/// The task from which to search for the items.
		/// </param>
		/// <returns>
		/// Collection of Result Items. Can be empty but never <tt>null</tt>.
		/// </returns>
		ICollection<Result> GetResults( TaskExecution task );

		/// <summary>
		/// Gets the result items whose parents share affiliation with the supplied task and the involved entity.
		/// The collection will be empty if no associated items are found.
		/// </summary>
		/// <param name="task">
		/// The task from which to search for the items.
		/// </param>
		/// <param name="involvedEntity">
		/// The involved entity to filter the results with.
		/// </param>
		/// <returns>
		/// Collection of Result Items. Can be empty but never <tt>null</tt>.
		/// </returns>
		ICollection<Result> GetResults( TaskExecution task, InvolvedEntity involvedEntity );

		/// <summary>
		/// Filters by a set of involved entities and not a single one.
		/// </summary>
		ICollection<Result> GetResults( TaskExecution task, ICollection<InvolvedEntity> involvedEntities );

		/// <summary>
		/// Filters results by one result type.
		/// </summary>
		ICollection<Result> GetResults( TaskExecution task, string resultType );

		/// <summary>
		/// Filters results by any of several result types.
		/// </summary>
		ICollection<Result> GetResults( TaskExecution task, ICollection<string> resultTypes );

		/// <summary>
		/// Combines the entity and result type filters.
		/// </summary>
		ICollection<Result> GetResults( TaskExecution task, ICollection<InvolvedEntity> involvedEntities, ICollection<string> resultTypes );

		/// <summary>
		/// Gets the dataitem of a result item.
		/// The collection will be empty if no associated item is found.
		/// </summary>
		/// <param name="result">
		/// The result item from which to retrieve the items.
		/// </param>
		/// <returns>
		/// Collection of Data Items. Can be empty but never <tt>null</tt>.
		/// </returns>
		ICollection<DataItem> GetDataItems( Result result );

		/// <summary>
		/// Gets the dataitem of a result item, by type.
		/// The collection will be empty if no associated item is found.
		/// </summary>
		/// <param name="result">
		/// The result item from which to retrieve the items.
		/// </param>
		/// <returns>
		/// Collection of Data Items. Can be empty but never <tt>null</tt>.
		/// </returns>
		ICollection<DataItem> GetDataItems( Result result, string itemType );

		/// <summary>
		/// Gets the dataitem of a result item, optionaly by type.
		/// The collection will be empty if no associated item is found.
		/// </summary>
		/// <param name="result">
		/// The result item from which to retrieve the items.
		/// </param>
		/// <returns>
		/// Collection of Data Items. Can be empty but never <tt>null</tt>.
		/// </returns>
		ICollection<DataItem> GetDataItems( Result result, IEnumerable<string> itemTypes );

		/// <summary>
		/// Returns the value vectors of the table.
		/// </summary>
		ICollection<ArrayDimension> GetTable( TabularDataItem table );

		/// <summary>
		/// Returns only the vectors whose dictionary keys appear in the given list.
		/// </summary>
		ICollection<ArrayDimension> GetTable( TabularDataItem table, IEnumerable<string> dictionaryKeys );

		/// <summary>
		/// Also returns the shared index array through the out parameter.
		/// </summary>
		ICollection<ArrayDimension> GetTable( TabularDataItem table, out ArrayDimension indexArray );

		/// <summary>
		/// Key-filtered variant that also returns the index array.
		/// </summary>
		ICollection<ArrayDimension> GetTable( TabularDataItem table, IEnumerable<string> dictionaryKeys, out ArrayDimension indexArray );

		/// <summary>
		/// Synchronous query. BeginQuery documents each criteria argument.
		/// </summary>
		ICollection<Result> Query( TaskExecution task, ResultAccessor.QueryCriteria resultCriteria, UnstructureDataItemAccessor.QueryCriteria scalarCriteria, TabularDataItemAccessor.QueryCriteria tableCriteria, ArrayDimensionAccessor.QueryCriteria vectorCriteria );

		/// <summary>
		/// Cancels a pending query started by BeginQuery. Its asyncResult must come from that call.
		/// </summary>
		void AbandonQuery( IAsyncResult asyncResult );

		/// <summary>
		/// Initiates an asynchronous query.
		/// </summary>
		/// <param name="task">
		/// The task filter to apply the query
		/// </param>
		/// <param name="resultCriteria">
		/// The result filter criteria to be used.  Can be <c>null</c>.
		/// </param>
		/// <param name="scalarCriteria">
		/// The scalar data item query criteria.  Can be <c>null</c>.
		/// </param>
		/// <param name="tableCriteria">
		/// The tabular data item query criteria.  Can be <c>null</c>.
		/// </param>
		/// <param name="vectorCriteria">
		/// The arraydimensions/vector data item query criteria.  Can be <c>null</c>.
		/// </param>
		/// <param name="asyncCallback">
		/// The AsyncCallback delegate, which can be set to <c>null</c>.
		/// </param>
		/// <param name="asyncState">
		/// User state information or data.  Can be <c>null</c>.
		/// </param>
		/// <returns>
		/// <para>IAsyncResult that references the asynchronous query.</para>
		/// </returns>
		IAsyncResult BeginQuery( TaskExecution task, ResultAccessor.QueryCriteria resultCriteria, UnstructureDataItemAccessor.QueryCriteria scalarCriteria, TabularDataItemAccessor.QueryCriteria tableCriteria, ArrayDimensionAccessor.QueryCriteria vectorCriteria, AsyncCallback asyncCallback, object asyncState, IResultsProgressBarData progressBarData );

        /// <summary>
        /// Synchronously ends a pending asynchronous query. EndQuery is a blocking method that
        /// does not return until the pending asynchronous query completes. You typically use
        /// EndQuery to retrieve the results of asynchronous query initiated by a call
        /// to BeginQuery.
		/// </summary>
		/// <param name="asyncResult">
		///  An IAsyncResult returned by the corresponding BeginQuery method.
		/// </param>
		/// <returns>
		/// A collection of task execution entities that matches the query criteria.
		/// </returns>
		ICollection<Result> EndQuery( IAsyncResult asyncResult );

		/// <summary>
		/// Flushes all data from memory to the permanent data source (relational DB, files, etc.)
		/// </summary>
		void Flush();

		/// <summary>
		/// Flushes all data from memory to the permanent data source (relational DB, files, etc.). 
		/// After the flush operation, the actual XML document is flushed to the disk.
		/// </summary>
		void FlushAndSave();

		/// <summary>
		/// Resume Result Data actions.
		/// </summary>
		void Resume();

		/// <summary>
		/// Stop and close all relevant Result Data actions.
		/// After this action is called no further actions can be performed.
		/// </summary>
		void Stop();

		/// <summary>
		/// Stop and exit.
		/// </summary>
		void Exit( int milliSecondsToWait );

		/// <summary>
		/// Suspends the result data scavenging mechanism.
		/// </summary>
		/// <returns>
		/// A scope that resumes scavenging when disposed.
		/// </returns>
		IDisposable SuspendScavenging();

		/// <summary>
		/// Upgrade a result folder from one version to another.
		/// </summary>
		/// <param name="fromVersion">The version to upgrade from.</param>
		/// <param name="studyIds">The study ids (droids) to upgrade.</param>
		void Upgrade( Version fromVersion, IEnumerable<DurableId> studyIds );
	}
}
