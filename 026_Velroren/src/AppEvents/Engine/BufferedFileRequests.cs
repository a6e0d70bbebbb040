using System.Collections.Generic;
using System.IO;
using System.Threading;
using Newtonsoft.Json;

namespace Velroren.AppEvents.Engine
{
    /// <summary>
    /// Queues records and appends them to <see cref="LogFileName"/>, one JSON object a line, from a
    /// background thread. After a failed write <see cref="Ok"/> turns false and nothing more is
    /// written.
    /// </summary>
    internal class BufferedFileRequests
    {
        private readonly object sync = new object();
        private readonly List<EventData> pending = new List<EventData>();
        private int capacity;
        private int batchSize;
        private int intervalMs;
        private int unwritten;
        private bool running;
        private Thread writer;

        public string LogFileName { get; set; }

        public bool Ok { get; private set; } = true;

        /// <summary>
        /// Add waits while <paramref name="capacity"/> records are queued; the writer wakes when
        /// <paramref name="batchSize"/> are queued, or after <paramref name="intervalMs"/>.
        /// </summary>
        public void Initialize(int capacity, int batchSize, int intervalMs)
        {
            this.capacity = capacity;
            this.batchSize = batchSize;
            this.intervalMs = intervalMs;
        }

        public void Start()
        {
            running = true;
            writer = new Thread(Run) { IsBackground = true, Name = "BufferedFileRequests" };
            writer.Start();
        }

        /// <summary>
        /// Queues a record; records added before Start or after Stop are dropped.
        /// </summary>
        public void Add(EventData data)
        {
            lock (sync)
            {
                while (running && Ok && pending.Count >= capacity) Monitor.Wait(sync);
                if (!running || !Ok) return;
                pending.Add(data);
                unwritten++;
                if (pending.Count >= batchSize) Monitor.PulseAll(sync);
            }
        }

        /// <summary>
        /// Writes what is queued and waits at most <paramref name="ms"/> milliseconds for it.
        /// </summary>
        public void Flush(int ms)
        {
            var deadline = DateTime.UtcNow.AddMilliseconds(ms);
            lock (sync)
            {
                Monitor.PulseAll(sync);
                while (unwritten > 0 && Ok && writer != null && writer.IsAlive)
                {
                    var left = deadline - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero) return;
                    Monitor.Wait(sync, left);
                }
            }
        }

        /// <summary>
        /// Writes what is queued and ends the writer.
        /// </summary>
        public void Stop()
        {
            lock (sync)
            {
                running = false;
                Monitor.PulseAll(sync);
            }
            writer?.Join();
        }

        private void Run()
        {
            while (true)
            {
                List<EventData> batch;
                lock (sync)
                {
                    if (running && pending.Count < batchSize) Monitor.Wait(sync, intervalMs);
                    batch = new List<EventData>(pending);
                    pending.Clear();
                    Monitor.PulseAll(sync);
                    if (batch.Count == 0 && !running) return;
                }

                try
                {
                    if (batch.Count > 0)
                        File.AppendAllLines(LogFileName, batch.ConvertAll(d => JsonConvert.SerializeObject(d)));
                }
                catch (Exception)
                {
                    lock (sync)
                    {
                        Ok = false;
                        Monitor.PulseAll(sync);
                    }
                    return;
                }

                lock (sync)
                {
                    unwritten -= batch.Count;
                    Monitor.PulseAll(sync);
                }
            }
        }
    }
}
