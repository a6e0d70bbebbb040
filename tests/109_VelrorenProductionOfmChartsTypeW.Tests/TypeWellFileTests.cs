using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Charts.TypeWellManager;
using Velroren.Production.Ofm.Common.Models;
using Xunit;

namespace Velroren.Production.Ofm.Charts.TypeWellManager.Tests
{
    /// <summary>
    /// The type well manager's export and import of type wells: its own type well files and Excel
    /// workbooks.
    /// </summary>
    public class TypeWellFileTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "tpw-" + Guid.NewGuid().ToString("N"));

        public TypeWellFileTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void Exported_type_wells_import_back_with_their_parameters_comments_and_wells()
        {
            var file = Path.Combine(folder, "wells.tpw");
            var exporter = new TypeWellExporter();
            exporter.AddTypeWell(TypeWell("Bakken", "P50", 120000, 900, 0.08, 1.1));
            exporter.AddTypeWell(TypeWell("Bakken", "P90", null, 400, 0.1, 0.9));
            exporter.ExportToFile(file);

            var imported = new TypeWellImporter().ImportFromFile(file);

            Assert.Equal(new[] { "P50", "P90" }, imported.Select(x => x.Identifier.PType));
            var p50 = imported[0];
            Assert.Equal(new TypeWellIdentifier { Name = "Bakken", Version = "1", Phase = "Oil", PType = "P50" }, p50.Identifier);
            Assert.Equal(120000, p50.Eur);
            Assert.Null(imported[1].Eur);
            Assert.Equal(new[] { "W1", "W2" }, p50.Entities);
            Assert.Equal("first", p50.Comments1);
            Assert.Equal("eighth", p50.Comments8);
            Assert.Equal(new DateTime(2021, 5, 4, 10, 30, 0), p50.TimeStamp);
            var segment = p50.Segments.Single();
            Assert.Equal(ForecastMethod.Arps, segment.RegressionName);
            Assert.Equal(new[] { "qi", "Di", "b" }, segment.Parameters.Select(x => x.Name));
            Assert.Equal(0.08, segment.GetParameter("Di").Value);
            Assert.Equal("bbl/d", segment.GetParameter("qi").Unit);
        }

        [Fact]
        public void A_type_well_is_exported_once_and_a_file_of_another_kind_is_refused()
        {
            var exporter = new TypeWellExporter();
            Assert.True(exporter.AddTypeWell(TypeWell("A", "P10", 1, 10, 0.1, 1)));
            Assert.False(exporter.AddTypeWell(TypeWell("A", "P10", 2, 20, 0.2, 1)));

            var other = Path.Combine(folder, "other.tpw");
            File.WriteAllText(other, "{ \"Wells\": [] }");
            Assert.Throws<InvalidDataException>(() => new TypeWellImporter().ImportFromFile(other));
        }

        [Theory]
        [InlineData(".xlsx")]
        [InlineData(".xls")]
        public void Excel_export_writes_a_row_a_type_well_with_a_column_a_parameter(string format)
        {
            var file = Path.Combine(folder, "wells" + format);
            var exporter = new TypeWellExcelExporter { Format = format };
            exporter.AddTypeWell(TypeWell("Eagle", "P10", 5000, 700, 0.05, 1.2));
            exporter.ExportToFile(file);

            IWorkbook workbook;
            using (var stream = File.OpenRead(file))
            {
                workbook = format == ".xls" ? (IWorkbook)new HSSFWorkbook(stream) : new XSSFWorkbook(stream);
            }
            var sheet = workbook.GetSheetAt(0);
            var header = sheet.GetRow(0).Cells.Select(x => x.StringCellValue).ToList();
            var row = sheet.GetRow(1);

            Assert.Equal("Eagle", row.GetCell(header.IndexOf("Name")).StringCellValue);
            Assert.Equal(5000, row.GetCell(header.IndexOf("EUR")).NumericCellValue);
            Assert.Equal(0.05, row.GetCell(header.IndexOf("Di")).NumericCellValue);
            Assert.Equal(1.2, row.GetCell(header.IndexOf("b")).NumericCellValue);
        }

        private static TypeWellResult TypeWell(string name, string pType, double? eur, double qi, double di, double b)
        {
            return new TypeWellResult
            {
                Identifier = new TypeWellIdentifier { Name = name, Version = "1", Phase = "Oil", PType = pType },
                Category = "Completion",
                Entities = new List<string> { "W1", "W2" },
                Frequency = "Monthly",
                RegressionMethod = "Arps",
                LastUpdatedBy = "me",
                TimeStamp = new DateTime(2021, 5, 4, 10, 30, 0),
                Duration = 240,
                Eur = eur,
                Eur_unit = "bbl",
                Comments1 = "first",
                Comments8 = "eighth",
                Segments = new List<TypeWellResultSegment>
                {
                    new TypeWellResultSegment
                    {
                        Index = 1,
                        RegressionName = ForecastMethod.Arps,
                        Parameters = new List<ForecastParameter>
                        {
                            new ForecastParameter("qi", "qi", qi, "bbl/d"),
                            new ForecastParameter("Di", "Di", di, "1/month"),
                            new ForecastParameter("b", "b", b, string.Empty)
                        }
                    }
                }
            };
        }
    }
}
