// Written for this build: the first commit uses this view model of the chart common library but
// no part holds it. Only the members that its callers use.
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Charts.Common.Models;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    /// <summary>
    /// Reads and writes an annotation list's stored filter; the selected categories are kept as a
    /// "|"-separated list.
    /// </summary>
    public class AnnotationFilterViewModel
    {
        private const char Separator = '|';

        public AnnotationFilterViewModel(AnnotationFilterModel model)
        {
            Model = model;
        }

        public AnnotationFilterModel Model { get; }

        public string FilterString
        {
            get { return Model.FilterString; }
            set { Model.FilterString = value; }
        }

        public bool IsFilteredByRelatedEntities
        {
            get { return Model.IsFilteredByRelatedEntities; }
            set { Model.IsFilteredByRelatedEntities = value; }
        }

        public bool ShowComment
        {
            get { return Model.ShowComment; }
            set { Model.ShowComment = value; }
        }

        public List<string> SelectedCategories
        {
            get
            {
                return string.IsNullOrEmpty(Model.SelectedCategoryList)
                    ? new List<string>()
                    : Model.SelectedCategoryList.Split(Separator).ToList();
            }
            set { Model.SelectedCategoryList = value == null ? string.Empty : string.Join(Separator.ToString(), value); }
        }
    }
}
