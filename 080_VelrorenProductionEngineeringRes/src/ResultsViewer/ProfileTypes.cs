/*
 * Names profile kinds; BranchProfile is an alias sharing Branch's value, 0.
 */
namespace Velroren.Production.Engineering.Results.ResultsViewer {
    public enum ProfileTypes {
        Branch,
        Case,
        BranchProfile = Branch,
    }
}
