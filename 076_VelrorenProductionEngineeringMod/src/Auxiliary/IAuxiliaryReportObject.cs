/*
 * Describes an auxiliary report object that compares by value and exposes key, name, type strings
 * and an untyped equipment object. It decides whether it applies to a result profile or a plot
 * file, and supplies a load-failure message.
 */
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain.Auxiliary
{
    public interface IAuxiliaryReportObject : IEquatable<IAuxiliaryReportObject>
    {
        string Key { get; }
        string Name { get; }
        string Type { get; }

        object Equipment { get; }

        bool IsValidForProfile(Simulation.Results.ResultProfile profile, Simulation.Results.ResultNode resultNode, PipesimPlotFile.PlotParser parser);
        bool IsValidForPlotFile(PlotParserKey plotParserKey, Simulation.Results.ResultProfile profile, bool isSingleBranch);

        string GetPlotFileLoadFailureMessage(string profileName);
    }
}
