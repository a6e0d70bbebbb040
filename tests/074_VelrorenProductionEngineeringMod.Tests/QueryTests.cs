using System;
using System.Globalization;
using System.Threading;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Moq;
using Xunit;

namespace Velroren.Production.Engineering.Model.Infrastructure.Tests
{
    [Collection("NuSystem")]
    public class QueryTests : SystemFixture
    {
        [Fact]
        public void TopValueLimitsAColumnListOnAServerDatabase()
        {
            ServiceDirectory.AddService(typeof(IDatabaseService), Mock.Of<IDatabaseService>());
            var depth = new IOperand[] { new ValueOperand(new DataValue(QueryDataTypes.DOUBLE, 2500.5)) };
            Assert.Equal("TOP 3 2500.5", new AttributeExpression(false, false, 3, depth).Sql);
            Assert.Equal("DISTINCT TOP 3 2500.5", new AttributeExpression(false, true, 3, depth).Sql);
        }

        [Fact]
        public void InsertWithANullValueIsNotReusedForTheNextValue()
        {
            var well = Mock.Of<IEntityDefinition>(e => e.TableName == "Well");
            var depth = Mock.Of<IAttributeDefinition>(a => a.Name == "Depth");
            var insert = new InsertQuery(new[] { depth }, well,
                new IValueTypeOperand[] { new StructuredQueryFactory().CreateParameterOperand(0, QueryDataTypes.DOUBLE, "DOUBLE") });
            var value = new ValueOperand(new DataValue(QueryDataTypes.DOUBLE, 2500.5));

            Assert.Equal("INSERT INTO Well(Depth) VALUES ( p0 )", insert.GetSql(null, null, new IValueOperand[] { value }));
            Assert.Equal("INSERT INTO Well(Depth) VALUES (NULL)", insert.GetSql(null, null, new IValueOperand[] { new ValueOperand(null) }));
            Assert.Equal("INSERT INTO Well(Depth) VALUES ( p0 )", insert.GetSql(null, null, new IValueOperand[] { value }));
        }

        [Fact]
        public void LiteralsAreWrittenTheSameInEveryCulture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal("2500.5", new ValueOperand(new DataValue(QueryDataTypes.DOUBLE, 2500.5)).Sql);
                Assert.Equal(" '03/01/2024 14:05:00' ", new ValueOperand(new DataValue(QueryDataTypes.DATE, new DateTime(2024, 3, 1, 14, 5, 0))).Sql);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
