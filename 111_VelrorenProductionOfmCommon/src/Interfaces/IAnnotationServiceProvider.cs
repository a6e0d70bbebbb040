using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Dashboard;
using System.Collections.Generic;
using System;

namespace Velroren.Production.Ofm.Common.Interfaces
{
    /// <summary>
    /// Provides communication to the service receivers.
    /// </summary>
    public interface IAnnotationServiceProvider : Dashboard.IServiceProvider
    {
        /// <summary>
        /// Adds a Service Receiver.
        /// </summary>
        /// <param name="receiver">The new receiver</param>
        void AddAnnotationServiceReceiver(IAnnotationServiceReceiver receiver);

        /// <summary>
        /// Removes a Service Receiver.
        /// </summary>
        /// <param name="receiver">The receiver to remove.</param>
        void RemoveAnnotationServiceReceiver(IAnnotationServiceReceiver receiver);

        /// <summary>
        /// Gets a value indicating whether the annotation Add is enabled.
        /// </summary>
        bool IsAddEnabled { get; }

        /// <summary>
        /// Adds Annotation for the given well.
        /// </summary>
        /// <param name="entityName">Name of the entity for which annotation is placed.</param>
        /// <param name="categoryName">Category name of the entity for which annotation is placed.</param>
        /// <param name="annotationType">Type of the annotation.</param>
        /// <param name="annotationPriority">Priority of the annotation.</param>
        /// <param name="annotationStatus">Status of the annotation.</param>
        /// <param name="comments">Annotation comments.</param>
        /// <param name="entityComments">Entity comments.</param>
        /// <param name="briefDescription">Brief description.</param>
        /// <param name="urlName">Name of the URL.</param>
        /// <param name="url">The URL.</param>
        /// <param name="recipient">Email address for recipient.</param>
        /// <param name="startDate">The start date.</param>
        /// <param name="endDate">The end date.</param>
        void AddAnnotation(string entityName, string categoryName, global::Velroren.Production.Ofm.Api.AnnotationType annotationType, global::Velroren.Production.Ofm.Api.AnnotationPriority annotationPriority, global::Velroren.Production.Ofm.Api.AnnotationStatus annotationStatus,
                                              string comments, string entityComments, string briefDescription, string urlName, string url, string recipient, DateTime startDate, DateTime endDate);

        /// <summary>
        /// Gets Annotations for appropriate <paramref name="serviceReceiver" />.
        /// </summary>
        /// <param name="serviceReceiver">The service receiver for which annotations are requested.</param>
        /// <returns>The collection of annotations.</returns>
        IList<IAnnotationModel> GetAnnotations(IServiceReceiver serviceReceiver);
   }
}
