using System.Collections;
using System.ComponentModel;
using System.Windows.Controls;

namespace Velroren.Production.Ofm.UI.Controls
{
    /// <summary>
    /// Sorts the catalog grid's templates by the column's value, as MySort does for variables.
    /// </summary>
    public class TemplateSort : IComparer
    {
        private readonly eGridHeadersEnum _column;
        private readonly int _direction;

        public TemplateSort(ListSortDirection direction, DataGridColumn column)
        {
            IOfmColumn ofmColumn = column as IOfmColumn;
            _column = ofmColumn == null ? eGridHeadersEnum.None : ofmColumn.ColumnType;
            _direction = direction == ListSortDirection.Ascending ? 1 : -1;
        }

        public int Compare(object x, object y)
        {
            return string.Compare(Key((CatalogTemplateItem)x), Key((CatalogTemplateItem)y), System.StringComparison.CurrentCulture) * _direction;
        }

        private string Key(CatalogTemplateItem template)
        {
            switch (_column)
            {
                case eGridHeadersEnum.CatalogValid: return template.Variables.IsValid.ToString();
                case eGridHeadersEnum.CatalogType: return template.AnalysisType;
                case eGridHeadersEnum.CatalogName: return template.Name;
                case eGridHeadersEnum.CatalogAuthor: return template.Author;
                case eGridHeadersEnum.CatalogDescription: return template.Description;
                case eGridHeadersEnum.CatalogOperation: return string.Join(", ", template.Operations);
                default: return null;
            }
        }
    }
}
