/*
 * Holds two settable redesign flags and a settable Action<bool> callback property.
 */
using System;

namespace Velroren.Production.Engineering.Results.Gaslift
{
    public interface IEnableRedesign
    {
        bool EnableReDesign { get; set; }

        bool CanShowRedesign { get; set; }

        Action<bool> OnRedesignEnabled { get; set; }
    }
}
