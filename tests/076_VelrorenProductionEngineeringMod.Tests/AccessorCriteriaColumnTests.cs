using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Moq;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Xunit;

namespace Velroren.Production.Engineering.Model.StandardDomain.Tests
{
    /// <summary>A query on a property filters on the column that the accessor reads for that property.</summary>
    public class AccessorCriteriaColumnTests
    {
        private static string ReadColumn(Type accessor, string property)
        {
            var args = new object[] { property, null, null };
            accessor.GetMethod("GetPartAndAttributeForProperty", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(FormatterServices.GetUninitializedObject(accessor), args);
            return ((IList<string>)args[2]).Single();
        }

        private static List<string> QueriedColumns(Type accessor, AbstractQueryCriteria criteria, List<IConditional> conditions = null)
        {
            var columns = new List<string>();
            var entity = new Mock<IEntityDefinition> { DefaultValue = DefaultValue.Mock };
            entity.Setup(e => e.GetAttribute(It.IsAny<string>())).Callback<string>(columns.Add).Returns(() => Mock.Of<IAttributeDefinition>());
            var model = new Mock<IModel> { DefaultValue = DefaultValue.Mock };
            model.Setup(m => m.GetEntity(It.IsAny<string>())).Returns(entity.Object);
            var processor = (AbstractQueryProcessor)Activator.CreateInstance(accessor.GetNestedType("QueryProcessor", BindingFlags.NonPublic), model.Object);
            processor.MakeQueryFromCriteria(criteria, conditions ?? new List<IConditional>(), new List<IValueOperand>());
            return columns;
        }

        private static IEnumerable<string> Tables(IConditional condition)
        {
            var both = condition as IBinaryConditional;
            if (both != null)
                return Tables(both.Conditional).Concat(Tables(both.SecondConditional));
            var predicate = (IBinaryPredicate)condition;
            return new[] { predicate.Operand, predicate.SecondOperand }.OfType<IAttributeOperand>().Select(o => o.SimpleTableReference.CorrelationName);
        }

        [Fact]
        public void KeywordsAreFilteredAndOrderedOnTheKeywordsColumn()
        {
            var criteria = new EngineKeywordsAccessor.QueryCriteria { Keywords = new QueryConstraint<string>("PVT") { Ordering = Ordering.Ascending } };

            var keywords = ReadColumn(typeof(EngineKeywordsSeabedImplAccessor), "Keywords");

            // One for the filter, one for the ordering.
            Assert.Equal(2, QueriedColumns(typeof(EngineKeywordsSeabedImplAccessor), criteria).Count(c => c == keywords));
        }

        [Fact]
        public void ThePumpCatalogIsFilteredOnTheColumnItIsReadFrom()
        {
            var criteria = new ESPDesignOperationAccessor.QueryCriteria { PumpCatalogData = QueryConstraint<ESPCatalogData>.IsNull() };

            Assert.Contains(ReadColumn(typeof(ESPDesignOperationSeabedImplAccessor), "PumpCatalogData"), QueriedColumns(typeof(ESPDesignOperationSeabedImplAccessor), criteria));
        }

        [Fact]
        public void AConnectionsEquipmentIsMatchedOnANetworkElementRowJoinedToTheConnection()
        {
            var junction = (Junction)FormatterServices.GetUninitializedObject(typeof(Junction));
            ((IDomainObject)junction).Implementation = Mock.Of<IImplJunction>(j => j.Id == 7);
            var conditions = new List<IConditional>();

            QueriedColumns(typeof(ConnectionSeabedImplAccessor), new ConnectionAccessor.QueryCriteria { EndEquipment = junction, StartEquipment = junction }, conditions);

            // In each condition the network element row and the connection row have a table of their own.
            Assert.Equal(new[] { 2, 2 }, conditions.Select(c => Tables(c).Distinct().Count()));
        }
    }
}
