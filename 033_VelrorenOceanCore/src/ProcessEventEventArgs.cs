using System;
using System.Collections;
using System.Collections.Generic;

namespace Velroren.Ocean.Core
{
    /// <summary>
    /// EventArgs used for the ProcessEvent methods.
    /// </summary>
    public sealed class ProcessEventEventArgs : EventArgs
    {
        /// <summary>
        /// Stored as given; the sequence is not copied, so enumerating it later reflects the source
        /// at that time.
        /// </summary>
        readonly IEnumerable events;

        /// <summary>
        /// Construct the instance.
        /// </summary>
        /// <param name="events">Events being processed.</param>
        public ProcessEventEventArgs(IEnumerable events)
        {
            this.events = events;
        }

        /// <summary>
        /// Events proccessed.
        /// </summary>
        public IEnumerable Events { get { return events; } }
    }
}
