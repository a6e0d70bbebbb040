namespace Velroren.Production.Engineering.Views
{
    // The choices that the editors offer in their drop-downs; each is shown through the model
    // property it stands for (the editor's property maps the choice to and from the model).

    /// <summary>How a geothermal survey's distances are given.</summary>
    public enum HorizontalOrMeasuredDistanceType
    {
        Horizontal,
        Measured,
        HorizontalDistance = Horizontal
    }

    /// <summary>How a flowline's vertical positions are given.</summary>
    public enum VerticalDistanceType
    {
        Elevation,
        Depth
    }

    /// <summary>Whether an ESP's power correction is entered or calculated.</summary>
    public enum PowerCorrectionInputMethod
    {
        Specify,
        Calculate
    }

    /// <summary>Whether a flow control valve's data are entered or taken from the catalog.</summary>
    public enum FlowControlValveInputMethod
    {
        UserDefinedValues,
        UseCatalogData
    }

    /// <summary>Which diameter of a pipe is entered.</summary>
    public enum OuterDiameterOptions
    {
        InnerDiameter,
        OuterDiameter
    }

    /// <summary>Which diameter of the outer pipe of an annulus is entered.</summary>
    public enum OuterPipeOutsideDiameterOptions
    {
        InnerDiameter,
        OuterDiameter
    }

    /// <summary>Whether fluid flows in the pipe or in the annulus.</summary>
    public enum FlowType
    {
        Pipe,
        Annulus
    }

    /// <summary>How much of a flowline is described: none, simple or detailed, or a new one.</summary>
    public enum DesignMode
    {
        None,
        Simple,
        Detailed,
        Create
    }

    /// <summary>The kind of a compressor.</summary>
    public enum CompressorType
    {
        Centrifugal,
        Reciprocating
    }

    /// <summary>Whether an item uses the global data or overrides them.</summary>
    public enum GlobalDataUsage
    {
        UseGlobal,
        Override
    }
}
