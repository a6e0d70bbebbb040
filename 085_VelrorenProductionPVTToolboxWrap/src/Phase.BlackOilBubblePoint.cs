namespace Velroren.Production.PVTToolboxWrapper
{
    public partial class Phase
    {
        /// <summary>The bubble point pressure of a black-oil phase, if the flash gave one.</summary>
        public unsafe Result BlackOilBubblePtPress
        {
            get
            {
                return new Result(&this.m_pvtToolboxPhase->BlackOilBubblePtPress);
            }
        }
    }
}
