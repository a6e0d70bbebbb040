// Written for this build: the first commit uses this row of the annotation dialog but no part
// holds it (the charts' AnnotationViewModel wraps a saved annotation; this one holds a new
// annotation until it is saved). Only the members that its callers use.
using System;
using System.Collections.Generic;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Common.Controls.AnnotationControl
{
    /// <summary>
    /// One annotation being written in the annotation dialog, with the choices of type, priority
    /// and status it offers.
    /// </summary>
    public class AnnotationViewModel : ViewModelBase
    {
        private bool isSelected;

        public int RowId { get; set; }

        public string EntityName { get; set; }

        public string EntityCategory { get; set; }

        public string AnnotationTypeName { get; set; }

        public string AnnotationPriorityName { get; set; }

        public string AnnotationStatusName { get; set; }

        public string Comment { get; set; }

        public string EntityComment { get; set; }

        public string BriefDescription { get; set; }

        public string Recipient { get; set; }

        public string UrlName { get; set; }

        public string Url { get; set; }

        public string UserName { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public IEnumerable<AnnotationType> AnnotationTypes { get; set; }

        public IEnumerable<AnnotationPriority> AnnotationPriorities { get; set; }

        public IEnumerable<AnnotationStatus> AnnotationStatuses { get; set; }

        /// <summary>
        /// True for the row that follows the current entity.
        /// </summary>
        public bool IsCurrentEntity { get; set; }

        public bool IsSelected
        {
            get { return isSelected; }
            set { Set(ref isSelected, value); }
        }
    }
}
