/*
 * Checks the multi-value converter that yields a minimum column size for a docked legend. Each
 * Convert call passes five values: a size, a flag, two DockLegendPosition values and a DockLegend.
 * The test expects a double result only when all five have the right type, the flag is true and
 * both positions match. Any other input should give Binding.DoNothing. ConvertBack should give
 * back four Binding.DoNothing entries.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Data;
using NUnit.Framework;
using Velroren.Production.Ofm.DockLegend.Converters;
using Velroren.Production.Ofm.DockLegend.Testing.Support;

namespace Velroren.Production.Ofm.DockLegend.Testing.Converters
{
    [ExcludeFromCodeCoverage]
    [TestFixture]
    public class ColumnMinSizeConverterTest
    {
        /// <summary>
        /// One converter instance is created per fixture object and shared by every test below, so
        /// the tests must not rely on each other's call order.
        /// </summary>
        private readonly ColumnMinSizeConverter converter = new ColumnMinSizeConverter();
        private DockLegend myDockLegend;

        [OneTimeSetUp]
        [STAThread]
        public void Setup()
        {
        }

        [OneTimeTearDown]
        [STAThread]
        public void TearDown()
        {
        }

        [Test]
        [STAThread]
        public void ProvideValueTest()
        {
            // The provider is built with a null IProvideValueTarget, so ProvideValue gets a
            // provider that returns null for that service.
            var serviceProvider = new ServiceProviderDummy(null);

            // The `is` check asserts only the returned type, not that ProvideValue returns this
            // same instance.
            Assert.IsTrue(converter.ProvideValue(serviceProvider) is ColumnMinSizeConverter);
        }

        [Test]
        [STAThread]
        public void NumberOfValuesTest()
        {
            // A real DockLegend is needed because the fifth value must be one for a successful
            // conversion; nulls and other types in that slot are rejected further down.
            myDockLegend = new DockLegend();

            // A null array, arrays shorter than five, and five-element arrays with a wrong type or
            // a missing value in any of the first four slots all give Binding.DoNothing, not an
            // exception.
            Assert.AreEqual(Binding.DoNothing, converter.Convert(null, null, null, null));
            Assert.AreEqual(Binding.DoNothing, converter.Convert(new object[2], null, null, null));
            Assert.AreEqual(Binding.DoNothing, converter.Convert(new object[5], null, null, null));
            Assert.AreEqual(Binding.DoNothing, converter.Convert(new object[] {"abc", null, null, null, null}, null, null, null));
            Assert.AreEqual(Binding.DoNothing, converter.Convert(new object[] {200.0, "abc", null, null, null}, null, null, null));
            Assert.AreEqual(Binding.DoNothing, converter.Convert(new object[] {200.0, true, null, null, null}, null, null, null));
            Assert.AreEqual(Binding.DoNothing, converter.Convert(new object[] {200.0, true, "Left", null, null}, null, null, null));
            Assert.AreEqual(Binding.DoNothing, converter.Convert(new object[] {200.0, true, DockLegendPosition.Right, null, null}, null, null, null));

            // This is the only success case here: size 200.0, flag true, Left for both positions
            // and a DockLegend give a minimum of 30.0.
            Assert.AreEqual(30.0, (double) converter.Convert(new object[] {200.0, true, DockLegendPosition.Left, DockLegendPosition.Left, myDockLegend}, null, null, null));

            // From here on, one slot of the successful input is changed at a time. Mismatched
            // positions, a false flag, or a null in any of the five slots each switch the result
            // back to Binding.DoNothing.
            Assert.AreEqual(Binding.DoNothing, converter.Convert(new object[] {200.0, true, DockLegendPosition.Left, DockLegendPosition.Right, myDockLegend}, null, null, null));
            Assert.AreEqual(Binding.DoNothing, converter.Convert(new object[] {200.0, false, DockLegendPosition.Left, DockLegendPosition.Left, myDockLegend}, null, null, null));
            Assert.AreEqual(Binding.DoNothing, converter.Convert(new object[] {null, true, DockLegendPosition.Left, DockLegendPosition.Left, myDockLegend}, null, null, null));
            Assert.AreEqual(Binding.DoNothing, converter.Convert(new object[] {200.0, null, DockLegendPosition.Left, DockLegendPosition.Left, myDockLegend}, null, null, null));
            Assert.AreEqual(Binding.DoNothing, converter.Convert(new object[] {200.0, true, null, DockLegendPosition.Left, myDockLegend}, null, null, null));
            Assert.AreEqual(Binding.DoNothing, converter.Convert(new object[] {200.0, true, DockLegendPosition.Left, null, myDockLegend}, null, null, null));
            Assert.AreEqual(Binding.DoNothing, converter.Convert(new object[] {200.0, true, DockLegendPosition.Left, DockLegendPosition.Left, null}, null, null, null));
        }

        [Test]
        [STAThread]
        public void ConvertBackTest()
        {
            // ConvertBack yields four entries even though Convert takes five values, and a null
            // value is enough to get that all-DoNothing result.
            Assert.AreEqual(new[] {Binding.DoNothing, Binding.DoNothing, Binding.DoNothing, Binding.DoNothing}, converter.ConvertBack(null, null, null, null));
        }
    }
}
