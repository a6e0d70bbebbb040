// Written for this build: the first commit's type well manager filters its rows through this view
// model but no part holds it. Only the members that its callers use.
using Velroren.Production.Ofm.Charts.TypeWellManager.Models;

namespace Velroren.Production.Ofm.Charts.TypeWellManager.ViewModels
{
    /// <summary>
    /// The saved row filter of a type well manager; its model tells of changes.
    /// </summary>
    public class TypeWellFilterViewModel
    {
        public TypeWellFilterViewModel(TypeWellFilterModel model)
        {
            Model = model;
        }

        public TypeWellFilterModel Model { get; }

        public string FilterString
        {
            get { return Model.FilterString; }
            set { Model.FilterString = value; }
        }

        public bool ShowComment
        {
            get { return Model.ShowComment; }
            set { Model.ShowComment = value; }
        }
    }
}
