/*
 * Keeps the available series line types as shared static instances, one per OfmSeriesLineType
 * subclass, and offers a lazily created OfmLineStyleEnum through Instance. These static fields are
 * separate from the values collection that EnumExt keeps. Each new instance starts that collection
 * as an empty list.
 */
using System.Collections.Generic;

namespace Velroren.Production.Ofm.Charts.Common.Series
{
    public class OfmLineStyleEnum : EnumExt<OfmLineStyleEnum>
    {
        internal static IEnumerable<OfmLineStyleEnum> Instance
        {
            get { return Lazy.Value; }
        }

        public OfmLineStyleEnum()
        { }

        /// <summary>
        /// Lazy&lt;T&gt; given only a factory creates the instance once, on the first read of
        /// Instance, even across threads.
        /// </summary>
        static readonly System.Lazy<OfmLineStyleEnum> Lazy = new System.Lazy<OfmLineStyleEnum>(() => new OfmLineStyleEnum());

        public static readonly OfmSeriesLineType None = new None();

        public static readonly OfmSeriesLineType Solid = new Solid();

        public static readonly OfmSeriesLineType DotNarrow = new DotNarrow();

        public static readonly OfmSeriesLineType Dot = new Dot();

        public static readonly OfmSeriesLineType DotWide = new DotWide();

        public static readonly OfmSeriesLineType DashShort = new DashShort();

        public static readonly OfmSeriesLineType DashLong = new DashLong();

        public static readonly OfmSeriesLineType Dash = new Dash();

        public static readonly OfmSeriesLineType DashDot = new DashDot();

        public static readonly OfmSeriesLineType DashDotDot = new DashDotDot();

        public static readonly OfmSeriesLineType Mixed = new Mixed();
    }
}
