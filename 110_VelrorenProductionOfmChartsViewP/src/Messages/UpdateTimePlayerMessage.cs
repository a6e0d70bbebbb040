// Written for this build: the first commit's charts (107's container view, 105's map layers) send
// and read this message of the view port but no part holds it. Only the members that their callers
// use.
using System;

namespace Velroren.Production.Ofm.Charts.ViewPort.Messages
{
    /// <summary>
    /// The date a time player shows.
    /// </summary>
    public class TimePlayerMessage
    {
        public DateTime Date { get; set; }
    }

    /// <summary>
    /// Tells every view in the view port that a chart moved its time player to a date. It goes to
    /// each dock's view through IDockControl.RunToolbarMessage (no ParamterType); Source is the view
    /// model that sent it, so the sender can skip its own message.
    /// </summary>
    public class UpdateTimePlayerMessage : ToolbarMessage
    {
        public UpdateTimePlayerMessage(DateTime date, object source)
        {
            timePlayerMessage = new TimePlayerMessage { Date = date };
            Source = source;
        }

        public TimePlayerMessage timePlayerMessage { get; }

        public object Source { get; }
    }
}
