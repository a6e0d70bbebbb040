using System;
using System.Reflection;
using Moq;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Xunit;

namespace Velroren.Production.Engineering.Model.StandardDomain.Tests
{
    /// <summary>The select queries an accessor keeps for the metamodel of the data source it last served.</summary>
    public class AccessorQueryCacheTests
    {
        private static readonly Mock<IStructuredQueryFactory> Factory = new Mock<IStructuredQueryFactory> { DefaultValue = DefaultValue.Mock };

        private static object Query(Type accessor, string method, IModel model)
        {
            return accessor.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { model, Factory.Object });
        }

        [Theory]
        [InlineData(typeof(BoreholeGeothermalSurveySeabedImplAccessor), "GetCompatibleRootPartQuery", "GetFindAllQuery")]
        [InlineData(typeof(DownholeLocationSeabedImplAccessor), "getStarfishSelectQuery0", "getStarfishSelectQuery")]
        public void AQueryIsRebuiltForANewMetamodelAfterTheAccessorsOtherQuery(Type accessor, string query, string other)
        {
            Factory.Setup(f => f.CreateSelectQuery(It.IsAny<IAttributeExpression>(), It.IsAny<ITableReference>(), It.IsAny<IConditional>(), It.IsAny<IOrderSpecification[]>())).Returns(() => Mock.Of<ISelectQuery>());
            var first = new Mock<IModel> { DefaultValue = DefaultValue.Mock }.Object;
            var second = new Mock<IModel> { DefaultValue = DefaultValue.Mock }.Object;

            var stale = Query(accessor, query, first);
            Query(accessor, other, second);

            Assert.NotSame(stale, Query(accessor, query, second));
        }
    }
}
