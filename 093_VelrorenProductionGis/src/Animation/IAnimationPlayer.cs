using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.Animation
{
    /// <summary>
    /// Plays an animatable set.
    /// </summary>
    public interface IAnimationPlayer
    {
        /// <summary>
        /// Gets the animated set.
        /// </summary>
        IAnimatableSet AnimatableSet { get; }

        /// <summary>
        /// Open and Close pair with OpenPlay and ClosePlay. Play, Stop and Pause drive the
        /// AnimatableSet.
        /// </summary>
        void Open();
        void Close();
        void OpenPlay();
        void ClosePlay();
        void Play();
        void Stop();
        void Pause();

        /// <summary>
        /// Positions the player on the given key.
        /// </summary>
        /// <param name="key">The key.</param>
        void Set(string key);

        /// <summary>
        /// Positions the player on the first key.
        /// </summary>
        void SetFirst();

        /// <summary>
        /// Playing and Paused are read-only state. The other properties are settings.
        /// </summary>
        int Duration { get; set; }
        int Interval { get; set; }
        int Repeat { get; set; }
        bool Reverse { get; set; }
        bool Forever { get; set; }
        bool Playing { get; }
        bool Paused { get; }
        bool Turbo { get; set; }
    }
}
