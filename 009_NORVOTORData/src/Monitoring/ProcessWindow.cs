using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using NORVOTOR.Data.PSEntities;
using NORVOTOR.Utilities;

namespace NORVOTOR.Data.Monitoring
{
	/// <summary>
	/// The <see cref="ProcessWindow"/> class models the time span during which the unit was running.
	/// </summary>
	/// <remarks>
	/// <para>The most common use of this class is to extract the process window from a case by calling
	/// the <see cref="CreateFor(PSDbConnection, System.Collections.Generic.IEnumerable{long})"/> method.
	/// If the case specifies one or more of the process window attributes,
	/// the fields of the returned <see cref="ProcessWindow"/> object
	/// will be set to the values of these attributes. If not, the process window object will be empty.</para>
	/// <para>Alternatively, a process window object may be created directly and populated in code.
	/// This is most useful when calculating averages over time.
	/// (Use the default constructor for this purpose, we shall not describe the remaining APIs
	/// since their function is self-evident.)</para>
	/// </remarks>
	public class ProcessWindow
	{
		#region Properties

		/// <summary>
		/// The timestamp at the end of the measurement period.
		/// </summary>
		public DateTime ProcessEndTime { get; protected set; }

		/// <summary>
		/// The duration, usually in hours, of the measurement period.
		/// </summary>
		public int PeriodLength { get; protected set; }

		/// <summary>
		/// The timestamp at the start of the measurement period.
		/// </summary>
		public DateTime ProcessStartTime { get; protected set; }

		/// <summary>
		/// The lab time to assign to the current case.
		/// </summary>
		public DateTime LabTime { get; protected set; }

		/// <summary>
		/// The start-of-run time to use in cycle tracking.
		/// </summary>
		public DateTime? StartOfRunTime { get; protected set; }

		#endregion Properties

		#region Constructors

		/// <summary>
		/// Protected so that only the default constructor and the copy constructor are exposed to
		/// callers.
		/// </summary>
		protected ProcessWindow(DateTime processEndTime, int periodLength, DateTime processStartTime, DateTime labTime, DateTime? startOfRunTime)
		{
			this.ProcessEndTime = processEndTime;
			this.PeriodLength = periodLength;
			this.ProcessStartTime = processStartTime;
			this.LabTime = labTime;
			this.StartOfRunTime = startOfRunTime;
		}

		/// <summary>
		/// DateTime.MinValue marks a time as "not set". The default period length comes from the
		/// UMTPeriodLength setting, or 8 when it is missing.
		/// </summary>
		protected ProcessWindow()
			: this(DateTime.MinValue, IAppInfo.GetAppSetting<int>("UMTPeriodLength", 8), DateTime.MinValue, DateTime.MinValue, null)
		{}

		/// <summary>
		/// Creates a copy of the given window object.
		/// </summary>
		/// <param name="window"></param>
		public ProcessWindow(ProcessWindow window)
			: this(window.ProcessEndTime, window.PeriodLength, window.ProcessStartTime, window.LabTime, window.StartOfRunTime)
		{}

		/// <summary>
		/// Create process window for the given <see cref="PetroSIM_Collections"/> instance.
		/// </summary>
		/// <param name="coll"></param>
		public ProcessWindow(PetroSIM_Collections coll)
			: this(coll.GetPSEntities().Database, coll.CollectionID)
		{}

		/// <summary>
		/// Create process window for the given <see cref="PetroSIM_Collections"/> instance.
		/// </summary>
		public ProcessWindow(PSDbConnection dbCxn, long collectionID)
			: this()
		{
			// Opens its own context so that the caller's context is neither used nor disposed
			// here.
			using (PSEntities.PSEntities ctx = dbCxn.NewContext())
			{
				string[] procWindowAttrs = { "StartOfRunTimeStamp", "StartTimeStamp", "EndTimeStamp", "LabTimeStamp" };
				IQueryable<PetroSIM_CollectionData> collData = from c in ctx.PetroSIM_CollectionData
																where c.CollectionID == collectionID
																	&& procWindowAttrs.Contains(c.Attribute)
																select c;

				foreach (var procData in collData.Select(c => new { c.Attribute, c.AttributeTextValue }).ToArray())
				{
					DateTime dt;

					// Values that fail to parse are skipped, so the field keeps its default. Times
					// without a zone are read as UTC.
					if (DateTime.TryParse(procData.AttributeTextValue, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out dt))
					{
						if (procData.Attribute == "EndTimeStamp")
							this.ProcessEndTime = dt;
						else if (procData.Attribute == "LabTimeStamp")
							this.LabTime = dt;
						else if (procData.Attribute == "StartTimeStamp")
							this.ProcessStartTime = dt;
						else if (procData.Attribute == "StartOfRunTimeStamp")
							this.StartOfRunTime = dt;
					}
				}
				// The period is recomputed only when both ends are known, in whole hours rounded
				// down. For example, 06:00 to 14:30 gives 8.
				if (this.ProcessEndTime != DateTime.MinValue && this.ProcessStartTime != DateTime.MinValue)
				{
					TimeSpan time = this.ProcessEndTime - this.ProcessStartTime;
					this.PeriodLength = Convert.ToInt32(Math.Floor(time.TotalHours));
				}
				// Lab time falls back to the end time, and becomes MinValue when that is missing
				// too.
				if (this.LabTime == DateTime.MinValue)
					this.LabTime = this.ProcessEndTime;
			}
		}
		#endregion Constructors

