using System;
using System.Linq.Expressions;
using Moq;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Views.Catalog;
using Xunit;

namespace Velroren.Production.Engineering.Views.Tests
{
    /// <summary>
    /// The catalog editors that the catalog lists open (their factories hand in the catalog
    /// service), edited as their dialogs edit them: through their properties.
    /// </summary>
    [Collection("NuSystem")]
    public class CatalogEditorTests : IClassFixture<DesktopStart>
    {
        [Fact]
        public void EditingAPipesDiameterMakesTheWallHalfTheirDifference()
        {
            var catalog = new Mock<ICatalogDataService>();
            catalog.Setup(c => c.Get(It.IsAny<Expression<Func<Pipeline, bool>>>(), false))
                .Returns(new[] { new Pipeline { ID = 7, OutsideDiameter = 0.2, InsideDiameter = 0.18, WallThickness = 0.01 } });
            var editor = new FlowlineEditorModel(catalog.Object, 7);

            editor.OutsideDiameter = 0.22;
            Assert.Equal(0.02, editor.WallThickness, 12);
            editor.InsideDiameter = 0.2;
            Assert.Equal(0.01, editor.WallThickness, 12);
        }

        [Fact]
        public void AGunsExplosiveMassReadsBackInTheKilogramsItWasWrittenIn()
        {
            var editor = new GunSystemCatalogEditorViewModel(Mock.Of<ICatalogDataService>(), Mock.Of<IValidationService>(), null);

            editor.ExplosiveMass = 0.0227;
            Assert.Equal(0.0227, editor.ExplosiveMass.Value, 12);
        }
    }
}
