/*
 * Wraps a native plot line of the kind that CommonPlottingObject.AddLine accepts. The constructor
 * builds a fresh 72-byte native block from a given native line, AddPoint passes x, y pairs to it,
 * and Dispose destroys and frees the block.
 */
using Velroren.PVTToolbox.Common;
using System;

namespace Velroren.Production.PVTToolboxWrapper
{
    public class Line : IDisposable
    {
        /// <summary>
        /// Nested here and cast by value to the native Line.Phase by CommonPlottingObject, so the
        /// member order must match the native enum: Vapour is 0 and Asphaltene is 9.
        /// </summary>
        public enum Phase
        {
            Vapour,
            Liquid,
            Critical,
            Aqueous,
            Hydrate_typeI,
            Hydrate_typeII,
            Ice,
            FixedVapourFraction,
            Wax,
            Asphaltene,
    }

        /// <summary>
        /// Also cast by value to the native type: XversusY is 0 and PhaseAppearance is 1.
        /// </summary>
        public enum Type
        {
            XversusY,
            PhaseAppearance,
    }

        private unsafe Velroren.PVTToolbox.Common.Line* m_pvtToolboxLine;

        public unsafe Line(Velroren.PVTToolbox.Common.Line* ptrPVTToolboxLine)
        {
            Velroren.PVTToolbox.Common.Line* memory = (Velroren.PVTToolbox.Common.Line*)Module1.@new(72ul);
            bool constructed = false;
            try
            {
                // A null result from @new leaves the field null. A throwing constructor leaves
                // constructed false, so the finally deletes the 72 bytes.
                this.m_pvtToolboxLine = memory != null ? Module1.ConstructLine(memory, ptrPVTToolboxLine) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module1.delete((void*)memory, 72ul);
            }
            GC.KeepAlive((object)this);
        }

        private unsafe void ReleaseNative()
        {
            Velroren.PVTToolbox.Common.Line* pvtToolboxLine = this.m_pvtToolboxLine;
            if (pvtToolboxLine != null)
            {
                Module1.DestroyLine(pvtToolboxLine);
                Module1.delete((void*)pvtToolboxLine, 72ul);
                this.m_pvtToolboxLine = null;
            }
            GC.KeepAlive((object)this);
        }

        public unsafe Velroren.PVTToolbox.Common.Line* PVTToolboxLine
        {
            get
            {
                return this.m_pvtToolboxLine;
            }
        }

        public unsafe void AddPoint(double x, double y)
        {
            // x and y are forwarded unchanged; the wrapper holds no point list of its own.
            Module1.AddPoint(this.m_pvtToolboxLine, x, y);
            GC.KeepAlive((object)this);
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
