using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// The tubulars tab of the well editor: the borehole's casing sections, its primary and
    /// secondary tubing sections and its tail pipe, one grid row per section, kept in step with the
    /// borehole's well strings.
    /// </summary>
    public class BoreholeTubingViewModel : DomainObjectPropertyBagViewModel<Borehole>
    {
        public BoreholeTubingViewModel(Borehole borehole)
            : base(borehole)
        {
            CasingSections = RegisterContent(new TubingSectionsGridView("CasingSections"));
            TubingSections = RegisterContent(new TubingSectionsGridView("PrimaryTubingSections"));
            SecondaryTubingSections = RegisterContent(new TubingSectionsGridView("SecondaryTubingSections"));
            TailPipeSections = RegisterContent(new TubingSectionsGridView("TailPipeSections"));
            Refresh();
            RegisterSubscription(new DomainObjectChangedSubscription(borehole, (s, e) => Refresh(), false));
        }

        public TubingSectionsGridView CasingSections { get; }

        public TubingSectionsGridView TubingSections { get; }

        public TubingSectionsGridView SecondaryTubingSections { get; }

        public TubingSectionsGridView TailPipeSections { get; }

        /// <summary>Reads the sections of the borehole's well strings again.</summary>
        public void Refresh()
        {
            Fill(CasingSections, DataSource.CasingWellString?.Sections);
            Fill(TubingSections, DataSource.TubingWellString?.NoneTailPipeSections);
            Fill(SecondaryTubingSections, DataSource.SecondaryTubingWellString?.NoneTailPipeSections);
            Fill(TailPipeSections, DataSource.TubingWellString?.TailPipeSections);
        }

        private static void Fill(TubingSectionsGridView rows, IEnumerable<TubingSection> sections)
        {
            rows.Clear();
            if (sections == null)
                return;
            rows.AddRange(sections.OrderBy(s => s.TopMeasuredDepth).Select(s => new ViewModelGridItem<TubingSection>(new DomainObjectPropertyBagViewModel<TubingSection>(s))));
        }

        /// <summary>The rows of one tubulars grid, named after the sections they hold.</summary>
        public class TubingSectionsGridView : GridItemCollection<ViewModelGridItem<TubingSection>>
        {
            public TubingSectionsGridView(string name)
                : base(CurrentDispatcher)
            {
                Name = name;
            }

            public string Name { get; }
        }
    }
}
