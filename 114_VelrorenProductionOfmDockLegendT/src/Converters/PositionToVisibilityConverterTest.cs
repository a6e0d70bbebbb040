/*
 * Checks the single-value converter that shows an element only when the bound position equals the
 * position given as the converter parameter. The test expects Visibility.Visible only when both
 * are Left. A missing parameter, a string parameter, a non-position value or a different position
 * all give Collapsed. ConvertBack is expected to throw NotImplementedException.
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
    public class PositionToVisibilityConverterTest
    {
        /// <summary>
        /// This converter is stateless as far as these tests show, so one instance serves every
        /// test here.
        /// </summary>
        private readonly PositionToVisibilityConverter converter = new PositionToVisibilityConverter();

        [OneTimeSetUp]
        [STAThread]
        public void Setup()
        {
        }

        [Test]
        public void ProvideValueTest()
        {
            // The dummy provider returns a null target; the assertion checks only the returned
            // type.
            var serviceProvider = new ServiceProviderDummy(null);

            Assert.IsTrue(converter.ProvideValue(serviceProvider) is PositionToVisibilityConverter);
        }

        [Test]
        [STAThread]
        public void NumberOfValuesTest()
        {
            // With no parameter, every value gives Collapsed: null, a string, a double, or even a
            // real position such as Center.
            Assert.AreEqual(Visibility.Collapsed, converter.Convert(null, null, null, null));
            Assert.AreEqual(Visibility.Collapsed, converter.Convert("abc", null, null, null));
            Assert.AreEqual(Visibility.Collapsed, converter.Convert(8.5, null, null, null));
            Assert.AreEqual(Visibility.Collapsed, converter.Convert(DockLegendPosition.Center, null, null, null));
            // With value Left, each of the other four positions as parameter gives Collapsed.
            Assert.AreEqual(Visibility.Collapsed, converter.Convert(DockLegendPosition.Left, null, DockLegendPosition.Center, null));
            Assert.AreEqual(Visibility.Collapsed, converter.Convert(DockLegendPosition.Left, null, DockLegendPosition.Bottom, null));
            Assert.AreEqual(Visibility.Collapsed, converter.Convert(DockLegendPosition.Left, null, DockLegendPosition.Top, null));
            Assert.AreEqual(Visibility.Collapsed, converter.Convert(DockLegendPosition.Left, null, DockLegendPosition.Right, null));
            // The string "Left" as parameter gives Collapsed, so the parameter must be a
            // DockLegendPosition, not its name.
            Assert.AreEqual(Visibility.Collapsed, converter.Convert(DockLegendPosition.Left, null, "Left", null));

            // Value and parameter both Left is the only Visible case tested.
            Assert.AreEqual(Visibility.Visible, converter.Convert(DockLegendPosition.Left, null, DockLegendPosition.Left, null));
        }

        [Test]
        public void ConvertBackTest()
        {
            // ConvertBack is not meant to be used and should throw NotImplementedException.
            Assert.Throws<NotImplementedException>(() => converter.ConvertBack(null, null, null, null));
        }
    }
}
