using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace PipesimCSLink
{
    /// <summary>
    /// Native copies of tables (double arrays) and records handed to the engine by address. Each
    /// value gets one buffer, found by the value itself; null values are skipped. The buffers are
    /// freed on Dispose, so their addresses are valid only until then.
    /// </summary>
    internal sealed class MarshalStructureBufferMap : IDisposable
    {
        private readonly Dictionary<object, IntPtr> _buffers = new Dictionary<object, IntPtr>();

        internal MarshalStructureBufferMap(IEnumerable<object> values)
        {
            foreach (var value in values)
            {
                if (value == null || _buffers.ContainsKey(value)) continue;
                if (value is double[] table)
                {
                    var buffer = Marshal.AllocHGlobal(Math.Max(1, table.Length) * sizeof(double));
                    Marshal.Copy(table, 0, buffer, table.Length);
                    _buffers[value] = buffer;
                }
                else
                {
                    var buffer = Marshal.AllocHGlobal(Marshal.SizeOf(value));
                    Marshal.StructureToPtr(value, buffer, false);
                    _buffers[value] = buffer;
                }
            }
        }

        internal IntPtr this[object value] => _buffers[value];

        public void Dispose()
        {
            foreach (var pair in _buffers)
            {
                if (!(pair.Key is double[])) Marshal.DestroyStructure(pair.Value, pair.Key.GetType());
                Marshal.FreeHGlobal(pair.Value);
            }
            _buffers.Clear();
        }
    }
}
