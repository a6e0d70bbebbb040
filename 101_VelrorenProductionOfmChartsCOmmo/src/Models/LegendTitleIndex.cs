/*
 * Carries a single settable integer Index and has no other behaviour.
 */
using System;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    public  class LegendTitleIndex
    {
        public int Index { get; set; }
    }
}
