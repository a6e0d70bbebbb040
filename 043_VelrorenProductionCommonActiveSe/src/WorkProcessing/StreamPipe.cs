/*
 * Connects a writable stream to a readable one: the inlet queues the written data, and the outlet
 * dequeues it from that same inlet. The inlet's buffered data is bounded by the capacity passed to
 * the constructor.
 */
using System;
using System.IO;
using JetBrains.Annotations;
using Velroren.Production.Common.ActiveServices.Internals;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Common.ActiveServices.WorkProcessing
{
    public sealed class StreamPipe : IDisposable
    {
        private readonly DequeuingStream dequeueingOutlet;
        private readonly EnqueuingStream enqueuingInlet;

        public StreamPipe(long maximumCapacity)
        {
            // Zero or negative capacity is rejected.
            Preconditions.ArgumentIsGreaterThan(maximumCapacity, 0L, "maximumCapacity");

            enqueuingInlet = new EnqueuingStream(maximumCapacity);
            // The outlet wraps the inlet directly, so the two share one queue.
            dequeueingOutlet = new DequeuingStream(enqueuingInlet);
        }

        public Stream InletStream
        {
            get { return enqueuingInlet; }
        }

        public Stream OutletStream
        {
            get { return dequeueingOutlet; }
        }

        /// <summary>
        /// Each end is disposed only if it is still open, inlet first, so ends the user already
        /// closed are not disposed again.
        /// </summary>
        public void Dispose()
        {
            if (!enqueuingInlet.IsClosed)
            {
                enqueuingInlet.Dispose();
            }

            if (!dequeueingOutlet.IsClosed)
            {
                dequeueingOutlet.Dispose();
            }
        }
    }
}
