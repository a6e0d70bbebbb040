using System.IO;
using System.Xml;
using Xunit;

namespace Velroren.Ocean.UI.WellboreSchematic.Tests
{
    public class StencilOptimizerTests
    {
        /// <summary>
        /// Stencil colours go to the shared resource file: a colour already stored there is reused
        /// by its key, a new one is added under the next key, and the file is saved.
        /// </summary>
        [Fact]
        public void OptimizerReusesAndAddsColoursOfAResourceFileWithAnXmlDeclaration()
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
                "<ResourceDictionary xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\">" +
                "<SolidColorBrush x:Key=\"r0\" Color=\"#FF000000\" /></ResourceDictionary>");
            var stencil = "<DrawingGroup xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\">" +
                "<GeometryDrawing Brush=\"#FF000000\" Geometry=\"M0,0 L1,1\" /><GeometryDrawing Brush=\"#FFFF0000\" Geometry=\"M0,1 L1,0\" /></DrawingGroup>";

            var optimized = new StencilOptimizer().Optimize(stencil, file);

            Assert.Contains("Brush=\"{StaticResource r0}\"", optimized);
            Assert.Contains("Brush=\"{StaticResource r1}\"", optimized);
            var saved = new XmlDocument();
            saved.Load(file);
            Assert.Equal(2, saved.DocumentElement.ChildNodes.Count);
            Assert.Equal("#FFFF0000", saved.DocumentElement.ChildNodes[1].Attributes["Color"].Value);
            File.Delete(file);
        }
    }
}
