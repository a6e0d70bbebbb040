using System.Linq;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Xunit;

namespace Velroren.Production.Ofm.Charts.Common.Tests
{
    /// <summary>
    /// The view model lists that mirror a chart's stored lists (curves, entities).
    /// </summary>
    public class ChartListTests
    {
        [Fact]
        public void List_view_model_follows_its_stored_list_through_a_clear()
        {
            var factory = new OfmViewModelFactory();
            factory.RegisterTypeWithViewModel(typeof(EntityIdentifier), typeof(EntityIdentifierViewModel));
            var stored = new OfmList<EntityIdentifier>();
            stored.Add(new EntityIdentifier("W1", "W1", "Completion", "Completion"));
            var list = new OfmListViewModel(factory, stored);

            stored.Clear();
            stored.Add(new EntityIdentifier("W2", "W2", "Completion", "Completion"));

            Assert.Equal(new[] { "W2" }, list.Select(x => ((EntityIdentifier)x.OfmModel).EntityName));
        }
    }
}
