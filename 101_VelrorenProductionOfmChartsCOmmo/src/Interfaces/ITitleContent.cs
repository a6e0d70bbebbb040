/*
 * Gathers the content and styling shown with a chart: a background color plus a flag for the
 * default background, a margin, collections for general, title and subtitle text,
 * calculated-variable text, images and tables, and the owning analysis. ChartTitle and
 * ChartSubTitle carry Obsolete attributes, so any code that refers to them gets a build warning.
 */
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using System;
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    public interface ITitleContent
    {
        Color  ChartBackground { get; set; }
        Boolean IsDefaultChartBackground { get; set; }
        AnalysisThickness ChartMargin { get; set; }
        ChartTextCollectionViewModel ChartTextCollectionViewModel { get; set; }
        ChartTextCollectionViewModel ChartTitleCollectionViewModel { get; set; }
        ChartTextCollectionViewModel ChartSubTitleCollectionViewModel { get; set; }
        CalculatedVariableTextCollectionViewModel CalculatedVariableTextCollectionViewModel { get; set; }
        ChartImageCollectionViewModel ChartImageCollectionViewModel { get; set; }
        ChartTableCollectionViewModel ChartTableCollectionViewModel { get; set; }
        Analysis AssociatedAnalysis { get; set; }
        #region Deprecated properties used for loading old analysis's
        [Obsolete("Use ChartTitleCollectionViewModel, this is only used to deserialize old versions")]
        Velroren.Production.Ofm.Common.Models.OfmTextBox ChartTitle { get; set; }
        [Obsolete("Use ChartSubTitleCollectionViewModel, this is only used to deserialize old versions")]
        Velroren.Production.Ofm.Common.Models.OfmTextBox ChartSubTitle { get; set; }
        #endregion
    }

}
