namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public static partial class OutputVariables
    {
        // The keys of a profile's identifying columns (not result variables): the GIS view's profile
        // builder skips them when it lists result variables, and reads the branch of each point.
        public const string Guid = "Guid";

        public const string Branch = "Branch";

        public const string Label = "Label";
    }
}
