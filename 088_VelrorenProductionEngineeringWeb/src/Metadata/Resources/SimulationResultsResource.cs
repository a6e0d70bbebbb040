/*
 * Assembles the outcome of a simulation run with an OK status. It carries a success flag, result
 * values, branches, cases, optional plot results and plot cases, and the simulation messages. The
 * constructor always adds the flag, results, branches and messages. It adds cases, plot results
 * and plot cases only when they hold at least one item, so those keys can be missing from a
 * response. The static MetaData, built on first read and cached, declares every key regardless,
 * plus warnings. It also advertises a GET and a DELETE on the results URI with an id query string.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

#endregion

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    /// Simulation Results.
    /// </summary>
    public class SimulationResultsResource : ResourceBase
    {
        #region Static Fields

        /// <summary>
        /// Null until the first MetaData read. It is protected, so derived classes can reach it.
        /// </summary>
        protected static DomainObjectMetadata _metaData;
        private static List<CaseResource> _emptyCases = new List<CaseResource>();

        private static IEnumerable<ResultValueResource> _emptyResults = new List<ResultValueResource>();

        #endregion

        #region Constants

        private const string Success = "Success";
        private const string Branches = "Branches";

        private const string Cases = "Cases";

        private const string PlotCases = "PlotCases";

        private const string Results = "Results";

        private const string PlotResults = "PlotResults";

        private const string SimulationMessages = "SimulationMessages";

        private const string ClassName = "SimulationResults";

        private const string QueryString = "id={id}";

        public const string ExistingResults = "$ExistingResults";

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Simulation Results.
        /// </summary>
        /// <param name="run">
        /// Run status.
        /// </param>
        /// <param name="branches">
        /// A list of branch results.
        /// </param>
        /// <param name="resultValue">
        /// A list of results
        /// </param>
        /// <param name="cases">
        /// A list of cases.
        /// </param>
        /// <param name="simulationMessages">
        /// A list of simulation messages.
        /// </param>
        /// <param name="plotResultValue">
        /// A list of results that are plotted
        /// </param>
        /// <param name="plotCases">
        /// A list of cases that are plotted.
        /// </param>
        public SimulationResultsResource(
            bool run, 
            [NotNull] IEnumerable<BranchResource> branches, 
            IEnumerable<ResultValueResource> resultValue, 
            IEnumerable<CaseResource> cases, 
            IEnumerable<SimulationMessageResource> simulationMessages, 
            IEnumerable<ResultValueResource> plotResultValue = null, 
            IEnumerable<CaseResource> plotCases = null)
        {
            // Success, Results and Branches are added unconditionally. The NotNull on branches is
            // a JetBrains analysis annotation and performs no check at run time.
            this.Add(Success, run);
            this.Add(Results, resultValue);
            this.Add(Branches, branches);

            // Any is called on cases with no null check, so cases must not be null: Enumerable.Any
            // throws ArgumentNullException on a null source. An empty sequence leaves the Cases
            // key out altogether.
            if (cases.Any())
            {
                this.Add(Cases, cases);
            }

            // The plot arguments default to null and are checked for null before Any, so null and
            // empty both leave the key out. For example, plotResultValue = null with plotCases
            // holding two items adds PlotCases only.
            if (plotResultValue != null && plotResultValue.Any())
            {
                this.Add(PlotResults, plotResultValue);
            }

            if (plotCases != null && plotCases.Any())
            {
                this.Add(PlotCases, plotCases);
            }

            // Messages are added even when the sequence is empty.
            this.Add(SimulationMessages, simulationMessages);

            Code = HttpStatusCode.OK;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Meta data for the <see cref="SimulationResultsResource"/> .
        /// </summary>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                {
                    return _metaData;
                }

                // Both operations share the name and URI. The GET passes the built class name as
                // its fourth argument while the DELETE passes null there, and neither operation
                // sets an input type.
                var operations = new[] 
                                     {
                                         new SupportedOperationMetadata(
                                             ClassName,
                                             "Gets the results",
                                             SupportedOperationMetadata.OperationType.GET,
                                             DomainObjectMetadata.BuildClassName(ClassName),
                                             GetUri(ClassName, QueryString)),
                                         new SupportedOperationMetadata(
                                             ClassName,
                                             "Deletes the results",
                                             SupportedOperationMetadata.OperationType.DELETE,
                                             null,
                                             GetUri(ClassName, QueryString))
                                     };

                _metaData = new DomainObjectMetadata(
                    ClassName, 
                    typeof(SimulationResultsResource).FullName, 
                    operations) { Description = "Simulation results" };


              
                // Success is the only boolean property; it describes the run flag the constructor
                // adds.
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                    {
                        Name = Success,
                        ParentName = ClassName,
                        Type = DomainObjectPropertyType.boolean,
                        Target = typeof(KeywordInfoResource).Name,
                        Description = "the status of the run(failed/successful).",
                    });

                // results of the run.
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                            {
                                Name = Results, 
                                ParentName = ClassName, 
                                Type = DomainObjectPropertyType.listObject,
                                CustomType = ResultValueResource.MetaData.ClassMetaName, 
                                Target = typeof(ResultValueResource).Name, 
                                Description = "Results values.",
                            });

                // all the branches 
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                            {
                                Name = Branches, 
                                ParentName = ClassName, 
                                Type = DomainObjectPropertyType.listObject,
                                CustomType = BranchResource.MetaData.ClassMetaName, 
                                Target = typeof(BranchResource).Name, 
                                Description = "Branches.",
                            });

                // all the cases.
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                            {
                                Name = Cases, 
                                ParentName = ClassName, 
                                Type = DomainObjectPropertyType.listObject,
                                CustomType = CaseResource.MetaData.ClassMetaName, 
                                Target = typeof(CaseResource).Name, 
                                Description = "Cases.",
                            });

                // PlotResults and PlotCases reuse the item types of Results and Cases. They are
                // declared even though the constructor omits them when empty, so consumers should
                // treat them as optional keys.
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                            {
                                Name = PlotResults, 
                                ParentName = ClassName, 
                                Type = DomainObjectPropertyType.listObject,
                                CustomType = ResultValueResource.MetaData.ClassMetaName, 
                                Target = typeof(ResultValueResource).Name, 
                                Description = "Plot results values.",
                            });

                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                            {
                                Name = PlotCases, 
                                ParentName = ClassName, 
                                Type = DomainObjectPropertyType.listObject,
                                CustomType = CaseResource.MetaData.ClassMetaName, 
                                Target = typeof(CaseResource).Name, 
                                Description = "Plot cases.",
                            });

                // Reading SimulationMessageResource.MetaData runs that getter here, and its
                // ClassMetaName becomes the item type of the messages list.
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                            {
                                Name = SimulationMessages, 
                                ParentName = ClassName, 
                                Type = DomainObjectPropertyType.listObject,
                                CustomType = SimulationMessageResource.MetaData.ClassMetaName, 
                                Target = typeof(SimulationMessageResource).Name, 
                                Description = "Simulation Messages.",
                            });

                // Warnings is inherited rather than declared in this class. Its ParentName comes
                // from the built object's Name, while the other properties use ClassName.
                _metaData.AddProperty(
                new DomainObjectMetadataProperty
                    {
                        Name = Warnings, 
                        Type = DomainObjectPropertyType.listObject, 
                        CustomType = "http://www.w3.org/2001/XMLSchema#string", 
                        Description = "Simulation warnings.", 
                        ParentName = _metaData.Name
                });


                // Every later read returns this same instance, so the AddProperty calls above run
                // only on the read that builds it.
                return _metaData;
            }
        }
        #endregion
    }
}
