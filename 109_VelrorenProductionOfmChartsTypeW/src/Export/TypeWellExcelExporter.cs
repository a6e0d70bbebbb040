// Written for this build: the first commit's type well manager exports type wells to Excel
// workbooks (".xlsx", or ".xls" for Excel 97-2003) through this class but no part holds it. It
// writes them with NPOI.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Velroren.Production.Ofm.Charts.Common.Utilities;
using Velroren.Production.Ofm.Common.Models;

namespace Velroren.Production.Ofm.Charts.TypeWellManager
{
    /// <summary>
    /// Writes type wells to a workbook: one row a type well, under a header row: its identifier,
    /// category, frequency, regression, EUR, duration, who saved it when, its comments, then the
    /// parameters of its first segment (one column a parameter name).
    /// </summary>
    public class TypeWellExcelExporter : ITypeWellExporter
    {
        private readonly List<TypeWellResult> typeWells = new List<TypeWellResult>();

        /// <summary>".xls" writes an Excel 97-2003 workbook; anything else an ".xlsx" one.</summary>
        public string Format { get; set; } = ".xlsx";

        public bool AddTypeWell(TypeWellResult result)
        {
            if (result?.Identifier == null || typeWells.Any(x => x.Identifier.Equals(result.Identifier)))
            {
                return false;
            }
            typeWells.Add(result);
            return true;
        }

        public void ExportToFile(string filePath)
        {
            IWorkbook workbook = Format == ".xls" ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
            var sheet = workbook.CreateSheet("Type Wells");
            var parameterNames = typeWells.SelectMany(Parameters).Select(x => x.Name).Distinct().ToList();
            var header = new[]
            {
                "Name", "Version", "Phase", "PType", "Category", "Frequency", "Regression", "EUR", "EUR Unit", "Duration",
                "Last Updated By", "Time Stamp", "Comments1", "Comments2", "Comments3", "Comments4", "Comments5",
                "Comments6", "Comments7", "Comments8"
            };
            SetRow(sheet.CreateRow(0), header.Concat(parameterNames).Cast<object>());

            for (var i = 0; i < typeWells.Count; i++)
            {
                var result = typeWells[i];
                var parameters = Parameters(result).ToDictionary(x => x.Name, x => (object)x.Value);
                var values = new object[]
                {
                    result.Identifier.Name, result.Identifier.Version, result.Identifier.Phase, result.Identifier.PType,
                    result.Category, result.Frequency, result.RegressionMethod, result.Eur, result.Eur_unit, result.Duration,
                    result.LastUpdatedBy, result.TimeStamp.ToString("s")
                }.Concat(TypeWellFile.Comments(result))
                 .Concat(parameterNames.Select(x => parameters.TryGetValue(x, out var value) ? value : null));
                SetRow(sheet.CreateRow(i + 1), values);
            }

            using (var stream = File.Create(filePath))
            {
                workbook.Write(stream);
            }
        }

        private static IEnumerable<Api.Dca.ForecastParameter> Parameters(TypeWellResult result)
        {
            return result.Segments?.FirstOrDefault()?.Parameters ?? Enumerable.Empty<Api.Dca.ForecastParameter>();
        }

        private static void SetRow(IRow row, IEnumerable<object> values)
        {
            var column = 0;
            foreach (var value in values)
            {
                var cell = row.CreateCell(column++);
                if (value is double number)
                {
                    cell.SetCellValue(number);
                }
                else if (value != null)
                {
                    cell.SetCellValue(value.ToString());
                }
            }
        }
    }
}
