using System;
using System.Collections.Generic;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Primitives;
using OIV.Inventor.Nodes;

namespace Velroren.Production.Common.Visualization.Drawing.Impl.Automation
{
	/// <summary>
	/// Delegate for creating <see cref="IAutomationElementStrategy"/> instances.
	/// </summary>
	/// <param name="parent">Parent providing the context.</param>
	/// <param name="node"><see cref="SoNode"/> inside the parent.</param>
	/// <returns>New instance of <see cref="IAutomationElementStrategy"/>.</returns>
	internal delegate IAutomationElementStrategy AutomationStrategyConstructor(
		IAutomationElementStrategy parent, SoNode node);

	/// <summary>
	/// Factory interface for creation of <see cref="IAutomationElementStrategy"/> instances.
	/// </summary>
	internal interface IAutomationStrategyFactory
	{
		/// <summary>
		/// Creates new automation strategy.
		/// </summary>
		/// <param name="parent">Parent automation strategy.</param>
		/// <param name="node">Node, which automation strategy is to be wrapped.</param>
		/// <returns>New instance of automation strategy.</returns>
		IAutomationElementStrategy CreateAutomationStrategy(IAutomationElementStrategy parent, SoNode node);
	}

	/// <summary>
	/// Interface to the automation crawling functionality.
	/// </summary>
	internal interface IAutomationCrawler
	{
		/// <summary>
		/// Gets the children of the current node.
		/// </summary>
		/// <returns>Enumeration of automation strategy instances.</returns>
		IEnumerable<IAutomationElementStrategy> GetChildren(IAutomationElementStrategy nodeStrategy, SoNode node);
	}

	/// <summary>
	/// Interface to be implemented by different automation strategies.
	/// </summary>
	internal interface IAutomationElementStrategy
    {
        /// <summary>
        /// Gets the node that the current strategy wraps.
        /// </summary>
        SoNode Node { get; }

        /// <summary>
        /// Indicates if the node has any children.
        /// </summary>
        bool HasChildren { get; }

        /// <summary>
        /// Gets the bounding rectangle margin.
        /// </summary>
        /// <returns>Bounding rectangle margin.</returns>
        System.Windows.Thickness GetBoundingRectangleMargin();

        /// <summary>
        /// Gets the class name for the automation element.
        /// </summary>
        /// <returns>Class name.</returns>
        string GetClassName();

        /// <summary>
        /// Gets the name of the automation element.
        /// </summary>
        /// <returns>Name.</returns>
        string GetName();

        /// <summary>
        /// Gets the automation id for the automation element.
        /// </summary>
        /// <returns>Automation id.</returns>
        string GetAutomationId();

        /// <summary>
        /// Returns the bounding rectangle in scene coordinates.
        /// </summary>
        /// <returns>Bounding rectangle.</returns>
        Bounds<Coordinates2D<OivCT>> GetSceneBoundingRectangle();
	}

    /// <summary>
    /// Interface for mapping scene coordinates to screen space.
    /// </summary>
    internal interface IScreenProjector
    {
        /// <summary>
        /// Gets a screen point given a scene point.
        /// </summary>
        /// <param name="point">Point in scene coordinates.</param>
        /// <returns>Point in screen coordinates.</returns>
        System.Windows.Point GetPoint(Coordinates2D<OivCT> point);

        /// <summary>
        /// Gets the bounding rectangle of the automation element
        /// </summary>
        /// <param name="bounds">Bound in scene coordinates.</param>
        /// <returns>Rectangular area in screen coordinates.</returns>
        System.Windows.Rect GetBoundingRectangle(Bounds<Coordinates2D<OivCT>> bounds);
    }
}
