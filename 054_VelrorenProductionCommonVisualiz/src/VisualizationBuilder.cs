/*
 * Factory delegate that produces a visualization feature of reference type T for a given model.
 */
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Model;

namespace Velroren.Production.Common.Visualization.Integration
{
   public delegate T VisualizationFeatureFactory<T>(IModel model) where T : class, IVisualizationFeature;
}
