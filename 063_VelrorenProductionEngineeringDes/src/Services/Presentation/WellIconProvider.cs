/*
 * Picks the icon key for a well head. Wells that fail IsGood, and wells of any type other than
 * formation testing, get a fixed key chosen from the well type and whether it is multilayered. For
 * formation-testing wells, each flow path (first tubing, second tubing, annulus) is coded as a
 * byte, together with a multilayer byte. The four bytes are packed into an int and matched against
 * one of three lazily built tables, chosen by the tubing configuration. Each table entry checks
 * its flag bytes against the segments of its image key name when it is built, and stores the same
 * packed int, so a lookup is a plain integer comparison.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation
{
    /// <summary>
    /// Holds the three lookup tables and the selection logic; it has no instance state, and the
    /// only shared state is the three lazily filled static fields.
    /// </summary>
    public static class WellIconProvider
    {
        /// <summary>
        /// One table row that pairs a four-byte flow-path configuration with the image key drawn
        /// for it, and refuses to be built if the two disagree.
        /// </summary>
        public class WellImageKeyFlags
        {
            /// <summary>
            /// The image key returned to callers once this row's Key matches a lookup.
            /// </summary>
            public ImageKey ImageKey { get; }
            /// <summary>
            /// The four flag bytes packed with BitConverter.ToInt32 in the order first tubing,
            /// second tubing, annulus, multilayer. This matches the packing in
            /// GetFormationTestingWellImageKey, so equal configurations give equal ints on the same
            /// machine whatever its byte order.
            /// </summary>
            public int Key { get; }

            /// <summary>
            /// Slot 0 is left at zero so that slots 1 to 4 share indices with segments 1 to 4 of
            /// the split image key name in the check loop.
            /// </summary>
            private readonly byte[] _flag = new byte[5];
            
            /// <summary>
            /// Maps an upper-cased key name segment to the flag byte it must equal; the constructor
            /// uses it only to validate rows, not during lookups.
            /// </summary>
            private readonly Dictionary<string, byte> _stringToByteMap = new Dictionary<string, byte>()
            {
                {"", 2},
                {"", 1},
                {"", 3},
                {"", 4},
            };
            
            /// <summary>
            /// Stores the flags, checks them against the image key name, then sets ImageKey and the
            /// packed Key. Any mismatch throws ArgumentException, so a bad row fails the first time
            /// its table is built rather than producing a wrong icon later.
            /// </summary>
            public WellImageKeyFlags(byte firstTubing, byte secondTubing, byte annulus, byte multiLayer, ImageKey imageKey)
            {
                // Explicitly zeroed filler; the assigned slots start at 1, and Skip(1) later drops
                // this one.
                _flag[0] = 0;
                _flag[1] = firstTubing;
                _flag[2] = secondTubing;
                _flag[3] = annulus;
                _flag[4] = multiLayer;

                // Empty segments are dropped, so repeated underscores do not shift the positions.
                // The name must give at least five segments, because indices 1 to 4 are read
                // below; segment 0 is never checked. A shorter name ends in
                // IndexOutOfRangeException, not the ArgumentException below.
                var keyParts = imageKey.Key.Split(new []{'_'}, StringSplitOptions.RemoveEmptyEntries);

                // Walks the four flag slots in step with key segments 1 to 4, so the order of the
                // constructor arguments must follow the order of the segments in the name.
                for (var i = 1; i < 5; i++)
                {
                    // A segment with no entry in the map means the name cannot be turned into
                    // flags; the segment is upper-cased first, so only the map's upper-case keys
                    // can match.
                    if (!_stringToByteMap.TryGetValue(keyParts[i].ToUpper(), out var b))
                    {
                        throw new ArgumentException(
                            $"Failed to build the well configuration key from the given set of flags [first tubing = {firstTubing}, second tubing = {secondTubing}, annulus = {annulus}, multilayer = {multiLayer}] and associated image [{imageKey.Key}]");
                    }

                    // The segment is recognised but names a different flag value from the one
                    // passed in; both failures give the same message listing all four flags and
                    // the key name.
                    if (_flag[i] != b)
                    {
                        throw new ArgumentException(
                            $"Failed to build the well configuration key from the given set of flags [first tubing = {firstTubing}, second tubing = {secondTubing}, annulus = {annulus}, multilayer = {multiLayer}] and associated image [{imageKey.Key}]");    
                    }
                }
                
                ImageKey = imageKey;
                // Skip(1) leaves exactly the four assigned bytes for ToInt32. For example, flags
                // 0x02, 0x01, 0x03, 0x04 on a little-endian machine pack to 0x04030102, which is
                // 67305730.
                Key = BitConverter.ToInt32(_flag.Skip(1).ToArray(), 0);
            }
        }

        #region Well

        /// <summary>
        /// Built on first access to WellImageKeys; stays null until then.
        /// </summary>
        private static ImmutableList<WellImageKeyFlags> _wellImageKeys;
        
        /// <summary>
        /// Table used for formation-testing wells whose tubing configuration is neither dual string
        /// nor choked concentric. Building it runs every row's constructor check, so the first
        /// access throws if any row's flags disagree with its key name. Later calls return the
        /// cached list.
        /// </summary>
        public static ImmutableList<WellImageKeyFlags> WellImageKeys => _wellImageKeys
            ?? (_wellImageKeys = ImmutableList.Create(
                new WellImageKeyFlags(0x02, 0x02, 0x02, 0x03, ImageKey.WellInjInjInjNo),
                new WellImageKeyFlags(0x02, 0x02, 0x02, 0x04, ImageKey.WellInjInjInjYes),
                new WellImageKeyFlags(0x02, 0x02, 0x03, 0x03, ImageKey.WellInjInjNoNo),
                new WellImageKeyFlags(0x02, 0x02, 0x03, 0x04, ImageKey.WellInjInjNoYes),
                new WellImageKeyFlags(0x02, 0x02, 0x01, 0x03, ImageKey.WellInjInjProdNo),
                new WellImageKeyFlags(0x02, 0x02, 0x01, 0x04, ImageKey.WellInjInjProdYes),
                new WellImageKeyFlags(0x02, 0x01, 0x02, 0x03, ImageKey.WellInjProdInjNo),
                new WellImageKeyFlags(0x02, 0x01, 0x02, 0x04, ImageKey.WellInjProdInjYes),
                new WellImageKeyFlags(0x02, 0x01, 0x03, 0x03, ImageKey.WellInjProdNoNo),
                new WellImageKeyFlags(0x02, 0x01, 0x03, 0x04, ImageKey.WellInjProdNoYes),
                new WellImageKeyFlags(0x02, 0x01, 0x01, 0x03, ImageKey.WellInjProdProdNo),
                new WellImageKeyFlags(0x02, 0x01, 0x01, 0x04, ImageKey.WellInjProdProdYes),
                new WellImageKeyFlags(0x02, 0x03, 0x02, 0x03, ImageKey.WellInjNoInjNo),
                new WellImageKeyFlags(0x02, 0x03, 0x02, 0x04, ImageKey.WellInjNoInjYes),
                new WellImageKeyFlags(0x02, 0x03, 0x03, 0x03, ImageKey.WellInjNoNoNo),
                new WellImageKeyFlags(0x02, 0x03, 0x03, 0x04, ImageKey.WellInjNoNoYes),
                new WellImageKeyFlags(0x02, 0x03, 0x01, 0x03, ImageKey.WellInjNoProdNo),
                new WellImageKeyFlags(0x02, 0x03, 0x01, 0x04, ImageKey.WellInjNoProdYes),
                new WellImageKeyFlags(0x03, 0x03, 0x02, 0x03, ImageKey.WellNoNoInjNo),
                new WellImageKeyFlags(0x03, 0x03, 0x02, 0x04, ImageKey.WellNoNoInjYes),
                new WellImageKeyFlags(0x03, 0x03, 0x01, 0x03, ImageKey.WellNoNoProdNo),
                new WellImageKeyFlags(0x03, 0x03, 0x01, 0x04, ImageKey.WellNoNoProdYes),
                new WellImageKeyFlags(0x03, 0x03, 0x03, 0x03, ImageKey.WellNoNoNoNo),
                new WellImageKeyFlags(0x03, 0x03, 0x03, 0x04, ImageKey.WellNoNoNoYes),
                new WellImageKeyFlags(0x01, 0x03, 0x02, 0x03, ImageKey.WellProdNoInjNo),
                new WellImageKeyFlags(0x01, 0x03, 0x02, 0x04, ImageKey.WellProdNoInjYes),
                new WellImageKeyFlags(0x01, 0x03, 0x03, 0x03, ImageKey.WellProdNoNoNo),
                new WellImageKeyFlags(0x01, 0x03, 0x03, 0x04, ImageKey.WellProdNoNoYes),
                new WellImageKeyFlags(0x01, 0x02, 0x02, 0x03, ImageKey.WellProdInjInjNo),
                new WellImageKeyFlags(0x01, 0x02, 0x02, 0x04, ImageKey.WellProdInjInjYes),
                new WellImageKeyFlags(0x01, 0x02, 0x03, 0x03, ImageKey.WellProdInjNoNo),
                new WellImageKeyFlags(0x01, 0x02, 0x03, 0x04, ImageKey.WellProdInjNoYes),
                new WellImageKeyFlags(0x01, 0x02, 0x01, 0x03, ImageKey.WellProdInjProdNo),
                new WellImageKeyFlags(0x01, 0x02, 0x01, 0x04, ImageKey.WellProdInjProdYes),
                new WellImageKeyFlags(0x01, 0x01, 0x02, 0x03, ImageKey.WellProdProdInjNo),
                new WellImageKeyFlags(0x01, 0x01, 0x02, 0x04, ImageKey.WellProdProdInjYes),
                new WellImageKeyFlags(0x01, 0x03, 0x01, 0x03, ImageKey.WellProdNoProdNo),
                new WellImageKeyFlags(0x01, 0x03, 0x01, 0x04, ImageKey.WellProdNoProdYes),
                new WellImageKeyFlags(0x01, 0x01, 0x01, 0x03, ImageKey.WellProdProdProdNo),
                new WellImageKeyFlags(0x01, 0x01, 0x01, 0x04, ImageKey.WellProdProdProdYes),
                new WellImageKeyFlags(0x01, 0x01, 0x03, 0x04, ImageKey.WellProdProdNoYes)
            ));
        
        #endregion
        
        #region Duals

        /// <summary>
        /// Cache for DualImageKeys, filled on first access.
        /// </summary>
        private static ImmutableList<WellImageKeyFlags> _dualImageKeys;
        
        /// <summary>
        /// Table for wells whose TubingConfig is DualString. It is built and validated the same way
        /// as WellImageKeys and looked up by the same packed int.
        /// </summary>
        public static ImmutableList<WellImageKeyFlags> DualImageKeys => _dualImageKeys
            ?? (_dualImageKeys = ImmutableList.Create(
                new WellImageKeyFlags(0x02, 0x02, 0x02, 0x03, ImageKey.DualInjInjInjNo),
                new WellImageKeyFlags(0x02, 0x02, 0x02, 0x04, ImageKey.DualInjInjInjYes),
                new WellImageKeyFlags(0x02, 0x02, 0x03, 0x03, ImageKey.DualInjInjNoNo),
                new WellImageKeyFlags(0x02, 0x02, 0x03, 0x04, ImageKey.DualInjInjNoYes),
                new WellImageKeyFlags(0x02, 0x02, 0x01, 0x03, ImageKey.DualInjInjProdNo),
                new WellImageKeyFlags(0x02, 0x02, 0x01, 0x04, ImageKey.DualInjInjProdYes),
                new WellImageKeyFlags(0x02, 0x01, 0x02, 0x03, ImageKey.DualInjProdInjNo),
                new WellImageKeyFlags(0x02, 0x01, 0x02, 0x04, ImageKey.DualInjProdInjYes),
                new WellImageKeyFlags(0x02, 0x01, 0x03, 0x03, ImageKey.DualInjProdNoNo),
                new WellImageKeyFlags(0x02, 0x01, 0x03, 0x04, ImageKey.DualInjProdNoYes),
                new WellImageKeyFlags(0x02, 0x01, 0x01, 0x03, ImageKey.DualInjProdProdNo),
                new WellImageKeyFlags(0x02, 0x01, 0x01, 0x04, ImageKey.DualInjProdProdYes),
                new WellImageKeyFlags(0x02, 0x03, 0x02, 0x03, ImageKey.DualInjNoInjNo),
                new WellImageKeyFlags(0x02, 0x03, 0x02, 0x04, ImageKey.DualInjNoInjYes),
                new WellImageKeyFlags(0x02, 0x03, 0x03, 0x03, ImageKey.DualInjNoNoNo),
                new WellImageKeyFlags(0x02, 0x03, 0x03, 0x04, ImageKey.DualInjNoNoYes),
                new WellImageKeyFlags(0x02, 0x03, 0x01, 0x03, ImageKey.DualInjNoProdNo),
                new WellImageKeyFlags(0x02, 0x03, 0x01, 0x04, ImageKey.DualInjNoProdYes),
                new WellImageKeyFlags(0x03, 0x03, 0x02, 0x03, ImageKey.DualNoNoInjNo),
                new WellImageKeyFlags(0x03, 0x03, 0x02, 0x04, ImageKey.DualNoNoInjYes),
                new WellImageKeyFlags(0x03, 0x03, 0x01, 0x03, ImageKey.DualNoNoProdNo),
                new WellImageKeyFlags(0x03, 0x03, 0x01, 0x04, ImageKey.DualNoNoProdYes),
                new WellImageKeyFlags(0x03, 0x03, 0x03, 0x03, ImageKey.DualNoNoNoNo),
                new WellImageKeyFlags(0x03, 0x03, 0x03, 0x04, ImageKey.DualNoNoNoYes),
                new WellImageKeyFlags(0x03, 0x01, 0x02, 0x03, ImageKey.DualNoProdInjNo),
                new WellImageKeyFlags(0x03, 0x01, 0x02, 0x04, ImageKey.DualNoProdInjYes),
                new WellImageKeyFlags(0x03, 0x01, 0x01, 0x03, ImageKey.DualNoProdProdNo),
                new WellImageKeyFlags(0x03, 0x01, 0x01, 0x04, ImageKey.DualNoProdProdYes),
                new WellImageKeyFlags(0x03, 0x01, 0x03, 0x03, ImageKey.DualNoProdNoNo),
                new WellImageKeyFlags(0x03, 0x01, 0x03, 0x04, ImageKey.DualNoProdNoYes),
                new WellImageKeyFlags(0x03, 0x02, 0x02, 0x03, ImageKey.DualNoInjInjNo),
                new WellImageKeyFlags(0x03, 0x02, 0x02, 0x04, ImageKey.DualNoInjInjYes),
                new WellImageKeyFlags(0x03, 0x02, 0x01, 0x03, ImageKey.DualNoInjProdNo),
                new WellImageKeyFlags(0x03, 0x02, 0x01, 0x04, ImageKey.DualNoInjProdYes),
                new WellImageKeyFlags(0x03, 0x02, 0x03, 0x03, ImageKey.DualNoInjNoNo),
                new WellImageKeyFlags(0x03, 0x02, 0x03, 0x04, ImageKey.DualNoInjNoYes),
                new WellImageKeyFlags(0x01, 0x03, 0x02, 0x03, ImageKey.DualProdNoInjNo),
                new WellImageKeyFlags(0x01, 0x03, 0x02, 0x04, ImageKey.DualProdNoInjYes),
                new WellImageKeyFlags(0x01, 0x03, 0x03, 0x03, ImageKey.DualProdNoNoNo),
                new WellImageKeyFlags(0x01, 0x03, 0x03, 0x04, ImageKey.DualProdNoNoYes),
                new WellImageKeyFlags(0x01, 0x03, 0x01, 0x03, ImageKey.DualProdNoProdNo),
                new WellImageKeyFlags(0x01, 0x03, 0x01, 0x04, ImageKey.DualProdNoProdYes),
                new WellImageKeyFlags(0x01, 0x02, 0x02, 0x03, ImageKey.DualProdInjInjNo),
                new WellImageKeyFlags(0x01, 0x02, 0x02, 0x04, ImageKey.DualProdInjInjYes),
                new WellImageKeyFlags(0x01, 0x02, 0x03, 0x03, ImageKey.DualProdInjNoNo),
                new WellImageKeyFlags(0x01, 0x02, 0x03, 0x04, ImageKey.DualProdInjNoYes),
                new WellImageKeyFlags(0x01, 0x02, 0x01, 0x03, ImageKey.DualProdInjProdNo),
                new WellImageKeyFlags(0x01, 0x02, 0x01, 0x04, ImageKey.DualProdInjProdYes),
                new WellImageKeyFlags(0x01, 0x01, 0x02, 0x03, ImageKey.DualProdProdInjNo),
                new WellImageKeyFlags(0x01, 0x01, 0x02, 0x04, ImageKey.DualProdProdInjYes),
                new WellImageKeyFlags(0x01, 0x01, 0x01, 0x03, ImageKey.DualProdProdProdNo),
                new WellImageKeyFlags(0x01, 0x01, 0x01, 0x04, ImageKey.DualProdProdProdYes),
                new WellImageKeyFlags(0x01, 0x01, 0x03, 0x04, ImageKey.DualProdProdNoYes),
                new WellImageKeyFlags(0x01, 0x01, 0x03, 0x03, ImageKey.DualProdProdNoNo)
            ));
        
        #endregion
        
        #region Conc

        /// <summary>
        /// Cache for ConcImageKeys, filled on first access.
        /// </summary>
        private static ImmutableList<WellImageKeyFlags> _concImageKeys;
        
        /// <summary>
        /// Table for wells whose TubingConfig is ChokedConcentric. It is built, validated and
        /// searched the same way as the other two tables.
        /// </summary>
        public static ImmutableList<WellImageKeyFlags> ConcImageKeys => _concImageKeys
            ?? (_concImageKeys = ImmutableList.Create(
                new WellImageKeyFlags(0x02, 0x02, 0x02, 0x03, ImageKey.ConcInjInjInjNo),
                new WellImageKeyFlags(0x02, 0x02, 0x02, 0x04, ImageKey.ConcInjInjInjYes),
                new WellImageKeyFlags(0x02, 0x02, 0x03, 0x03, ImageKey.ConcInjInjNoNo),
                new WellImageKeyFlags(0x02, 0x02, 0x03, 0x04, ImageKey.ConcInjInjNoYes),
                new WellImageKeyFlags(0x02, 0x02, 0x01, 0x03, ImageKey.ConcInjInjProdNo),
                new WellImageKeyFlags(0x02, 0x02, 0x01, 0x04, ImageKey.ConcInjInjProdYes),
                new WellImageKeyFlags(0x02, 0x01, 0x02, 0x03, ImageKey.ConcInjProdInjNo),
                new WellImageKeyFlags(0x02, 0x01, 0x02, 0x04, ImageKey.ConcInjProdInjYes),
                new WellImageKeyFlags(0x02, 0x01, 0x03, 0x03, ImageKey.ConcInjProdNoNo),
                new WellImageKeyFlags(0x02, 0x01, 0x03, 0x04, ImageKey.ConcInjProdNoYes),
                new WellImageKeyFlags(0x02, 0x01, 0x01, 0x03, ImageKey.ConcInjProdProdNo),
                new WellImageKeyFlags(0x02, 0x01, 0x01, 0x04, ImageKey.ConcInjProdProdYes),
                new WellImageKeyFlags(0x02, 0x03, 0x02, 0x03, ImageKey.ConcInjNoInjNo),
                new WellImageKeyFlags(0x02, 0x03, 0x02, 0x04, ImageKey.ConcInjNoInjYes),
                new WellImageKeyFlags(0x02, 0x03, 0x03, 0x03, ImageKey.ConcInjNoNoNo),
                new WellImageKeyFlags(0x02, 0x03, 0x03, 0x04, ImageKey.ConcInjNoNoYes),
                new WellImageKeyFlags(0x02, 0x03, 0x01, 0x03, ImageKey.ConcInjNoProdNo),
                new WellImageKeyFlags(0x02, 0x03, 0x01, 0x04, ImageKey.ConcInjNoProdYes),
                new WellImageKeyFlags(0x03, 0x03, 0x02, 0x03, ImageKey.ConcNoNoInjNo),
                new WellImageKeyFlags(0x03, 0x03, 0x02, 0x04, ImageKey.ConcNoNoInjYes),
                new WellImageKeyFlags(0x03, 0x03, 0x01, 0x03, ImageKey.ConcNoNoProdNo),
                new WellImageKeyFlags(0x03, 0x03, 0x01, 0x04, ImageKey.ConcNoNoProdYes),
                new WellImageKeyFlags(0x03, 0x03, 0x03, 0x03, ImageKey.ConcNoNoNoNo),
                new WellImageKeyFlags(0x03, 0x03, 0x03, 0x04, ImageKey.ConcNoNoNoYes),
                new WellImageKeyFlags(0x03, 0x01, 0x02, 0x03, ImageKey.ConcNoProdInjNo),
                new WellImageKeyFlags(0x03, 0x01, 0x02, 0x04, ImageKey.ConcNoProdInjYes),
                new WellImageKeyFlags(0x03, 0x01, 0x01, 0x03, ImageKey.ConcNoProdProdNo),
                new WellImageKeyFlags(0x03, 0x01, 0x01, 0x04, ImageKey.ConcNoProdProdYes),
                new WellImageKeyFlags(0x03, 0x01, 0x03, 0x03, ImageKey.ConcNoProdNoNo),
                new WellImageKeyFlags(0x03, 0x01, 0x03, 0x04, ImageKey.ConcNoProdNoYes),
                new WellImageKeyFlags(0x03, 0x02, 0x02, 0x03, ImageKey.ConcNoInjInjNo),
                new WellImageKeyFlags(0x03, 0x02, 0x02, 0x04, ImageKey.ConcNoInjInjYes),
                new WellImageKeyFlags(0x03, 0x02, 0x01, 0x03, ImageKey.ConcNoInjProdNo),
                new WellImageKeyFlags(0x03, 0x02, 0x01, 0x04, ImageKey.ConcNoInjProdYes),
                new WellImageKeyFlags(0x03, 0x02, 0x03, 0x03, ImageKey.ConcNoInjNoNo),
                new WellImageKeyFlags(0x03, 0x02, 0x03, 0x04, ImageKey.ConcNoInjNoYes),
                new WellImageKeyFlags(0x01, 0x03, 0x02, 0x03, ImageKey.ConcProdNoInjNo),
                new WellImageKeyFlags(0x01, 0x03, 0x02, 0x04, ImageKey.ConcProdNoInjYes),
                new WellImageKeyFlags(0x01, 0x03, 0x03, 0x03, ImageKey.ConcProdNoNoNo),
                new WellImageKeyFlags(0x01, 0x03, 0x03, 0x04, ImageKey.ConcProdNoNoYes),
                new WellImageKeyFlags(0x01, 0x03, 0x01, 0x03, ImageKey.ConcProdNoProdNo),
                new WellImageKeyFlags(0x01, 0x03, 0x01, 0x04, ImageKey.ConcProdNoProdYes),
                new WellImageKeyFlags(0x01, 0x02, 0x02, 0x03, ImageKey.ConcProdInjInjNo),
                new WellImageKeyFlags(0x01, 0x02, 0x02, 0x04, ImageKey.ConcProdInjInjYes),
                new WellImageKeyFlags(0x01, 0x02, 0x03, 0x03, ImageKey.ConcProdInjNoNo),
                new WellImageKeyFlags(0x01, 0x02, 0x03, 0x04, ImageKey.ConcProdInjNoYes),
                new WellImageKeyFlags(0x01, 0x02, 0x01, 0x03, ImageKey.ConcProdInjProdNo),
                new WellImageKeyFlags(0x01, 0x02, 0x01, 0x04, ImageKey.ConcProdInjProdYes),
                new WellImageKeyFlags(0x01, 0x01, 0x02, 0x03, ImageKey.ConcProdProdInjNo),
                new WellImageKeyFlags(0x01, 0x01, 0x02, 0x04, ImageKey.ConcProdProdInjYes),
                new WellImageKeyFlags(0x01, 0x01, 0x01, 0x03, ImageKey.ConcProdProdProdNo),
                new WellImageKeyFlags(0x01, 0x01, 0x01, 0x04, ImageKey.ConcProdProdProdYes),
                new WellImageKeyFlags(0x01, 0x01, 0x03, 0x04, ImageKey.ConcProdProdNoYes),
                new WellImageKeyFlags(0x01, 0x01, 0x03, 0x03, ImageKey.ConcProdProdNoNo)
            ));
        
        #endregion
        
        /// <summary>
        /// Gets an icon corresponding to the specified well.
        /// </summary>
        /// <returns>The icon corresponding to the specified well.</returns>
        public static ImageKey GetImageKey(WellHead well)
        {
            // well must not be null, since IsGood is the first member read; a well that fails this
            // check skips all type and multilayer handling.
            if (!well.IsGood)
            {
                return ImageKey.Well; // <====== PROXY: return generic well image
            }

            // Computed once and used both by the formation-testing path, as its fourth flag byte,
            // and by the multilayer switch below.
            var isMultilayered = well.IsMultilayered();
            
            // Formation testing is checked before the multilayer branch, so a multilayered
            // formation-testing well still gets a per-flow-path icon, not a multilayer one.
            if (well.WellType == WellType.FormationTesting)
            {
                return GetFormationTestingWellImageKey(well, isMultilayered);
            }
            
            // Only production and injection have multilayer icons; any other type falls through
            // this switch to the one below.
            if (isMultilayered)
            {
                switch (well.WellType)
                {
                    case WellType.Production:
                        return ImageKey.WellMultiLayer;
                    case WellType.Injection:
                        return ImageKey.InjectionWellMultiLayer;
                }
            }
            
            // Non-multilayered wells, and multilayered wells of other types, end up here.
            switch (well.WellType)
            {
                case WellType.Production:
                    return ImageKey.Well;
                    
                case WellType.Injection:
                    return ImageKey.InjectionWell;
                
                // Every unlisted well type gets the same generic icon as a production well.
                default:
                    return ImageKey.Well;
            }
        }

        /// <summary>
        /// Turns the open flow paths into flag bytes and finds the icon row with the same packed
        /// key. Each path byte is 3 when the path is closed, 2 when it is open and its string flows
        /// as injection, and 1 when it is open with any other direction. The multilayer byte is 4
        /// or 3.
        /// </summary>
        private static ImageKey GetFormationTestingWellImageKey(WellHead well, bool isMultiLayered)
        {
            // A flags value; each path is tested on its own, so any mix of open paths can be
            // encoded.
            var openType = well.FlowPathOpenClosedType;

            // All three path bytes start as closed (3) and change only when their flag is set, so
            // a well with no open path encodes as 3, 3, 3 plus the multilayer byte.
            var firstTubing = (byte)3;
            var secondTubing = (byte)3;
            var annulus = (byte)3;
            // Same numbers as the closed path byte: 3 means not multilayered and 4 means
            // multilayered.
            var multiLayer = isMultiLayered ? (byte) 4 : (byte) 3;

            // The tubing string is read only when this path is open, so a closed path never
            // touches DefaultBorehole or its string.
            if (openType.HasFlag(WellHead.FlowPathOpenTypes.TubingOne))
            {
                // Any direction other than Injection counts as 1, not only an explicit production
                // value.
                firstTubing = well.DefaultBorehole.TubingWellString.FlowDirectionType ==
                           FlowDirectionType.Injection
                    ? (byte) 2
                    : (byte) 1;
            }

            // Second tubing uses the secondary tubing string, with the same 2 or 1 rule.
            if (openType.HasFlag(WellHead.FlowPathOpenTypes.TubingTwo))
            {
                secondTubing = well.DefaultBorehole.SecondaryTubingWellString.FlowDirectionType ==
                               FlowDirectionType.Injection
                    ? (byte) 2
                    : (byte) 1;
            }

            // The annulus takes its direction from the casing string.
            if (openType.HasFlag(WellHead.FlowPathOpenTypes.Annulus))
            {
                annulus = well.DefaultBorehole.CasingWellString.FlowDirectionType ==
                               FlowDirectionType.Injection
                    ? (byte) 2
                    : (byte) 1;
            }
            
            // Packed in the same byte order and with the same BitConverter call as
            // WellImageKeyFlags.Key, so the two ints compare equal for the same four bytes. For
            // example, an open injecting first tubing with everything else closed and no
            // multilayer gives bytes 2, 3, 3, 3.
            var lookupKey = BitConverter.ToInt32(new[]{firstTubing, secondTubing,annulus, multiLayer}, 0);

            WellImageKeyFlags flag;

            // The tubing configuration picks only which table is searched; the same lookup key is
            // used for all three.
            switch (well.TubingConfig)
            {
                case TubingConfigType.DualString:
                    // The monitor is the list instance returned by the property, which is also
                    // what builds the table on first use. First throws InvalidOperationException
                    // when no row has the key, so each table must hold a row for every combination
                    // that can reach it.
                    lock (DualImageKeys)
                    {
                        flag = DualImageKeys.First(w => w.Key == lookupKey);
                    }
                    break;
                case TubingConfigType.ChokedConcentric:
                    lock (ConcImageKeys)
                    {
                        flag = ConcImageKeys.First(w => w.Key == lookupKey);
                    }
                    break;
                // Any tubing configuration other than the two named ones uses the plain well
                // table.
                default:
                    lock (WellImageKeys)
                    {
                        flag = WellImageKeys.First(w => w.Key == lookupKey);
                    }
                    break;
            }
            
            // flag is always assigned by one of the three branches, since First either returns a
            // row or throws.
            return flag.ImageKey;
        }
    }
}
