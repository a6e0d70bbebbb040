/*
 * Pairs public x and y fields with a 16-byte native point, built either from given coordinates or
 * with the native default constructor. PVTToolboxPoint exposes the native pointer, and
 * Dispose(true) hands over to ReleaseNative.
 */
using Velroren.PVTToolbox.Common;
using System;

namespace Velroren.Production.PVTToolboxWrapper
{
    public partial class Point : IDisposable
    {
        /// <summary>
        /// Plain managed copies of the coordinates; nothing here writes them back to the native
        /// point after construction.
        /// </summary>
        public double x = 0.0;
        public double y = 0.0;
        private unsafe Velroren.PVTToolbox.Common.Point* m_pvtToolboxPoint;

        public unsafe Point(double x, double y)
        {
            Velroren.PVTToolbox.Common.Point* memory = (Velroren.PVTToolbox.Common.Point*)Module1.@new(16ul);
            bool constructed = false;
            try
            {
                this.m_pvtToolboxPoint = memory != null ? Module1.ConstructPoint(memory, x, y) : null;
                constructed = true;
            }
            finally
            {
                // On failure the 16-byte block is freed with the unsized delete.
                if (!constructed)
                    Module1.delete((void*)memory);
            }
            // Copied after native construction. If that construction throws, the exception leaves
            // the constructor before these lines run.
            this.x = x;
            this.y = y;
            GC.KeepAlive((object)this);
        }

        public unsafe Point()
        {
            Velroren.PVTToolbox.Common.Point* memory = (Velroren.PVTToolbox.Common.Point*)Module1.@new(16ul);
            bool constructed = false;
            try
            {
                // The parameterless path leaves x and y at 0.0, whatever the native default point
                // holds.
                this.m_pvtToolboxPoint = memory != null ? Module1.ConstructPoint(memory) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module1.delete((void*)memory);
            }
            GC.KeepAlive((object)this);
        }

        public unsafe Velroren.PVTToolbox.Common.Point* PVTToolboxPoint
        {
            get
            {
                return this.m_pvtToolboxPoint;
            }
        }

        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                this.ReleaseNative();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize((object)this);
        }
    }
}
