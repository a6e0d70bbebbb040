/*
 * Checks the converter that computes a vertical arrow value from a double, steered by a string
 * parameter. Null, a string value or a missing parameter should give Binding.DoNothing. With
 * "Bottom", 140.0 should give 40.0 and 99.9 should give Binding.DoNothing. "Top" and unrecognised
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
    public class YArrowConverterTest
    {
        /// <summary>
        /// This instance is shared by the tests below; it keeps no state that these tests depend
        /// on.
        /// </summary>
        private readonly YArrowConverter converter = new YArrowConverter();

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

            Assert.IsTrue(converter.ProvideValue(serviceProvider) is YArrowConverter);
        }

        [Test]
        [STAThread]
        public void NumberOfValuesTest()
        {
            // Without a parameter, null, a string and even a valid double such as 146.0 all give
            // Binding.DoNothing.
            Assert.AreEqual(Binding.DoNothing, converter.Convert(null, null, null, null));
            Assert.AreEqual(Binding.DoNothing, converter.Convert("abc", null, null, null));
            Assert.AreEqual(Binding.DoNothing, converter.Convert(146.0, null, null, null));

            // An unrecognised parameter gives the same 50.0 as "Top".
            Assert.AreEqual(50.0, converter.Convert(140.0, null, "nonsense", null));
            // For "Bottom" the input matters: 140.0 gives 40.0, while 99.9 gives
            // Binding.DoNothing.
            Assert.AreEqual(40.0, converter.Convert(140.0, null, "Bottom", null));
            Assert.AreEqual(Binding.DoNothing, converter.Convert(99.9, null, "Bottom", null));
            Assert.AreEqual(50.0, converter.Convert(140.0, null, "Top", null));
        }

        [Test]
        public void ConvertBackTest()
        {
            // ConvertBack should throw NotImplementedException.
            Assert.Throws<NotImplementedException>(() => converter.ConvertBack(null, null, null, null));
        }
    }
}
