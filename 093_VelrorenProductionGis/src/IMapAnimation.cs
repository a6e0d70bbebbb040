using System.Windows;
using System.Windows.Controls;

using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Map;
using Velroren.Production.Gis.Animation;

namespace Velroren.Production.Gis
{
	/// <summary>
	/// The animation interface defines toolbutton actions within a map that manage animation.
	/// </summary>
	/// <remarks>
	/// Examples of animation actions are open player, close player or set start of animation.
	/// A sample of available animation controls is available:  Documentation/map_animation_controls_available.html.
	/// </remarks>
	public interface IMapAnimation
	{
		/// <summary>
		/// Gets the animation player.
		/// </summary>
		/// <value>The animation player.</value>
		IAnimationPlayer AnimationPlayer { get; }
		/// <summary>
		/// Looks up a player by name, whereas the AnimationPlayer property takes none.
		/// GetAnimationCreator below uses the same by-name lookup.
		/// </summary>
		IAnimationPlayer GetAnimationPlayer (string name);

		/// <summary>
		/// Gets the animation creator.
		/// </summary>
		/// <returns>The animation creator.</returns>
		/// <param name="name">Name.</param>
		IAnimationCreator GetAnimationCreator (string name);

	}
}
