// Written for this build: the first commit uses this view model of the chart common library but
// no part holds it. Only the members that its callers use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.ViewModels;
using Color = System.Windows.Media.Color;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    /// <summary>
    /// The category X axis of a bar chart over its OfmCategoryXAxis: the entities (or categories
    /// of entities, or the current entity) that are its categories. The axis colour is the colour
    /// of its tick marks; while the axis keeps its default colour it shows DefaultColor.
    /// </summary>
    public class CategoryXAxisViewModel : OfmViewModelBase
    {
        private Color defaultColor = Colors.Black;

        public CategoryXAxisViewModel(OfmViewModelFactory factory, OfmCategoryXAxis model) : base(model)
        {
            Title = new TextBoxViewModel(model.Title);
            Label = new TextBoxViewModel(model.Label);
            Tics = new TicsViewModel(model.Tics);
            MajorStroke = new AxisGridViewModel(model.MajorStroke);
            EntityIdentifierList = new OfmListViewModel(factory, model.EntityIdentifiers);
        }

        public OfmCategoryXAxis Model => (OfmCategoryXAxis)_ofmModel;

        public TextBoxViewModel Title { get; }

        public TextBoxViewModel Label { get; }

        public TicsViewModel Tics { get; }

        public AxisGridViewModel MajorStroke { get; }

        /// <summary>The entities and categories of entities on the axis.</summary>
        public OfmListViewModel EntityIdentifierList { get; }

        public Color Color
        {
            get { return Model.Tics.Color.ToColor(); }
            set
            {
                Model.Tics.Color = value.ToOfmColor();
                Model.IsDefaultColor = false;
                OnPropertyChanged();
            }
        }

        /// <summary>The colour the axis takes from its series while it keeps its default colour.</summary>
        public Color DefaultColor
        {
            get { return defaultColor; }
            set
            {
                defaultColor = value;
                OnPropertyChanged();
            }
        }

        public Color CustomColor
        {
            get { return Color; }
            set { Color = value; }
        }

        public bool IsDefaultColor
        {
            get { return Model.IsDefaultColor; }
            set
            {
                Model.IsDefaultColor = value;
                OnPropertyChanged();
            }
        }

        /// <summary>A BarChartLabelOrientation name.</summary>
        public string LabelOrientation
        {
            get { return Model.LabelOrientation; }
            set
            {
                Model.LabelOrientation = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(LabelIsVertical));
            }
        }

        public bool LabelIsVertical => Model.LabelOrientation.ParseEnum(BarChartLabelOrientation.Auto) == BarChartLabelOrientation.Vertical;

        /// <summary>
        /// Puts on the axis the given entities (each once) and categories, in place of those it
        /// held; tells when it changed.
        /// </summary>
        public void UpdateEntyIdentifiers(IEnumerable<EntityIdentifier> entityNodes, IEnumerable<Tuple<string, CategoryType>> categories)
        {
            if (entityNodes == null || categories == null)
            {
                return;
            }

            var entityList = entityNodes.Select(x => new EntityIdentifierViewModel(x)).Distinct().ToList();
            entityList.AddRange(categories.Select(c => new EntityIdentifierViewModel(new EntityIdentifier { CategoryValueName = c.Item1, CategoryTypeName = c.Item2.ToString() })));
            var toRemove = EntityIdentifierList.Except(entityList).ToList();
            foreach (var item in toRemove)
            {
                EntityIdentifierList.Remove(item);
            }

            var toAdd = entityList.Except(EntityIdentifierList).ToList();
            foreach (var item in toAdd)
            {
                Model.EntityIdentifiers.Add(item.OfmModel);
            }

            if (toRemove.Count > 0 || toAdd.Count > 0)
            {
                OnPropertyChanged(nameof(EntityIdentifierList));
            }
        }

        /// <summary>
        /// The entities the axis stands for, in its order: the workspace's current entity, the
        /// entities of a category (in the current filter), or a named entity; each once.
        /// </summary>
        public List<Entity> GetEntities()
        {
            var workspace = OfmServices.WorkspaceFacade;
            var entities = new List<Entity>();
            if (workspace == null)
            {
                return entities;
            }

            var filter = workspace.GetCurrentFilter();
            foreach (var identifier in EntityIdentifierList.OfType<EntityIdentifierViewModel>())
            {
                if (identifier.IsCurrentEntity)
                {
                    entities.Add(workspace.GetCurrentEntity());
                }
                else if (string.IsNullOrEmpty(identifier.EntityName))
                {
                    entities.AddRange(workspace.GetEntitiesForCategory(identifier.CategoryType, identifier.CategoryValueName, true));
                }
                else
                {
                    entities.Add(workspace.GetEntityFromName(filter, identifier.EntityName, identifier.CategoryValueName));
                }
            }

            return entities.Where(e => e != null).Distinct().ToList();
        }

        public override void Dispose()
        {
            Title.Dispose();
            Label.Dispose();
            Tics.Dispose();
            MajorStroke.Dispose();
            base.Dispose();
        }
    }
}
