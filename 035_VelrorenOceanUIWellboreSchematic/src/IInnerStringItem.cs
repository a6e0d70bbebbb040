namespace Velroren.Ocean.UI.WellboreSchematic
{
    using System.Windows;

    /// <summary>
    /// Represents inner string item.
    /// </summary>
    public interface IInnerStringItem
    {
        /// <summary>
        /// Gets or sets a value indicating whether this instance is inner string copy.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is inner string copy; otherwise, <c>false</c>.
        /// </value>
        bool IsInnerStringCopy { get; set; }


        /// <summary>
        /// Gets or sets the inner string copy.
        /// </summary>
        /// <value>The inner string copy.</value>
        IInnerStringItem InnerStringCopy { get; set; }

        /// <summary>
        /// Gets the bottom thread size.
        /// </summary>
        /// <value>The bottom thread size.</value>
        double BottomThreadSize { get; }


        /// <summary>
        /// Controls the visibility of the item on the inner string.
        /// </summary>
        Visibility Visibility { get; set;}

        /// <summary>
        /// Figure should be selectable.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is selectable; otherwise, <c>false</c>.
        /// </value>
        bool IsSelectable { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is draggable.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is draggable; otherwise, <c>false</c>.
        /// </value>
        bool IsDraggable { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is enabled; otherwise, <c>false</c>.
        /// </value>
        bool IsEnabled { get; set; }

        /// <summary>
        /// Gets or sets the tag.
        /// </summary>
        /// <value>The tag.</value>
        object Tag { get; set; }

        /// <summary>
        /// Gets or sets the horizontal dimension of the tubular item.
        /// Expressed in units per inch. The physical width.
        /// </summary>
        /// <value>The OD value.</value>
        double OD { get; set; }

        /// <summary>
        /// Gets or sets the vertical dimension of the tubular item.
        /// Expressed in units per inch.
        /// </summary>
        /// <value>The ID value.</value>
        double ID { get; set; }

        /// <summary>
        /// Gets or sets the aspect ratio.
        /// </summary>
        double AspectRatio { get; set; }

        /// <summary>
        /// Gets or sets the radial offset.
        /// </summary>
        double RadialOffset { get; set; }

        /// <summary>
        /// Gets or sets the width of the inner string item.
        /// </summary>
        double Width { get; set; }

        /// <summary>
        /// Gets or sets the length of the inner string item.
        /// </summary>
        double Length { get; set; }


        /// <summary>
        /// Copys the inner string item properties from the original item.
        /// </summary>
        /// <param name="originalItem">The original item.</param>
        void CopyInnerStringItemProperties(IInnerStringItem originalItem);
    }
}
