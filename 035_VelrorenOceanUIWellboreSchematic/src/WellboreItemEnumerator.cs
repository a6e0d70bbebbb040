using System.Collections;
using System.Collections.Generic;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Enumerator class implementing the IEnumerator interface to iterate over a set of wellbore items.
    /// This enumerator will iterate over all the wellbore items regardless of their parent tubular string or tubular item.
    /// </summary>
    public class WellboreItemEnumerator : IEnumerator<BaseWellboreItem>
    {
        private IEnumerator tubularStringEnumerator;

        private IEnumerator tubularItemEnumerator;

        private IEnumerator downholeItemEnumerator;

        private IEnumerator inMaterialItemEnumerator;

        private IEnumerator exMaterialItemEnumerator;

        private bool isOnDownholeItems;

        private bool isOnInternalMaterialItems;

        private bool isOnExternalMaterialItems;

        private bool areFormationItemsCounted;

        private bool areAnnotationItemsCounted;

        private bool areBrushGroupItemsCounted;

        private Wellbore wellbore;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="wellbore">Wellbore instance to enumerate.</param>
        public WellboreItemEnumerator(Wellbore wellbore)
        {
            this.wellbore = wellbore;

            this.tubularStringEnumerator = wellbore.TubularStrings.GetEnumerator();
        }

        /// <summary>
        /// Returns the current wellbore item.
        /// </summary>
        public BaseWellboreItem Current
        {
            get
            {
                // The flags select the collection that produced the last successful MoveNext. At
                // most one is true, and all false means a tubular item. Call only after MoveNext
                // returned true, since tubularItemEnumerator is null before then.
                if (this.isOnDownholeItems)
                {
                    // Every item in these collections must derive from BaseWellboreItem, or the
                    // cast throws.
                    return (BaseWellboreItem)this.downholeItemEnumerator.Current;
                }
                else if (this.isOnInternalMaterialItems)
                {
                    return (BaseWellboreItem)this.inMaterialItemEnumerator.Current;
                }
                else if (this.isOnExternalMaterialItems)
                {
                    return (BaseWellboreItem)this.exMaterialItemEnumerator.Current;
                }
                else
                {
                    return (BaseWellboreItem)this.tubularItemEnumerator.Current;
                }
            }
        }

        /// <summary>
        /// Returns the current wellbore item.
        /// </summary>
        object IEnumerator.Current => this.Current;

        /// <summary>
        /// Move to the next item.
        /// This method will return true if there is more items to enumerate.
        /// </summary>
        /// <returns>true if there are items remaining to enumerate, else false.</returns>
        public bool MoveNext()
        {
            // Step to the next tubular item.
            if (this.tubularItemEnumerator == null || !this.tubularItemEnumerator.MoveNext())
            {
                // Check for downhole item.
                if (this.downholeItemEnumerator == null || !this.downholeItemEnumerator.MoveNext())
                {
                    // Check for Internal Material item.
                    if (this.inMaterialItemEnumerator == null || !this.inMaterialItemEnumerator.MoveNext())
                    {
                        // Check for External Material item.
                        if (this.exMaterialItemEnumerator == null || !this.exMaterialItemEnumerator.MoveNext())
                        {
                            // Step to the next tubular string.
                            TubularString nextTubularString;
                            if (this.tubularStringEnumerator == null || !this.tubularStringEnumerator.MoveNext())
                            {
                                // Also provide the formation items at the end.
                                if (!this.areFormationItemsCounted)
                                {
                                    nextTubularString = this.wellbore.FormationLayersTubularString;
                                    // Each flag is set before the null check, so each extra string
                                    // is taken at most once per pass.
                                    this.areFormationItemsCounted = true;
                                }
                                else if (!this.areAnnotationItemsCounted)
                                {
                                    nextTubularString = this.wellbore.AnnotationItemsTubularString;
                                    this.areAnnotationItemsCounted = true;
                                }
                                else if (this.areBrushGroupItemsCounted || !this.wellbore.internalEnumeration || this.wellbore.BrushGroupItems == null)
                                {
                                    return false;
                                }
                                else
                                {
                                    nextTubularString = this.wellbore.VerticalView.BrushGroupItems;
                                    this.areBrushGroupItemsCounted = true;
                                }
                            }
                            else
                            {
                                nextTubularString = (TubularString)this.tubularStringEnumerator.Current;
                            }

                            // Last tubular string, there is nothing left.
                            if (nextTubularString == null)
                            {
                                return false;
                            }

                            // Per string, the order is tubular items, downhole items, internal
                            // materials, then external materials.
                            this.tubularItemEnumerator = nextTubularString.TubularItems.GetEnumerator();
                            this.downholeItemEnumerator = nextTubularString.DownholeItems.GetEnumerator();
                            this.inMaterialItemEnumerator = nextTubularString.InternalMaterials.GetEnumerator();
                            this.exMaterialItemEnumerator = nextTubularString.ExternalMaterials.GetEnumerator();
                            // A freshly loaded string may have four empty collections, so this
                            // call falls straight through to the next string. Each run of
                            // consecutive empty strings adds one stack frame.
                            return this.MoveNext();
                        }
                        else
                        {
                            // Each branch clears the other two flags so that Current never reads a
                            // stale enumerator.
                            this.isOnExternalMaterialItems = true;
                            this.isOnInternalMaterialItems = false;
                            this.isOnDownholeItems = false;
                        }
                    }
                    else
                    {
                        this.isOnInternalMaterialItems = true;
                        this.isOnDownholeItems = false;
                        this.isOnExternalMaterialItems = false;
                    }
                }
                else
                {
                    this.isOnDownholeItems = true;
                    this.isOnInternalMaterialItems = false;
                    this.isOnExternalMaterialItems = false;
                }
            }
            else
            {
                this.isOnDownholeItems = false;
                this.isOnInternalMaterialItems = false;
                this.isOnExternalMaterialItems = false;
            }

            return true;
        }

        /// <summary>
        /// Resets the position of the enumerator.
        /// </summary>
        public void Reset()
        {
            this.tubularStringEnumerator.Reset();
            // Clearing the inner enumerators makes the next MoveNext go straight to the tubular
            // string enumerator.
            this.tubularItemEnumerator = null;
            this.downholeItemEnumerator = null;
            this.inMaterialItemEnumerator = null;
            this.exMaterialItemEnumerator = null;
            // Formation, annotation and brush group strings are offered again after a reset.
            this.areFormationItemsCounted = false;
            this.areAnnotationItemsCounted = false;
            this.areBrushGroupItemsCounted = false;
            this.isOnDownholeItems = false;
            this.isOnInternalMaterialItems = false;
            this.isOnExternalMaterialItems = false;
        }

        /// <summary>
        /// Standard dispose method.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose method.  This method should be called internally to free any resources.
        /// </summary>
        /// <param name="disposing">Indicates whether this method is called from "Dispose or a finalizer".</param>
        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
