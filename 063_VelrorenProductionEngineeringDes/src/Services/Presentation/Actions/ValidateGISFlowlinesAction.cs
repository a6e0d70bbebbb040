/*
 * Sorts flowlines by whether they carry simple geographic survey points, then removes GIS survey
 * points and yields the rules that revalidate their geometry. Initialize runs in the constructor,
 * so HasGISLocation and Execute both use the split made at construction time. A flowline with
 * survey points loses them only when none of them is a vertex, and only then gets survey, endpoint
 * and shared-location rules; every such flowline gets an elevation rule. Flowlines without survey
 * points get all four rules, but only when a node has a GIS location or some flowline has surveys.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Desktop.Services.Presentation.Rules;
using Velroren.Production.Engineering.GISNetwork.Properties;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Ext;
using Resources = Velroren.Production.Engineering.Desktop.Properties.Resources;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Actions
{
    internal class ValidateGISFlowlinesAction : IDomainAction
    {
        private readonly IList<Flowline> m_flowlines;
        private readonly bool m_hasNodeGisLocation;
        private IList<Flowline> m_flowlinesWithGISSurveys;
        private IList<Flowline> m_fakeFlowlinesSurveys;

        public ValidateGISFlowlinesAction(IList<Flowline> flowlines, bool hasNodeGisLocation)
        {
            m_flowlines = flowlines;
            m_hasNodeGisLocation = hasNodeGisLocation;

            // Must run here because HasGISLocation and Execute read the two lists it builds.
            Initialize();
        }

        /// <summary>
        /// Reflects the surveys at construction only, since the split lists are never rebuilt.
        /// </summary>
        public bool HasGISLocation => m_flowlinesWithGISSurveys.Any();

        /// <summary>
        /// As an iterator, this locks, deletes and logs only while the caller enumerates the
        /// result; nothing is removed if the sequence is never read.
        /// </summary>
        public IEnumerable<IDomainRule> Execute(INuTransaction t)
        {
            foreach (var flowline in m_flowlinesWithGISSurveys)
            {
                // Remove GIS in the form of survey points when none of them is a vertex
                if (!flowline.SimpleGeographicSurveys.Any(x => x.IsVertex))
                {
                    NuLogger.Warn(flowline.Name + " " + Resources.GisDeleteRule_ValidateInternal_warning);

                    // Clear the survey file, since there is no more GIS information after operation is completed
                    DeleteGISPoints(t, flowline);

                    yield return new FlowlineSurveyRule(flowline);
                    yield return new FlowlineEndpointRule(flowline, new Point(0, 0));
                    yield return new ConnectedEndPointsSharePhysicalLocationRule(flowline, null);
                }

                yield return new ElevationPointsAreUpToDateRule(flowline);
            }

            // With no node GIS location and no flowline carrying surveys, the flowlines without
            // surveys yield no rules at all.
            if (m_hasNodeGisLocation || m_flowlinesWithGISSurveys.Any())
            {
                foreach (var flowline in m_fakeFlowlinesSurveys)
                {
                    NuLogger.Warn(flowline.Name + " " + Resources.GisDeleteRule_ValidateInternal_warning);

                    yield return new FlowlineSurveyRule(flowline);
                    yield return new FlowlineEndpointRule(flowline, new Point(0, 0));
                    yield return new ConnectedEndPointsSharePhysicalLocationRule(flowline, null);
                    yield return new ElevationPointsAreUpToDateRule(flowline);
                }
            }
        }

        private void DeleteGISPoints(INuTransaction t, Flowline flowline)
        {
            foreach (var survey in flowline.SimpleGeographicSurveys)
            {
                t.Lock(survey);
                FacadeAccessor.Delete(survey);
            }
        }

        /// <summary>
        /// Except also drops duplicates, so a flowline listed twice without surveys is handled
        /// once, while one with surveys listed twice is processed twice.
        /// </summary>
        private void Initialize()
        {
            // filter out flowlines that have GIS information
            m_flowlinesWithGISSurveys = m_flowlines.Where(x => x.SimpleGeographicSurveys.Any()).ToList();

            // the remaining flowlines, which have no GIS information
            m_fakeFlowlinesSurveys = m_flowlines.Except(m_flowlinesWithGISSurveys).ToList();
        }
    }
}
