using System.Linq;
using System.Xml;
using Velroren.Production.Types;
using Velroren.Production.Types.Impl;
using Xunit;

namespace Velroren.Production.Types.Tests
{
    /// <summary>
    /// The catalog is one shared instance, so every test that changes it sits in this class and
    /// puts back what it added.
    /// </summary>
    public class ParameterCatalogTests
    {
        static readonly IParameterCatalog Catalog = ParameterCatalogFactory.GetCatalog();

        static IFacet Facet(FacetGroupType type, string id)
        {
            return Catalog.GetFacetGroup(type).GetFacet(id);
        }

        [Fact]
        public void GetCatalog_LoadsTheStandardParametersWithTheirFacets()
        {
            Assert.Same(Catalog, ParameterCatalogFactory.GetCatalog());
            Assert.Equal(ParameterGroupType.Standard, Catalog.GetParameterGroup("StdParameter").GroupType);
            foreach (var type in new[] { FacetGroupType.Property, FacetGroupType.Aggregation, FacetGroupType.Frequency,
                         FacetGroupType.Product, FacetGroupType.Measure, FacetGroupType.Condition })
                Assert.NotEmpty(Catalog.GetFacetGroup(type).Facets);

            var oil = Catalog.GetParameter("StdParameterMeasuredDailyOilRate");
            Assert.Equal("Measured Daily Oil Rate", oil.DisplayName);
            Assert.Equal("FacetProductOil", oil.GetFacet(FacetGroupType.Product).Id);
            Assert.Equal("FacetMeasureRate", oil.GetFacet(Catalog.GetFacetGroup("FacetGroupMeasure")).Id);
            Assert.Equal("Frequency", Catalog.GetFacetGroup(FacetGroupType.Frequency).DisplayName);
            Assert.Null(Catalog.GetParameter("StdParameterNoSuchThing"));
        }

        [Fact]
        public void QueryParameters_NeedsEveryGroupAskedForAndTakesAnyFacetWithinOne()
        {
            var oil = Facet(FacetGroupType.Product, "FacetProductOil");
            var gas = Facet(FacetGroupType.Product, "FacetProductGas");
            var rate = Facet(FacetGroupType.Measure, "FacetMeasureRate");
            var daily = Facet(FacetGroupType.Frequency, "FacetFrequencyDaily");

            var oilDaily = Catalog.QueryParameters(new[] { oil, rate, daily }).ToList();
            Assert.Contains(Catalog.GetParameter("StdParameterMeasuredDailyOilRate"), oilDaily);
            Assert.All(oilDaily, p => Assert.Equal("FacetProductOil", p.GetFacet(FacetGroupType.Product).Id));
            Assert.DoesNotContain(Catalog.GetParameter("StdParameterMeasuredDailyOilVolume"), oilDaily);

            var either = Catalog.QueryParameters(new[] { oil, gas, rate, daily }).ToList();
            Assert.Contains(Catalog.GetParameter("StdParameterAllocatedDailyGasRate"), either);
            Assert.True(either.Count > oilDaily.Count);

            Assert.Equal(Catalog.Parameters.Count(), Catalog.QueryParameters(new IFacet[0]).Count());
        }

        [Fact]
        public void CustomParameters_AreAddedToTheStandardGroupAndOnlyTheyCanBeRemoved()
        {
            var custom = Catalog.AddCustomParameter("MyOilRate");
            try
            {
                Assert.True(custom.IsCustom);
                Assert.Equal("MyOilRate", custom.DisplayName);
                Assert.Same(custom, Catalog.AddTemporaryParameter("MyOilRate"));
                Assert.True(custom.IsTemporary);
                Assert.Null(Catalog.AddCustomParameter(""));

                // A built-in parameter handed back is neither marked custom nor removable.
                var builtIn = Catalog.AddCustomParameter("StdParameterDailyOilRate");
                Assert.False(builtIn.IsCustom);
                Catalog.RemoveCustomParameter(builtIn);
                Assert.Same(builtIn, Catalog.GetParameter("StdParameterDailyOilRate"));

                // A facet of a group type the parameter already has replaces the old one.
                custom.AddFacet(Facet(FacetGroupType.Product, "FacetProductOil"));
                custom.AddFacet(Facet(FacetGroupType.Product, "FacetProductGas"));
                Assert.Equal("FacetProductGas", custom.Facets.Single().Id);
            }
            finally
            {
                Catalog.RemoveCustomParameter(custom);
            }
            Assert.Null(Catalog.GetParameter("MyOilRate"));
        }

        [Fact]
        public void Load_AddsNewGroupsAndSkipsKnownOnes()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<ParameterCatalog><FacetGroups>" +
                        "<FacetGroup FacetGroupName='FacetGroupProduct'><Facets><Facet FacetName='FacetProductNew'/></Facets></FacetGroup>" +
                        "<FacetGroup FacetGroupName='SiteFacets'><Facets><Facet FacetName='North'/></Facets></FacetGroup>" +
                        "</FacetGroups><ParameterGroups><ParameterGroup ParameterGroupName='SiteParameters'><Parameters>" +
                        "<Parameter ParameterName='NorthOil'><FacetReference FacetGroup='FacetGroupProduct' Facet='FacetProductOil'/>" +
                        "<FacetReference FacetGroup='SiteFacets' Facet='North'/><FacetReference FacetGroup='Nowhere' Facet='X'/></Parameter>" +
                        "</Parameters></ParameterGroup></ParameterGroups></ParameterCatalog>");

            Catalog.Load(doc.DocumentElement);

            Assert.Null(Catalog.GetFacetGroup(FacetGroupType.Product).GetFacet("FacetProductNew"));
            Assert.Equal(FacetGroupType.Unknown, Catalog.GetFacetGroup("SiteFacets").GroupType);
            var north = Catalog.GetParameterGroup("SiteParameters").GetParameter("NorthOil");
            Assert.Equal(new[] { "FacetProductOil", "North" }, north.Facets.Select(f => f.Id));
            Assert.Same(north, Catalog.GetParameter("NorthOil"));
            Assert.Equal(ParameterGroupType.Unknown, north.ParameterGroup.GroupType);
        }

        [Fact]
        public void ParameterTagState_RestoresTheTagsItCaptured()
        {
            var oil = Catalog.GetParameter("StdParameterDailyOilRate");
            oil.Tag = "chart 1";
            var state = Catalog.ParameterTagState;
            oil.Tag = "chart 2";

            Catalog.ParameterTagState = "not a state";
            Assert.Equal("chart 2", oil.Tag);
            Catalog.ParameterTagState = state;
            Assert.Equal("chart 1", oil.Tag);
            oil.Tag = null;
        }
    }
}
