using System;
using System.IO;
using System.Runtime.InteropServices;
using PipesimCSLink;
using Xunit;

namespace PipesimCSLink.Tests
{
    // The engine (PipesimCLink.dll) can't be had, so only the managed side is tested: the fixed
    // text fields exchanged with it, the undefined-value sentinel and a record's layout check.
    public class PsLinkManagedTests
    {
        [Fact]
        public void TextFields_ArePaddedWithBlanksAndReadBackTrimmed()
        {
            var field = new char[8];
            PsUtilities.StringToCharArray("LIQ", field);

            Assert.Equal("LIQ     ", new string(field));
            Assert.Equal("LIQ", PsUtilities.CharArrayToString(field));
            // An all-blank field reads as "", as an empty one does.
            Assert.Equal(string.Empty, PsUtilities.CharArrayToString("    ".ToCharArray()));
            Assert.Equal(string.Empty, PsUtilities.CharArrayToString(new char[0]));
            Assert.Throws<ArgumentOutOfRangeException>(() => PsUtilities.StringToCharArray("TOO LONG TEXT", field));
        }

        [Fact]
        public void CompareCharArrays_ComparesThePrefixAndRefusesShortArrays()
        {
            Assert.True(PsUtilities.CompareCharArrays("++end+++", "++end+++ rest".ToCharArray()));
            Assert.False(PsUtilities.CompareCharArrays("++end+++", "++end++".ToCharArray()));
            Assert.False(PsUtilities.CompareCharArrays("++end+++", "++end++-".ToCharArray()));
        }

        [Fact]
        public void IsUndefined_AcceptsValuesNearTheSentinelOnly()
        {
            Assert.True(PsConstants.UNDEFINED.IsUndefined());
            Assert.True((-0.9999995e31).IsUndefined());
            Assert.False((-1e24).IsUndefined());
            Assert.False(0.0.IsUndefined());
        }

        [Fact]
        public void FmdRecord_SurvivesANativeRoundTripAndChecksItsFraming()
        {
            var record = new centr_fmdp_type
            {
                version = FmdGlobals.fmd_structures_version,
                checksum = FmdGlobals.fmd_structures_checksum,
                name = new char[FmdGlobals.FMDC_NAME_LENGTH],
                calc_method = new char[16],
                head_coeff = new double[30],
                hp_coeff = new double[30],
                end_mark = PsConstants.END_MARK.ToCharArray(),
                no_head_coeff = 2,
                speed = 3500.0
            };
            PsUtilities.StringToCharArray("PUMP A", record.name);
            record.head_coeff[1] = -0.25;

            var copy = RoundTrip(record);
            copy.Check();
            Assert.Equal("PUMP A", PsUtilities.CharArrayToString(copy.name));
            Assert.Equal(-0.25, copy.head_coeff[1]);
            Assert.Equal(3500.0, copy.speed);

            record.end_mark = "++end++-".ToCharArray();
            Assert.Throws<InvalidDataException>(() => RoundTrip(record).Check());
            record.end_mark = PsConstants.END_MARK.ToCharArray();
            record.version++;
            Assert.Throws<InvalidDataException>(() => RoundTrip(record).Check());
        }

        private static centr_fmdp_type RoundTrip(centr_fmdp_type record)
        {
            var buffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(centr_fmdp_type)));
            try
            {
                Marshal.StructureToPtr(record, buffer, false);
                return (centr_fmdp_type)Marshal.PtrToStructure(buffer, typeof(centr_fmdp_type));
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }
    }
}
