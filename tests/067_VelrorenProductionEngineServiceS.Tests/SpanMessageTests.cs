using System.Linq;
using Velroren.Production.EngineService.SPAN;
using Xunit;
using static Velroren.Production.EngineService.Tests.AvroRecords;

namespace Velroren.Production.EngineService.SPAN.Tests
{
    public class SpanMessageTests
    {
        [Fact]
        public void SpanRequestAndResponse_KeepTheirFieldsOnTheWire()
        {
            var request = New<SPANRequestMessage>();
            request.Gun.GunDiameter = 3.375;
            request.Gun.ChargeNumber = 7;
            request.Gun.LinerType = "Deep penetrating";
            var casing = New<TubularData>();
            casing.Name = "Production casing";
            casing.CasingGrade = 5;
            request.Casings.Add(casing);
            request.Well.WellDiameter = 8.5;

            var readRequest = RoundTrip(request);

            Assert.Equal(3.375, readRequest.Gun.GunDiameter);
            Assert.Equal(7, readRequest.Gun.ChargeNumber);
            Assert.Equal("Deep penetrating", readRequest.Gun.LinerType);
            Assert.Equal("Production casing", readRequest.Casings.Single().Name);
            Assert.Equal(5, readRequest.Casings.Single().CasingGrade);
            Assert.Equal(8.5, readRequest.Well.WellDiameter);

            var response = New<SPANResponseMessage>();
            response.CasingNames.Add("Production casing");
            response.TotalPenetration.Add(31.2);
            response.AverageTotalPenetration = 31.2;
            response.EngineErrorMessages.items.Add(new SpanErrorMessageItem { code = 12, message = "Standoff out of range" });

            var readResponse = RoundTrip(response);

            Assert.Equal("Production casing", readResponse.CasingNames.Single());
            Assert.Equal(31.2, readResponse.TotalPenetration.Single());
            Assert.Equal(31.2, readResponse.AverageTotalPenetration);
            Assert.Equal(12, readResponse.EngineErrorMessages.items.Single().code);
        }
    }
}
