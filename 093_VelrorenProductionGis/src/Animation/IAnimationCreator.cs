using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.Animation
{
    /// <summary>
    /// Creates a movie from an animation.
    /// </summary>
    public interface IAnimationCreator
    {
        /// <summary>
        /// Gets or sets the movie format.
        /// </summary>
        MovieFormatType Format { get; set; }

        /// <summary>
        /// Gets or sets the movie file.
        /// </summary>
        string File { get; set; }

        /// <summary>
        /// Gets or sets the frame rate.
        /// </summary>
        int FrameRate { get; set; }

        /// <summary>
        /// Gets or sets whether the creator is enabled.
        /// </summary>
        bool Enabled { get; set; }
    }
}
