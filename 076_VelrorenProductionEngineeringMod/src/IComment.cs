/*
 * Declares a text comment with content and display settings; colours are int values and font size
 * is a double.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IComment
    {
        int BackgroundColor { get; set; }
        int CharactersPerLine { get; set; }
        string Content { get; set; }
        int FontColor { get; set; }
        string FontName { get; set; }
        double FontSize { get; set; }
    }
}
