namespace Velroren.Production.PVTToolboxWrapper
{
    public partial class Point
    {
        /// <summary>
        /// Frees the 16-byte native point (it has no destructor). Nulling the field makes a second
        /// Dispose do nothing.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            if (this.m_pvtToolboxPoint != null)
            {
                Module1.delete((void*)this.m_pvtToolboxPoint, 16ul);
                this.m_pvtToolboxPoint = null;
            }
            System.GC.KeepAlive((object)this);
        }
    }
}
