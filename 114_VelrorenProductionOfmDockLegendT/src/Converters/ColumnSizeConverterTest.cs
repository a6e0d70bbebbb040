/*
 * Checks the multi-value converter that sizes a legend column and can write a new size back into a
 * DockLegend. Convert takes the same five values as the minimum-size converter: a size, a flag,
 * two DockLegendPosition values and a DockLegend. It is expected to return a GridLength whose
 * value is the size when the input is valid, and a zero GridLength otherwise. ConvertBack only
 * updates the legend after Convert has been called. It then writes into the TopHeight, RightWidth,
 * BottomHeight or LeftWidth that matches the position given to that Convert call, so the converter
 * keeps state between the two calls.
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
    public class ColumnSizeConverterTest
    {
        /// <summary>
        /// This instance keeps the position and legend from its most recent Convert call, and the
        /// tests in this fixture share it, so a Convert in one test can leave state that a later
        /// ConvertBack uses.
        /// </summary>
        private readonly ColumnSizeConverter converter = new ColumnSizeConverter();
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
            var serviceProvider = new ServiceProviderDummy(null);

            Assert.IsTrue(converter.ProvideValue(serviceProvider) is ColumnSizeConverter);
        }

        [Test]
        [STAThread]
        public void NumberOfValuesTest()
        {
            myDockLegend = new DockLegend();

            // Unlike the minimum-size converter, rejected input here still yields a GridLength, so
            // the cast succeeds and only its Value of 0 is checked.
            Assert.AreEqual(0, ((GridLength) converter.Convert(null, null, null, null)).Value);
            Assert.AreEqual(0, ((GridLength) converter.Convert(new object[2], null, null, null)).Value);
            Assert.AreEqual(0, ((GridLength) converter.Convert(new object[5], null, null, null)).Value);
            Assert.AreEqual(0, ((GridLength) converter.Convert(new object[] {"abc", null, null, null, null}, null, null, null)).Value);
            Assert.AreEqual(0, ((GridLength) converter.Convert(new object[] {200.0, "abc", null, null, null}, null, null, null)).Value);
            Assert.AreEqual(0, ((GridLength) converter.Convert(new object[] {200.0, true, null, null, null}, null, null, null)).Value);
            Assert.AreEqual(0, ((GridLength) converter.Convert(new object[] {200.0, true, "Left", null, null}, null, null, null)).Value);
            Assert.AreEqual(0, ((GridLength) converter.Convert(new object[] {200.0, true, DockLegendPosition.Right, null, null}, null, null, null)).Value);

            // With matching Left positions, flag true and a DockLegend, the GridLength carries the
            // input size unchanged: 200.0 in, 200.0 out.
            Assert.AreEqual(200.0, ((GridLength) converter.Convert(new object[] {200.0, true, DockLegendPosition.Left, DockLegendPosition.Left, myDockLegend}, null, null, null)).Value);

            // Each following line changes one slot of the valid input: mismatched positions, a
            // false flag, or a null size, flag, position or legend. Every such change gives a
            // zero-length GridLength.
            Assert.AreEqual(0, ((GridLength) converter.Convert(new object[] {200.0, true, DockLegendPosition.Left, DockLegendPosition.Right, myDockLegend}, null, null, null)).Value);
            Assert.AreEqual(0, ((GridLength) converter.Convert(new object[] {200.0, false, DockLegendPosition.Left, DockLegendPosition.Left, myDockLegend}, null, null, null)).Value);
            Assert.AreEqual(0, ((GridLength) converter.Convert(new object[] {null, true, DockLegendPosition.Left, DockLegendPosition.Left, myDockLegend}, null, null, null)).Value);
            Assert.AreEqual(0, ((GridLength) converter.Convert(new object[] {200.0, null, DockLegendPosition.Left, DockLegendPosition.Left, myDockLegend}, null, null, null)).Value);
            Assert.AreEqual(0, ((GridLength) converter.Convert(new object[] {200.0, true, null, DockLegendPosition.Left, myDockLegend}, null, null, null)).Value);
            Assert.AreEqual(0, ((GridLength) converter.Convert(new object[] {200.0, true, DockLegendPosition.Left, null, myDockLegend}, null, null, null)).Value);
            Assert.AreEqual(0, ((GridLength) converter.Convert(new object[] {200.0, true, DockLegendPosition.Left, DockLegendPosition.Left, null}, null, null, null)).Value);
        }

        [Test]
        [STAThread]
        public void ConvertBackTest()
        {
            // A null value gives four Binding.DoNothing entries, whatever state earlier tests may
            // have left in the shared converter.
            Assert.AreEqual(new[] {Binding.DoNothing, Binding.DoNothing, Binding.DoNothing, Binding.DoNothing}, converter.ConvertBack(null, null, null, null));

            // A fresh legend is created so each width and height below starts from a known object.
            myDockLegend = new DockLegend();

            // Convert is called only to give the converter a position and a legend; its result is
            // ignored. ConvertBack with a null value still gives the DoNothing array afterwards.
            converter.Convert(new object[] {0.0, true, DockLegendPosition.Left, DockLegendPosition.Left, myDockLegend}, null, null, null);
            Assert.AreEqual(new[] {Binding.DoNothing, Binding.DoNothing, Binding.DoNothing, Binding.DoNothing}, converter.ConvertBack(null, null, null, null));

            // Convert first sets Top as the current position. TopHeight is then reset to 0.0 so
            // the next assertion can show that ConvertBack changed it.
            converter.Convert(new object[] {0.0, true, DockLegendPosition.Top, DockLegendPosition.Top, myDockLegend}, null, null, null);
            myDockLegend.TopHeight = 0.0;
            Assert.AreEqual(0, myDockLegend.TopHeight);
            // ConvertBack takes the pixel GridLength of 33.0 and writes 33.0 into TopHeight, the
            // property chosen by the earlier Convert with Top.
            converter.ConvertBack(new GridLength(33.0, GridUnitType.Pixel), null, null, null);
            Assert.AreEqual(33.0, myDockLegend.TopHeight);

            // The same Convert, reset, ConvertBack sequence repeats for Right and RightWidth.
            // Without the Convert first, ConvertBack would still target the previous position.
            converter.Convert(new object[] {0.0, true, DockLegendPosition.Right, DockLegendPosition.Right, myDockLegend}, null, null, null);
            myDockLegend.RightWidth = 0.0;
            Assert.AreEqual(0, myDockLegend.RightWidth);
            converter.ConvertBack(new GridLength(33.0, GridUnitType.Pixel), null, null, null);
            Assert.AreEqual(33.0, myDockLegend.RightWidth);

            // For Bottom, the 33.0 written back lands in BottomHeight.
            converter.Convert(new object[] {0.0, true, DockLegendPosition.Bottom, DockLegendPosition.Bottom, myDockLegend}, null, null, null);
            myDockLegend.BottomHeight = 0.0;
            Assert.AreEqual(0, myDockLegend.BottomHeight);
            converter.ConvertBack(new GridLength(33.0, GridUnitType.Pixel), null, null, null);
            Assert.AreEqual(33.0, myDockLegend.BottomHeight);

            // Left is last: after Convert with Left, the 33.0 goes into LeftWidth.
            converter.Convert(new object[] {0.0, true, DockLegendPosition.Left, DockLegendPosition.Left, myDockLegend}, null, null, null);
            myDockLegend.LeftWidth = 0.0;
            Assert.AreEqual(0, myDockLegend.LeftWidth);
            converter.ConvertBack(new GridLength(33.0, GridUnitType.Pixel), null, null, null);
            Assert.AreEqual(33.0, myDockLegend.LeftWidth);
        }
    }
}
