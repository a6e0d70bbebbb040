namespace Velroren.Production.PVTServicesWrapper
{
    using ToolboxWrapper = Velroren.Production.PVTToolboxWrapper;

    public partial class FlashResults
    {
        /// <summary>
        /// Destroys the native results, then frees the 6816-byte block. Nulling the field makes a
        /// second Dispose do nothing.
        /// </summary>
        private unsafe void DestroyNativeObject()
        {
            Velroren.PIPESIM.PVTServices.FlashResults* native = this.m_pvtServicesFlashResults;
            if (native != null)
            {
                NativeMethods.DestroyFlashResults((Velroren.PVTToolbox.Common.FlashResults*)native);
                NativeMethods.Delete(native, 6816ul);
                this.m_pvtServicesFlashResults = null;
            }
            global::System.GC.KeepAlive(this);
        }

        /// <summary>A copy of these results as toolbox flash results.</summary>
        public unsafe ToolboxWrapper.FlashResults PVTToolboxWrapperFlashResults
        {
            get
            {
                return new ToolboxWrapper.FlashResults((Velroren.PVTToolbox.Common.FlashResults*)this.m_pvtServicesFlashResults);
            }
        }

        /// <summary>The volume of the first phase over that of the second, at standard conditions.</summary>
        public unsafe ToolboxWrapper.Result VolumeRatio(ToolboxWrapper.pvtEnumPhase numerator, ToolboxWrapper.pvtEnumPhase denominator)
        {
            Velroren.PVTToolbox.Common.Result native;
            NativeMethods.VolumeRatio(this.m_pvtServicesFlashResults, (int)numerator, (int)denominator, false, &native);
            global::System.GC.KeepAlive(this);
            return new ToolboxWrapper.Result(&native);
        }

        /// <summary>
        /// As VolumeRatio, with oil and water taken together as liquid (for example gas over
        /// liquid).
        /// </summary>
        public unsafe ToolboxWrapper.Result CombinedVolumeRatio(ToolboxWrapper.pvtEnumPhase numerator, ToolboxWrapper.pvtEnumPhase denominator)
        {
            Velroren.PVTToolbox.Common.Result native;
            NativeMethods.VolumeRatio(this.m_pvtServicesFlashResults, (int)numerator, (int)denominator, true, &native);
            global::System.GC.KeepAlive(this);
            return new ToolboxWrapper.Result(&native);
        }

        /// <summary>The water volume over the liquid volume, at standard conditions.</summary>
        public unsafe ToolboxWrapper.Result Watercut()
        {
            Velroren.PVTToolbox.Common.Result native;
            NativeMethods.Watercut(this.m_pvtServicesFlashResults, &native);
            global::System.GC.KeepAlive(this);
            return new ToolboxWrapper.Result(&native);
        }
    }
}
