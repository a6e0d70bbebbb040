/*
 * Wraps a simulation result profile with a tuning factor and a publish flag for display, and
 * provides a non-generic comparer that orders these wrappers by profile Id.
 */
using Velroren.Production.Engineering.Common;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;


namespace Velroren.Production.Engineering.Results.Gaslift
{
    public class ResultProfileViewModel : ViewModel
    {
        public ResultProfileViewModel(ResultProfile profile, double tf)
        {
            this.Profile = profile;
            this.TuningFactor = tf;
        }

        /// <summary>
        /// Name and Title both read through Profile, so a null profile makes them throw.
        /// </summary>
        public string Name
        {
            get { return this.Profile.Name; }
        }

        public double TuningFactor { get; set; }

        public override string Title
        {
            get { return Name; }
        }

        public ResultProfile Profile{ get; private set;}

        private bool selectedForPublish = false;
        public bool SelectedForPublish
        {
            get { return selectedForPublish; }
            set
            {
                selectedForPublish = value;
                // Change notification is raised on every assignment, even when the value is
                // unchanged.
                OnPropertyChanged(() => SelectedForPublish);
            }
        }

        public class ResultProfileViewModelComparer : System.Collections.IComparer
        {
            private static readonly IComparer<double> IdComparer = Comparer<double>.Default;

            private static int CompareID(ResultProfileViewModel x, ResultProfileViewModel y)
            {
                // Ids are compared as doubles with the default comparer; for example, Ids 3 and 7
                // give a negative result.
                return IdComparer.Compare(x.Profile.Id, y.Profile.Id);
            }

            public int Compare(object x, object y)
            {
                // Both arguments are cast directly, so any object that is not a
                // ResultProfileViewModel throws InvalidCastException.
                return CompareID((ResultProfileViewModel)x, (ResultProfileViewModel)y);
            }
        }
    }
}
