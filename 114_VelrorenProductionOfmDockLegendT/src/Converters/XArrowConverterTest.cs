/*
 * Checks the converter that computes a horizontal arrow value from a double, steered by a string
 * parameter. With no parameter or a non-double value, the result should be Binding.DoNothing. With
 * "Right", 146.0 should give 46.0 and 99.9 should give Binding.DoNothing. "Left" and unrecognised
 * text should give 50.0.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Data;
using NUnit.Framework;
using Velroren.Production.Ofm.DockLegend.Converters;
using Velroren.Production.Ofm.DockLegend.Testing.Support;

namespace Velroren.Production.Ofm.DockLegend.Testing.Converters
{
    [ExcludeFromCodeCoverage]
    [TestFixture]
    public class XArrowConverterTest
    {
        /// <summary>
        /// This instance is shared by the tests below; it keeps no state that these tests depend
        /// on.
        /// </summary>
        private readonly XArrowConverter converter = new XArrowConverter();

        [OneTimeSetUp]
        [STAThread]
        public void Setup()
        {
        }

        [Test]
        public void ProvideValueTest()
        {
            // The provider's IProvideValueTarget is null; only the returned type is checked.
            var serviceProvider = new ServiceProviderDummy(null);

            Assert.IsTrue(converter.ProvideValue(serviceProvider) is XArrowConverter);
        }

        [Test]
        [STAThread]
        public void NumberOfValuesTest()
        {
            // Without a parameter, even a valid double such as 146.0 gives Binding.DoNothing, as
            // do null and a string.
            Assert.AreEqual(Binding.DoNothing, converter.Convert(null, null, null, null));
            Assert.AreEqual(Binding.DoNothing, converter.Convert("abc", null, null, null));
            Assert.AreEqual(Binding.DoNothing, converter.Convert(146.0, null, null, null));

            // An unrecognised parameter gives the same 50.0 as "Left".
            Assert.AreEqual(50.0, converter.Convert(146.0, null, "nonsense", null));
            // For "Right" the input matters: 146.0 gives 46.0, while 99.9 gives Binding.DoNothing.
            Assert.AreEqual(46.0, converter.Convert(146.0, null, "Right", null));
            Assert.AreEqual(Binding.DoNothing, converter.Convert(99.9, null, "Right", null));
            Assert.AreEqual(50.0, converter.Convert(146.0, null, "Left", null));
        }

        [Test]
        public void ConvertBackTest()
        {
            // ConvertBack should throw NotImplementedException.
            Assert.Throws<NotImplementedException>(() => converter.ConvertBack(null, null, null, null));
        }
    }
}
