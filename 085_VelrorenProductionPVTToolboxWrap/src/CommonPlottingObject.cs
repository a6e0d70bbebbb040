/*
 * Wraps a native plotting object made of lines over a chosen pair of axes. A wrapper is built
 * either from another native plotting object or from an x and a y AxisType, each time into a fresh
 * 72-byte native block that ReleaseNative destroys and frees. Lines are created as Line wrappers
 * and handed in through AddLine, after which NumberOfLines and HasLine query the native
 * collection. Every call forwards this wrapper's pointer to a Module1 function and then keeps the
 * wrapper alive until that call has returned.
 */
using Velroren.PVTToolbox.Common;
using System;

namespace Velroren.Production.PVTToolboxWrapper
{
    public class CommonPlottingObject : IDisposable
    {
        /// <summary>
        /// The constructor and the axis getters cast these values to the native AxisType by number,
        /// so the members must stay in the native order, from Axis_T at 0 to Axis_Density at 3.
        /// </summary>
        public enum AxisType
        {
            Axis_T,
            Axis_P,
            Axis_Viscosity,
            Axis_Density,
        }

        private unsafe Velroren.PVTToolbox.Common.CommonPlottingObject* m_pvtToolboxCommonPlottingObject;

        /// <summary>
        /// The given pointer is only read by the native constructor. This wrapper owns a separate
        /// 72-byte block and never frees the caller's object.
        /// </summary>
        public unsafe CommonPlottingObject(Velroren.PVTToolbox.Common.CommonPlottingObject* ptrPVTToolboxCommonPlottingObject)
        {
            Velroren.PVTToolbox.Common.CommonPlottingObject* memory = (Velroren.PVTToolbox.Common.CommonPlottingObject*)Module1.@new(72ul);
            bool constructed = false;
            try
            {
                this.m_pvtToolboxCommonPlottingObject = memory != null ? Module1.ConstructCommonPlottingObject(memory, ptrPVTToolboxCommonPlottingObject) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module1.delete((void*)memory, 72ul);
            }
            GC.KeepAlive((object)this);
        }

        public unsafe CommonPlottingObject(CommonPlottingObject.AxisType xAxisType, CommonPlottingObject.AxisType yAxisType)
        {
            Velroren.PVTToolbox.Common.CommonPlottingObject* memory = (Velroren.PVTToolbox.Common.CommonPlottingObject*)Module1.@new(72ul);
            bool constructed = false;
            try
            {
                // Each axis value crosses as its underlying int; for example, Axis_P (1) arrives
                // as native member 1.
                this.m_pvtToolboxCommonPlottingObject = memory != null ? Module1.ConstructCommonPlottingObject(memory, (Velroren.PVTToolbox.Common.CommonPlottingObject.AxisType)xAxisType, (Velroren.PVTToolbox.Common.CommonPlottingObject.AxisType)yAxisType) : null;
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
            Velroren.PVTToolbox.Common.CommonPlottingObject* plottingObject = this.m_pvtToolboxCommonPlottingObject;
            if (plottingObject != null)
            {
                Module1.DestroyCommonPlottingObject(plottingObject);
                Module1.delete((void*)plottingObject, 72ul);
                this.m_pvtToolboxCommonPlottingObject = null;
            }
            GC.KeepAlive((object)this);
        }

        /// <summary>
        /// Read-only: the axes are fixed by the constructor and no setter exists here.
        /// </summary>
        public unsafe CommonPlottingObject.AxisType XAxisType
        {
            get
            {
                Velroren.PVTToolbox.Common.CommonPlottingObject.AxisType xAxisType = Module1.GetXAxisType(this.m_pvtToolboxCommonPlottingObject);
                GC.KeepAlive((object)this);
                return (CommonPlottingObject.AxisType)xAxisType;
            }
        }

        public unsafe CommonPlottingObject.AxisType YAxisType
        {
            get
            {
                Velroren.PVTToolbox.Common.CommonPlottingObject.AxisType yAxisType = Module1.GetYAxisType(this.m_pvtToolboxCommonPlottingObject);
                GC.KeepAlive((object)this);
                return (CommonPlottingObject.AxisType)yAxisType;
            }
        }

        public unsafe Velroren.PVTToolbox.Common.CommonPlottingObject* PVTToolboxCommonPlottingObject
        {
            get
            {
                return this.m_pvtToolboxCommonPlottingObject;
            }
        }

        /// <summary>
        /// Counts only the lines matching both type and phase. The parameterless overload below
        /// asks the native side for the overall count instead.
        /// </summary>
        public unsafe int NumberOfLines(Line.Type type, Line.Phase phase)
        {
            int num = Module1.NumberOfLines(this.m_pvtToolboxCommonPlottingObject, (Velroren.PVTToolbox.Common.Line.Type)type, (Velroren.PVTToolbox.Common.Line.Phase)phase);
            GC.KeepAlive((object)this);
            return num;
        }

        public unsafe int NumberOfLines()
        {
            int num = Module1.NumberOfLines(this.m_pvtToolboxCommonPlottingObject);
            GC.KeepAlive((object)this);
            return num;
        }

        /// <summary>
        /// Uses the same type and phase filter as NumberOfLines, and returns a yes/no answer from
        /// the native side.
        /// </summary>
        public unsafe bool HasLine(Line.Type type, Line.Phase phase)
        {
            bool flag = Module1.HasLine(this.m_pvtToolboxCommonPlottingObject, (Velroren.PVTToolbox.Common.Line.Type)type, (Velroren.PVTToolbox.Common.Line.Phase)phase);
            GC.KeepAlive((object)this);
            return flag;
        }

        public unsafe ErrorReport errorReport
        {
            get
            {
                // Each read builds a new ErrorReport wrapper from this object's native pointer,
                // passed as an ErrorReport pointer, so repeated reads give separate instances.
                return new ErrorReport((Velroren.PVTToolbox.Common.ErrorReport*)this.m_pvtToolboxCommonPlottingObject);
            }
        }

        /// <summary>
        /// line must not be null, because its PVTToolboxLine pointer is read before the native
        /// call. A disposed Line yields a null pointer here.
        /// </summary>
        public unsafe void AddLine(Line line)
        {
            Velroren.PVTToolbox.Common.CommonPlottingObject* plottingObject = this.m_pvtToolboxCommonPlottingObject;
            Velroren.PVTToolbox.Common.Line* pvtToolboxLine = line.PVTToolboxLine;
            Module1.AddLine(plottingObject, pvtToolboxLine);
            GC.KeepAlive((object)this);
        }

        public unsafe pvtEnumFlash FlashPackageUsed
        {
            get
            {
                // Returned as a plain int and cast to pvtEnumFlash without a range check.
                int flashPackageUsed = Module1.GetFlashPackageUsed(this.m_pvtToolboxCommonPlottingObject);
                GC.KeepAlive((object)this);
                return (pvtEnumFlash)flashPackageUsed;
            }
            set
            {
                Module1.SetFlashPackageUsed(this.m_pvtToolboxCommonPlottingObject, (int)value);
                GC.KeepAlive((object)this);
            }
        }

        /// <summary>
        /// This is a separate native query from FlashPackageUsed; the getter above does not consult
        /// it.
        /// </summary>
        public unsafe bool HasFlashPackageUsed()
        {
            bool flag = Module1.HasFlashPackageUsed(this.m_pvtToolboxCommonPlottingObject);
            GC.KeepAlive((object)this);
            return flag;
        }

        /// <summary>
        /// Releases the native block only when called from Dispose(); a false flag does nothing.
        /// </summary>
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
