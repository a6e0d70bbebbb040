/*
 * Checks the multi-value converter that decides whether a legend panel is shown. Convert takes
 * three values: a flag and two DockLegendPosition values. The test expects Visibility.Visible only
 * for a true flag with two identical positions, and Visibility.Collapsed for everything else,
 * including malformed input. ConvertBack is expected to throw NotImplementedException.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NUnit.Framework;
using Velroren.Production.Ofm.DockLegend.Converters;
using Velroren.Production.Ofm.DockLegend.Testing.Support;

namespace Velroren.Production.Ofm.DockLegend.Testing.Converters
{
    [ExcludeFromCodeCoverage]
    [TestFixture]
    public class LegendPanelVisibilityConverterTest
    {
        /// <summary>
        /// This converter is stateless as far as these tests show, so sharing one instance across
        /// the tests carries no order dependency.
        /// </summary>
        private readonly LegendPanelVisibilityConverter converter = new LegendPanelVisibilityConverter();

        [OneTimeSetUp]
        [STAThread]
        public void Setup()
        {
        }

        [Test]
        public void ProvideValueTest()
        {
            // A null IProvideValueTarget is enough here; the assertion only checks the type of
            // what ProvideValue returns.
            var serviceProvider = new ServiceProviderDummy(null);

            Assert.IsTrue(converter.ProvideValue(serviceProvider) is LegendPanelVisibilityConverter);
        }

        [Test]
        [STAThread]
        public void NumberOfValuesTest()
        {
            // A null array, a too-short array, and a three-element array of nulls are all expected
            // to collapse the panel rather than throw.
            Assert.AreEqual(Visibility.Collapsed, converter.Convert(null, null, null, null));
            Assert.AreEqual(Visibility.Collapsed, converter.Convert(new object[2], null, null, null));
            Assert.AreEqual(Visibility.Collapsed, converter.Convert(new object[3], null, null, null));
            // A string in any of the three slots gives Collapsed even when the text is a position
            // name such as "Left"; only DockLegendPosition values count.
            Assert.AreEqual(Visibility.Collapsed, converter.Convert(new object[] {"abc", null, null}, null, null, null));
            Assert.AreEqual(Visibility.Collapsed, converter.Convert(new object[] {true, "abc", null}, null, null, null));
            Assert.AreEqual(Visibility.Collapsed, converter.Convert(new object[] {true, DockLegendPosition.Left, "Left"}, null, null, null));
            // Two real but different positions give Collapsed, as does a false flag with matching
            // positions.
            Assert.AreEqual(Visibility.Collapsed, converter.Convert(new object[] {true, DockLegendPosition.Left, DockLegendPosition.Right}, null, null, null));
            Assert.AreEqual(Visibility.Collapsed, converter.Convert(new object[] {true, "Left", DockLegendPosition.Left}, null, null, null));
            Assert.AreEqual(Visibility.Collapsed, converter.Convert(new object[] {false, DockLegendPosition.Left, DockLegendPosition.Left}, null, null, null));
            // This is the only Visible case: flag true and Left in both position slots.
            Assert.AreEqual(Visibility.Visible, converter.Convert(new object[] {true, DockLegendPosition.Left, DockLegendPosition.Left}, null, null, null));
        }

        [Test]
        public void ConvertBackTest()
        {
            // Only the one-way Convert is in use; calling ConvertBack should raise
            // NotImplementedException.
            Assert.Throws<NotImplementedException>(() => converter.ConvertBack(null, null, null, null));
        }
    }
}
