using Velroren.Production.Ofm.Common.Dashboard;
using Velroren.Production.Ofm.Common.Models;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Media;

namespace Velroren.Production.Ofm.Common.Interfaces
{
    /// <summary>
    /// Interface for AnnotationModel.
    /// </summary>
    public interface IAnnotationModel : ISelectionViewModel, INotifyPropertyChanged, IIdentifiable
    {
        /// <summary>
        /// Gets the row Id of the Annotation.
        /// </summary>
        int RowId { get; }
        /// <summary>
        /// Gets the Id of the Annotation.
        /// </summary>
        int AnnotationId { get; }
        /// <summary>
        /// Gets the name of the entity.
        /// </summary>
        string EntityName { get; }
        /// <summary>
        /// Gets the category of the entity.
        /// </summary>
        string EntityCategory { get; }
        /// <summary>
        /// Gets the name of the user.
        /// </summary>
        string UserName { get; }
        /// <summary>
        /// Gets the type of the Annotations(Event/Offset).
        /// </summary>
        string AnnotationTypeName { get; }
        /// <summary>
        /// Gets the priority of the Annotation.
        /// </summary>
        string AnnotationPriorityName { get; }
        /// <summary>
        /// Gets the comments of the Annotation.
        /// </summary>
        string Comment { get; }
        /// <summary>
        /// Gets a value indicating whether to show comment or not.
        /// </summary>
        bool ShowComment { get; }
        /// <summary>
        /// Gets the URL name of the Annotations.
        /// </summary>
        string UrlName { get; }
        /// <summary>
        /// Gets URL of the annotation.
        /// </summary>
        string Url { get; }
        /// <summary>
        /// Gets the color of the Annotation.
        /// </summary>
        System.Windows.Media.Color Color { get; }
        /// <summary>
        /// Gets the created date of the Annotation.
        /// </summary>
        DateTime CreatedDate { get; }
        /// <summary>
        /// Gets the last modified date of the Annotation.
        /// </summary>
        DateTime ModifiedDate { get; }
        /// <summary>
        /// Gets the start date of the Annotation.
        /// </summary>
        DateTime StartDate { get; }
        /// <summary>
        /// Gets the end date of the Annotation.
        /// </summary>
        DateTime EndDate { get; }
        /// <summary>
        /// Gets the property name of the Annotation.
        /// </summary>
        string ColoredProperty { get; }
        /// <summary>
        /// Gets a value indicating whether the annotation is visible or not.
        /// </summary>
        bool IsVisible { get; }

        /// <summary>
        /// Gets the Bounds of the Annotation ie. the Length,Breadth
        /// </summary>
        /// <param name="font">OfmFont variable</param>
        /// <param name="x">x co-ordinate</param>
        /// <param name="y">y co-ordinate</param>
        /// <param name="textType">TextType</param>
        /// <param name="isVerticalText">To check if the Text is to be vertical or not</param>
        /// <returns></returns>
        System.Drawing.Rectangle Bounds(OfmFont font, int x, int y, string textType, bool isVerticalText);

    }
}
