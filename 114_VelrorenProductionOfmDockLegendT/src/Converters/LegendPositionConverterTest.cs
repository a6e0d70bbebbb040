/*
 * Checks the single-value converter that turns a position name into a DockLegendPosition and back.
 * Each of the five names maps to the matching enum value in both directions. Missing or unknown
 * input in either direction falls back to Right or "Right" instead of throwing.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using NUnit.Framework;
using Velroren.Production.Ofm.DockLegend.Converters;
using Velroren.Production.Ofm.DockLegend.Testing.Support;

namespace Velroren.Production.Ofm.DockLegend.Testing.Converters
{
    [ExcludeFromCodeCoverage]
    [TestFixture]
    public class LegendPositionConverterTest
    {
        /// <summary>
        /// This converter is stateless as far as these tests show, so the tests can share one
        /// instance.
        /// </summary>
        private readonly LegendPositionConverter converter = new LegendPositionConverter();

        [OneTimeSetUp]
        [STAThread]
        public void Setup()
        {
        }

        [Test]
        public void ProvideValueTest()
        {
            // A null IProvideValueTarget is passed; the test checks only that ProvideValue returns
            // a LegendPositionConverter.
            var serviceProvider = new ServiceProviderDummy(null);

            Assert.IsTrue(converter.ProvideValue(serviceProvider) is LegendPositionConverter);
        }

        [Test]
        [STAThread]
        public void LegendPositionConvertTest()
        {
            // Null and unknown text such as "abc" both give Right, the same value as "Right", so a
            // Right result does not prove the input was valid.
            Assert.AreEqual(DockLegendPosition.Right, converter.Convert(null, null, null, null));
            Assert.AreEqual(DockLegendPosition.Right, converter.Convert("abc", null, null, null));
            Assert.AreEqual(DockLegendPosition.Right, converter.Convert("Right", null, null, null));
            // The other four names each map to their own enum value: "Center", "Left", "Bottom"
            // and "Top".
            Assert.AreEqual(DockLegendPosition.Center, converter.Convert("Center", null, null, null));
            Assert.AreEqual(DockLegendPosition.Left, converter.Convert("Left", null, null, null));
            Assert.AreEqual(DockLegendPosition.Bottom, converter.Convert("Bottom", null, null, null));
            Assert.AreEqual(DockLegendPosition.Top, converter.Convert("Top", null, null, null));
        }

        [Test]
        public void ConvertBackTest()
        {
            // Going back, null and a non-enum string such as "abc" both give "Right".
            Assert.AreEqual("Right", converter.ConvertBack(null, null, null, null));
            Assert.AreEqual("Right", converter.ConvertBack("abc", null, null, null));
            Assert.AreEqual("Right", converter.ConvertBack(DockLegendPosition.Right, null, null, null));
            // Each remaining position is written back as its own name, so names survive a round
            // trip through Convert and ConvertBack.
            Assert.AreEqual("Center", converter.ConvertBack(DockLegendPosition.Center, null, null, null));
            Assert.AreEqual("Left", converter.ConvertBack(DockLegendPosition.Left, null, null, null));
            Assert.AreEqual("Bottom", converter.ConvertBack(DockLegendPosition.Bottom, null, null, null));
            Assert.AreEqual("Top", converter.ConvertBack(DockLegendPosition.Top, null, null, null));
        }
    }
}
