using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Common.Dashboard;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.ViewModels;
using System;
using System.Collections.Generic;

namespace Velroren.Production.Ofm.Common.Interfaces
{
    /// <summary>
    /// Interface representing an annotation service receiver.
    /// </summary>
    public interface IAnnotationServiceReceiver : IServiceReceiver
    {
        /// <summary>
        /// Gets the annotation service provider to be used for communicating with the annotation providers.
        /// </summary>
        IAnnotationServiceProvider AnnotationServiceProvider { get; }

        /// <summary>
        /// Gets a value indicating whether the annotations are visible.
        /// </summary>
        AnnotationDisplayState IsAnnotationsVisible { get; }

        /// <summary>
        /// Sets or gets the annotations.
        /// </summary>
        IEnumerable<IAnnotationModel> AssociatedAnnotations { get; set; }
        /// <summary>
        /// Gets the flag to indicate whether date time range have been initialized.
        /// </summary>
        bool HasValidDateTimeRange { get; }
        /// <summary>
        /// Gets a value of minimum date.
        /// </summary>
        DateTime MinDate { get; }
        /// <summary>
        /// Gets a value of maximum date.
        /// </summary>
        DateTime MaxDate { get; }

        /// <summary>
        /// Gets the annotations view model for this receiver. Like the date range members, it is
        /// read-only through this interface. AssociatedAnnotations is the only member here that
        /// callers can set.
        /// </summary>
        AnnotationsViewModel AnnotationsViewModel { get; }

        /// <summary>
        /// Occurs when an annotation relation changes.
        /// </summary>
        event EventHandler AnnotationRelatedChanged;

        /// <summary>
        /// Gets the related entities valid for this service receiver.
        /// </summary>
        /// <param name="filteredCategories">The list of filtered categories</param>
        /// <returns>The list of related entities valid for this service receiver.</returns>
        IList<Entity> GetRelatedEntities(IList<string> filteredCategories);
    }
}
