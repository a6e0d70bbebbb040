namespace Velroren.Production.PVTServicesWrapper
{
    public partial class CommonPlottingObject
    {
        /// <summary>
        /// Destroys the native plot, then frees the 144-byte block. Nulling the field makes a
        /// second Dispose do nothing.
        /// </summary>
        private unsafe void DestroyNativeObject()
        {
            Velroren.PIPESIM.PVTServices.CommonPlottingObject* native = this.m_pvtServicesCommonPlottingObject;
            if (native != null)
            {
                NativeMethods.DestroyCommonPlottingObject((Velroren.PVTToolbox.Common.CommonPlottingObject*)native);
                NativeMethods.Delete(native, 144ul);
                this.m_pvtServicesCommonPlottingObject = null;
            }
            global::System.GC.KeepAlive(this);
        }

        /// <summary>A copy of this plot as a toolbox plot (its lines and its error report).</summary>
        public unsafe Velroren.Production.PVTToolboxWrapper.CommonPlottingObject PVTToolboxWrapperCommonPlottingObject
        {
            get
            {
                return new Velroren.Production.PVTToolboxWrapper.CommonPlottingObject((Velroren.PVTToolbox.Common.CommonPlottingObject*)this.m_pvtServicesCommonPlottingObject);
            }
        }
    }
}
