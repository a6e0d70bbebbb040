namespace Velroren.Production.Engineering.Common.Primitives
{
    /// <summary>The kind of flowline: on land or subsea.</summary>
    public enum FlowlineType
    {
        Land,
        Subsea,
        Pipeline,
        SubseaFlowline,
        GrossFlowline
    }

    /// <summary>How a heat transfer coefficient is given: entered, or worked out.</summary>
    public enum InputMethod
    {
        Undefined,
        Simple,
        Rigorous,
        Calculated
    }

    /// <summary>Whether the inside film coefficient is included.</summary>
    public enum IFCOption
    {
        Yes,
        Dependent,
        Independent
    }
}