		#region Methods

		/// <summary>
		/// A window counts as empty when it has no end time, even if a start time is set.
		/// </summary>
		public bool IsEmpty
		{
			get { return DateTime.MinValue == this.ProcessEndTime; }
		}

		public bool IsInWindow(DateTime timeStamp)
		{
			// An empty window accepts every timestamp. Both bounds are inclusive.
			return this.IsEmpty || ((this.ProcessStartTime <= timeStamp) && (timeStamp <= this.ProcessEndTime));
		}

		#endregion Methods

		#region New Creator Functions

		/// <summary>
		/// Returns null when the collection has none of the window attributes.
		/// </summary>
		public static ProcessWindow CreateFor(PSDbConnection dbCxn, long collectionID)
		{
			return CreateFor(dbCxn, Enumerable.Repeat(collectionID, 1)).FirstOrDefault();
		}

		/// <summary>
		/// Create an array of process windows for the given collection ids
		/// </summary>
		/// <returns></returns>
		public static ProcessWindow[] CreateFor(PSDbConnection dbCxn, IEnumerable<long> collectionIDs)
		{
			// The array has one slot per ID, in input order. IDs that have no data leave their
			// slot null, so each index lines up with its input ID.
			// collectionIDs is enumerated more than once here.
			ProcessWindow[] newWins = new ProcessWindow[collectionIDs.Count()];

			using (PSEntities.PSEntities ctx = dbCxn.NewContext())
			{
				string[] procWindowAttrs = { "StartOfRunTimeStamp", "StartTimeStamp", "EndTimeStamp", "LabTimeStamp" };
				var collData = from c in ctx.PetroSIM_CollectionData
							   where collectionIDs.Contains(c.CollectionID)
								   && procWindowAttrs.Contains(c.Attribute)
							   orderby c.CollectionID
							   select c;

				// Fetches all rows in one query, grouped per collection, to avoid a round trip for
				// each ID.
				var grouped = (from c in collData
							   select new { c.CollectionID, c.Attribute, c.AttributeTextValue })
							  .GroupBy(c => c.CollectionID)
							  .ToDictionary(g => g.Key, g => g.ToArray());

				int index = 0;
				foreach (long id in collectionIDs)
				{
					if (grouped.ContainsKey(id))
					{
						ProcessWindow procWin = new ProcessWindow();
						foreach (var procData in grouped[id])
						{
							DateTime dt;

							if (DateTime.TryParse(procData.AttributeTextValue, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out dt))
							{
								if (procData.Attribute == "EndTimeStamp")
									procWin.ProcessEndTime = dt;
								else if (procData.Attribute == "LabTimeStamp")
									procWin.LabTime = dt;
								else if (procData.Attribute == "StartTimeStamp")
									procWin.ProcessStartTime = dt;
								else if (procData.Attribute == "StartOfRunTimeStamp")
									procWin.StartOfRunTime = dt;
							}
						}
						if (procWin.ProcessEndTime != DateTime.MinValue && procWin.ProcessStartTime != DateTime.MinValue)
						{
							TimeSpan time = procWin.ProcessEndTime - procWin.ProcessStartTime;
							procWin.PeriodLength = Convert.ToInt32(Math.Floor(time.TotalHours));
						}
						if (procWin.LabTime == DateTime.MinValue)
							procWin.LabTime = procWin.ProcessEndTime;
						newWins[index] = procWin;
					}
					// index advances for every ID, so slots without data stay null.
					index++;
				}
			}

			return newWins;
		}
		#endregion New Creator Functions
	}
}
