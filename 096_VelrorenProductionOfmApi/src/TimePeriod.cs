/*
 * Holds a begin and end time as a serializable pair, and the constructor stores both as given
 * without checking their order.
 */
using System;
using System.Runtime.Serialization;

namespace Velroren.Production.Ofm.Api
{
	/// <seealso cref="ITimePeriod"/>
	[DataContract]
	public class TimePeriod : ITimePeriod
	{
		internal TimePeriod(DateTime startTime, DateTime endTime)
		{
			Begin = startTime;
			End = endTime;
		}

		[DataMember(Order = 0)]
		public DateTime Begin { get; set; }

		[DataMember(Order = 1)]
		public DateTime End { get; set; }
	}
}
