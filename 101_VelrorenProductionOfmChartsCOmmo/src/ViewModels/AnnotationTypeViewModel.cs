// Written for this build: the first commit's annotation editor (102's AnnotationManagerView and
// AnnotationColorSelectionView) uses these view models but no part holds them. Only what their
// callers need: the colour lists of the annotation types, priorities and statuses.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    /// <summary>
    /// One annotation type, priority or status and its colour, shown in a colour picker. A colour
    /// set while CanPropertyChange is true is saved; the picker clears it while it cycles through
    /// its recent colours.
    /// </summary>
    public class AnnotationTypeViewModel : ViewModelBase
    {
        private readonly Action<Color> save;
        private Color color;

        public AnnotationTypeViewModel(string name, Color color, Action<Color> save)
        {
            Name = name;
            this.color = color;
            this.save = save;
            CanPropertyChange = true;
        }

        public string Name { get; }

        public bool CanPropertyChange { get; set; }

        public Color Color
        {
            get { return color; }
            set
            {
                if (Set(ref color, value) && CanPropertyChange)
                {
                    save(value);
                }
            }
        }
    }

    /// <summary>The annotation types and their colours.</summary>
    public class AnnotationTypeColorManagerViewModel : ISupportTitle
    {
        public IList<AnnotationTypeViewModel> Items { get; } = OfmServices.AnnotationServicesFacade.AnnotationTypes
            .Select(t => new AnnotationTypeViewModel(t.TypeName, t.ColorRGB.ToColor(),
                c => OfmServices.AnnotationServicesFacade.UpdateAnnotationType(t, t.TypeName, c.ToRgbaColor()))).ToList();

        public string Title => "Types";
    }

    /// <summary>The annotation priorities and their colours.</summary>
    public class AnnotationPriorityColorManagerViewModel : ISupportTitle
    {
        public IList<AnnotationTypeViewModel> Items { get; } = OfmServices.AnnotationServicesFacade.AnnotationPriorities
            .Select(p => new AnnotationTypeViewModel(p.PriorityName, p.ColorRGB.ToColor(),
                c => OfmServices.AnnotationServicesFacade.UpdateAnnotationPriority(p, p.PriorityName, c.ToRgbaColor()))).ToList();

        public string Title => "Priorities";
    }

    /// <summary>The annotation statuses and their colours.</summary>
    public class AnnotationStatusColorManagerViewModel : ISupportTitle
    {
        public IList<AnnotationTypeViewModel> Items { get; } = OfmServices.AnnotationServicesFacade.AnnotationStatuses
            .Select(s => new AnnotationTypeViewModel(s.StatusName, s.ColorRGB.ToColor(),
                c => OfmServices.AnnotationServicesFacade.UpdateAnnotationStatus(s, s.StatusName, c.ToRgbaColor()))).ToList();

        public string Title => "Statuses";
    }
}
