/*
 * Tic-mark view model that adds a Length value to the line view model and keeps it in step with an
 * OfmTics model. One override copies the model's length in. The other registers a "Length" entry
 * that writes it back.
 */
using Velroren.Production.Ofm.Charts.Common.Models;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    public class TicsViewModel : LineViewModel
    {
        private int _length;
        public int Length
        {
            get
            {
                return _length;
            }
            set
            {
                _length = value;
                OnPropertyChanged("Length");
            }
        }

        public TicsViewModel(OfmTics model) : base(model, true)
        {
            
        }

        protected override void PopulateModelToViewModel()
        {
            base.PopulateModelToViewModel();
            var tics = _ofmModel as OfmTics;
            if (tics != null)
            {
                // Assigning only when the values differ avoids raising a Length notification when
                // model and view model already agree.
                if (_length != tics.Length) Length = tics.Length;
            }
        }

        protected override void PopulateVmToModelTranslationDictionary()
        {
          base.PopulateVmToModelTranslationDictionary();

          var tics = _ofmModel as OfmTics;
          if (tics == null) return;
          // The entry writes the view-model length back only when it differs. If the model is not
          // an OfmTics, no "Length" entry is added.
          vmToModelTranslationDictionary["Length"] = () =>
          {
              if (!tics.Length.Equals(_length)) tics.Length = _length;
          };
        }
    }
}
