/*
 * Abstract downhole base for formation items, adding nothing beyond BaseDownholeItem.
 */
using System.Windows;


namespace Velroren.Ocean.UI.WellboreSchematic
{
    public abstract class BaseFormationItem : BaseDownholeItem
    {
        protected BaseFormationItem()
        {
        }
    }
}
