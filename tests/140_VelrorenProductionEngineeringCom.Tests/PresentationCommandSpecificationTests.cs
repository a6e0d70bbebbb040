using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Xunit;

namespace Velroren.Production.Engineering.Common.Tests
{
    public class PresentationCommandSpecificationTests
    {
        /// <summary>
        /// The model tree's menu (array: false, runOnly: true) offers only the commands that create
        /// no item; the default menu offers those that do too, unless editing is not allowed.
        /// </summary>
        [Fact]
        public void A_run_only_or_read_only_menu_offers_no_command_that_creates_an_item()
        {
            var runOnly = new PresentationCommandSpecification(array: false, runOnly: true);
            Assert.True(runOnly.CanAcceptModelItemType(ModelItemType.Unknown));
            Assert.False(runOnly.CanAcceptModelItemType(ModelItemType.Junction));

            Assert.True(PresentationCommandSpecification.Default.CanAcceptModelItemType(ModelItemType.Junction));
            Assert.False(new PresentationCommandSpecification { AllowEdit = false }.CanAcceptModelItemType(ModelItemType.Source));
        }
    }
}
