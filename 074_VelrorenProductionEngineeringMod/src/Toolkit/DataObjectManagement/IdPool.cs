using System;
using System.Data;
using System.Data.Common;
using System.Runtime.InteropServices;

using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryFormation;


namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
	/// <summary>
	///  ID Counter class used to manage allocation of object id numbers.
	/// </summary>
	internal class IdPool
	{
		/// <summary>
		/// Smallest number of Ids requested from SDS at a time.
		/// </summary>
		private const int MinBlockSize = 10;

		/// <summary>
		/// Largest number of Ids requested from SDS at a time.
		/// </summary>
		private const int MaxBlockSize = 100;

		/**
			Get QueryPerformanceCounter from kernel32 to do fine grained 
			performance measurements.
		*/
		[DllImport("kernel32.dll")]
		private static extern bool QueryPerformanceCounter(out long counter);

		/// <summary>
		/// Number of ids available on the free list.
		/// </summary>

		private int m_NextId;
		/// <summary>
		/// Ids still handed out from the current block; m_NextId is the next one to hand out. When
		/// this reaches zero the next GetNextId fetches a fresh block.
		/// </summary>
		private int m_AvailableCount;

		// Need to lock around SDS ID allocations.
		private readonly object lockObject = new object();

		/// <summary>
		/// Gets/sets the number of ids to allocate from SDS at a time.
		/// </summary>

		int m_IdBlockSize = MinBlockSize;

		/// <summary>
		/// Adjusted by every block allocation and always kept between MinBlockSize and MaxBlockSize
		/// after the first allocation, so a value set here only seeds the next computation.
		/// </summary>
		public int IdBlockSize
		{
			get { return m_IdBlockSize; }
			set { m_IdBlockSize = value; }
		}

		/// <summary>
		/// Factor used for computing the block size.
		/// </summary>
		float m_BlockSizeFactor = 200.0f;

		/// <summary>
		/// PuffinConnection used to generate next id requests from SDS.
		/// </summary>
		private AbstractDataSourceConnection m_PuffinConnection = null;

		/// <summary>
		/// IQueryFactory used to create query objects.
		/// </summary>
		private IStructuredQueryFactory m_QueryFactory = null;
		protected IStructuredQueryFactory QueryFactory
		{
			get
			{
				if (null == m_QueryFactory)
				{
					m_QueryFactory = new StructuredQueryFactory();
				}
				return m_QueryFactory;
			}
		}

		/// <summary>
		/// The ODS this object works with. Needed for locating the object prototypes.
		/// </summary>
		OdtDataSource m_DataSource;


		/// <summary>
		/// The name of the counter table to use.
		/// </summary>		
		private string m_CounterName = "SDS_Counter";


		/// <summary>
		/// Amount added to m_NextId after each id is handed out; the block read from the counter is
		/// assumed to be sequential in this step.
		/// </summary>
		int m_IdStep = 1;
		/// <summary>
		/// Seed written into an empty or rebuilt counter table when no usable Next_Id and Count can
		/// be read from it.
		/// </summary>
		const int InitialCounterValue = 10001;

		long m_LastAllocStart;
		long m_LastAllocEnd;

		public IdPool(AbstractDataSourceConnection connection, OdtDataSource dataSource)
		{
			if (connection == null)
				throw new ArgumentNullException("connection");

			if (dataSource == null)
				throw new ArgumentNullException("dataSource");

			// If schema is not empty prepend the schema to the counter name.		    
			if (!string.IsNullOrEmpty(connection.Schema))
			{
				m_CounterName = string.Format("{0}.{1}", connection.Schema, m_CounterName);
			}
			m_PuffinConnection = connection;
			m_DataSource = dataSource;
		}

		/// <summary>
		/// The given counter name replaces the default, and the schema prefix is applied again
		/// because the chained constructor prefixed only the default name.
		/// </summary>
		public IdPool(AbstractDataSourceConnection connection, OdtDataSource dataSource, String counterName, int idStep) : this(connection, dataSource)
		{
			m_CounterName = counterName;
			m_IdStep = idStep;

			// If schema is not empty prepend the schema to the counter name.
			if (!string.IsNullOrEmpty(m_PuffinConnection.Schema))
			{
				m_CounterName = string.Format("{0}.{1}", m_PuffinConnection.Schema, m_CounterName);
			}
		}

		/// <summary>
		/// Thread safe: the lock keeps the count check, the block fetch and the step together, so
		/// two callers never receive the same id.
		/// </summary>
		public virtual int GetNextId()
		{
			lock (lockObject)
			{
				if (m_AvailableCount <= 0)
					AllocateBlock();
				m_AvailableCount--;

				int result = m_NextId;
				StepId();
				return result;
			}
		}

		protected virtual void StepId()
		{
			// Only support sequential !!!
			m_NextId = m_NextId + m_IdStep;
		}

		/// <summary>
		/// Sizes the next block from how busy the caller was. Example: previous block took 5 ticks
		/// to use and the wait since it ended was 1000 ticks, with size 10 and factor 200, giving
		/// 10*200*5/1000 = 10.
		/// </summary>
		protected virtual void AllocateBlock()
		{
			//
			// Compute k = x / y where y = filled interval and x = request block size.
			//
			long processingDuration = m_LastAllocEnd - m_LastAllocStart;
			long internval;
			QueryPerformanceCounter(out internval);

			// How long this did the thread wait since the previous allocation ended.
			long waitDuration = internval - m_LastAllocEnd;
			// Recorded before the database round trip, so the next processing duration includes
			// the fetch time.
			m_LastAllocStart = internval;

			int blockSize;
			// Two allocations in the same counter tick mean ids are being consumed as fast as they
			// can be fetched, so the largest block is taken.
			if (waitDuration == 0)
			{
				// The program is likely to starve for ids.
				blockSize = MaxBlockSize;
			}
			else
			{
				// Computed in float and truncated; the result is then clamped to 10..100 so a very
				// long or very short wait cannot produce an empty or huge block.
				blockSize = (int)(m_IdBlockSize * m_BlockSizeFactor * processingDuration / waitDuration);
				blockSize = Math.Max(MinBlockSize, blockSize);
				blockSize = Math.Min(MaxBlockSize, blockSize);
			}
			m_IdBlockSize = blockSize;

			// Overwrites m_NextId and m_AvailableCount together; with the fallback path a missing
			// counter row yields count 0, so the next call fetches again.
			AllocBlock(m_CounterName, m_IdBlockSize, out m_NextId, out m_AvailableCount);

			//
			// Update performance counters.
			//
			QueryPerformanceCounter(out m_LastAllocEnd);

			if(OdtDataAccessor.EnablePerformanceCounter)
			{
				// Total time thread has been processing, time requesting/waiting for an id block.
				OdtDataAccessor.GetPerformanceCounter(OdtDataAccessor.PerformanceCounterInstance.IDBlockLifetime).RawValue = processingDuration;

				// Totals the time when at least one thread is requesting/waiting for an id block.
				OdtDataAccessor.GetPerformanceCounter(OdtDataAccessor.PerformanceCounterInstance.IDBlockLifetimeBase).RawValue = waitDuration;
			}

		}

		/// <summary>
		/// Retrieves the query been used to retrieve id count information from the database.
		/// </summary>		
		/// <param name="counterName">The name of the counter table.</param>
		/// <returns>An IQueryWrapper object with the query generated.</returns>
		private QueryWrapper GetCounterSelectQuery(String counterName)
		{
			return QueryBuilder.FormQuery("SELECT Next_Id,Count FROM " + counterName, m_PuffinConnection);
		}

		/// <summary>
		/// Retrieves the query been used to populate the id count information to the database.
		/// </summary>		
		/// <param name="counterName">The name of the counter table.</param>
		/// <param name="idBlockSize">Number of ids to allocate in this block.</param>
		/// <returns>An IQueryWrapper object with the query generated.</returns>
		/// To be called only if the database service does not support the SDS counter update.
		private QueryWrapper GetCounterInsertQuery(String counterName, int idBlockSize)
		{			
			// Read the current id count information
			int recordsInDb = 0;
			int nextId = -1;
			// Reads the table state so a missing or duplicated row can be rebuilt with one row
			// that continues after the highest reserved id.
			using (QueryWrapper queryWrapper = QueryBuilder.FormQuery("SELECT COUNT(*), MAX(Next_Id), MAX(Count) FROM " + counterName, m_PuffinConnection))
			{
				using (m_PuffinConnection.GetConnection(this, queryWrapper.Command))
				{
					using (IDataReader reader = queryWrapper.Command.ExecuteReader())
					{
						if (reader.Read())
						{
							recordsInDb = reader.GetInt32(0);
							if (!reader.IsDBNull(1) && !reader.IsDBNull(2))
							{
								// Next_Id plus Count is the first id after the last reserved
								// block, so rebuilding does not reissue ids.
								nextId = reader.GetInt32(1) + reader.GetInt32(2);
							}
						}
					}
				}
			}

			// Runs when the table has zero rows or more than one; the update below only behaves as
			// a counter with exactly one row.
			if (1 != recordsInDb)
			{
				// More than 1 record : force refresh of the counter table with a single record 
				//
				string sQuery1 = "DELETE FROM " + counterName;
				using (QueryWrapper queryWrapper = QueryBuilder.FormQuery(sQuery1, m_PuffinConnection))
				{
					using (m_PuffinConnection.ConnectionPool.GetConnection(this, queryWrapper.Command))
					{
						queryWrapper.Command.ExecuteNonQuery();
					}
				}

				// Insert the ID counter information table if any
				//
				string sQuery2 = string.Format("INSERT INTO {0} (Next_Id, Count) values ({1}, {2})", counterName, (nextId > 0) ? nextId : InitialCounterValue, 0);
				using (QueryWrapper queryWrapper = QueryBuilder.FormQuery(sQuery2, m_PuffinConnection))
				{
					using (m_PuffinConnection.ConnectionPool.GetConnection(this, queryWrapper.Command))
					{
						queryWrapper.Command.ExecuteNonQuery();
					}
				}
			}

			// Do not forget to parameter if you update the code
			using (ConnectionWrapper connectionWrapper = m_PuffinConnection.GetConnection())
			{
				// Retreives the connection from the pool for allowing to get the sql parameter at execution (not prepare) time
				var paramName = ParameterBuilder.GetParameterName(String.Format("p{0}", 0), connectionWrapper.Connection);

				// Specific id counter logic: 
				// If no row for this counter then insert the Next_Id counter row with 10001
				// Update the database id counter
				//
				string sQuery = String.Format("UPDATE {0} SET Next_Id = Next_Id + Count, Count = {1}", counterName, paramName);
				// Advances Next_Id past the previously reserved block and reserves idBlockSize
				// ids; the select that follows reads the new start and size.
				return QueryBuilder.FormQuery(sQuery, m_PuffinConnection, new IValueOperand[] { QueryFactory.CreateValueOperand(QueryFactory.CreateDataValue(idBlockSize)) });
			}
		}

		/// <summary>
		/// Allocates a block of ids from the counter table.
		/// </summary>		
		void AllocBlock(String counterTableName, int idBlockSize, out int nextId, out int count)
		{
			IDatabaseService dbSvc = ServiceDirectory.GetService<IDatabaseService>();            

			if(dbSvc.SupportsSdsCounterUpdate)
			{
				using(ConnectionWrapper conn = m_PuffinConnection.GetConnection())
				{
					// The current m_NextId is passed to the service as well as the requested block
					// size.
					Tuple<int, int> pair = dbSvc.GetNextIdAndCount(conn.Connection, idBlockSize, m_NextId);
					nextId = pair.Item1;
					count = pair.Item2;
				}
				return;
			}
			else
			{
				using (QueryWrapper counterInsertQueryWrapper = GetCounterInsertQuery(counterTableName, idBlockSize) )
				{
					using (QueryWrapper counterSelectQueryWrapper = GetCounterSelectQuery(counterTableName))
					{
						// The update and the select run in one transaction so the values read are
						// the ones this update wrote.
						m_PuffinConnection.StartTransaction(this, TransactionOptions.Default);
						try
						{					
							IDbCommand counterInsertCommand = counterInsertQueryWrapper.Command;
							using (m_PuffinConnection.GetConnection(this, counterInsertCommand))
							{
								counterInsertCommand.ExecuteNonQuery();
							}
						
							// The sds counter t+able should have a single record
							IDbCommand counterSelectCommand = counterSelectQueryWrapper.Command;
							using (m_PuffinConnection.GetConnection(this, counterSelectCommand))
							{
								using (IDataReader reader = counterSelectCommand.ExecuteReader())
								{
									if (reader.Read())
									{
										nextId = Convert.ToInt32(reader["Next_Id"]);
										count = Convert.ToInt32(reader["Count"]);
									}
									else
									{
										nextId = count = 0;
									}
								}
							}
						}
						finally
						{
							// Committed in finally, so the transaction is closed even when the
							// update or the read throws.
							m_PuffinConnection.Commit(this);						
						}
					}
				}
			}
		}
		/// <summary>
		/// Discards the remaining ids in the current block; the next GetNextId reads a fresh block
		/// from the counter table.
		/// </summary>
		public void Refresh()
		{
			lock (lockObject)
			{
				// Force reallocation of new id
				m_AvailableCount = 0;
			}
		}

	}
}
