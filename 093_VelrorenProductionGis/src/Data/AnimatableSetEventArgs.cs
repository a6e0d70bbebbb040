using System;


namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Animation Event class. This can be used through the life cycle, start, play, pause, stop etc.
    /// </summary>	
    public class AnimatableSetEventArgs : EventArgs
    {
        /// <summary>
        /// Animation Set. Each Animation layer is mapped with <see cref="IAnimatableSet"/>.
        /// </summary>
        IAnimatableSet _animationSet;

        /// <summary>
        /// Constructor.
        /// </summary>
        public AnimatableSetEventArgs()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="animationSet"></param>
        public AnimatableSetEventArgs(IAnimatableSet animationSet)
        {
            // With the parameterless constructor AnimationSet stays null, so handlers must allow
            // for that.
            _animationSet = animationSet;
        }

        /// <summary>
        /// Animation Set. Each Animation layer is mapped with <see cref="IAnimatableSet"/>.
        /// </summary>
        public IAnimatableSet AnimationSet
        {
            // AnimationSet can be swapped after construction, so one args object can carry
            // different sets over an animation's life.
            get { return _animationSet;}
            set {_animationSet = value;}
        }
    }
}
