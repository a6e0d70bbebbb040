using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.CommandLine
{
    /// <summary>
    /// Provides pipesim command line files, which could be used to start case with required parameters.
    /// The actual parameter validation is happening in Pipesim2012 startup project code.
    /// </summary>
    public interface IPipesimFileService
    {
        /// <summary>
        /// The unique identifier of the model.
        /// </summary>
        string ModelId { get; }

        /// <summary>
        /// This is Uri of model service
        /// </summary>
        string Url { get; }

        /// <summary>
        /// This is Uri used for model updates.
        /// </summary>
        string ModelUpdateUrl { get; }

        /// <summary>
        /// indicates whether the model to open is an operation study. Valid is "true" and 
        /// any other case-insensitive combination.
        /// </summary>
        string OperationalStudy { get; }

        /// <summary>
        /// The caller needs to specify the partition id when target a server model, 
        /// this is for legacy misc testing purpose.
        /// </summary>
        string PartitionId { get; }

        	/// <summary>
		/// This is the access token needed to talk to the DataServices.
		/// </summary>
		string AccessToken {get; }

        string ModelType { get; }

        string AppKey { get; }

        bool ExportAllWells { get; }
        bool NoRecentViews { get; }

        Version ServerVersion { get; }

        string PassThrough { get; }

        string EntityId { get; }

		string StartupFilePath { get; }
		
		/// <summary>
		/// Returns the help text as a sequence of lines, for the caller to print in order.
		/// </summary>
		IEnumerable<string> DisplayHelp();

        /// <summary>
        /// The type of startup, Local? Server? Or Model management case?
        /// </summary>
        StartupTypes StartupType { get; }
        /// <summary>
        /// These four values tune repeated attempts: how many tries, the base wait, the total time
        /// allowed, and the random spread of waits. Keep them consistent with each other, since the
        /// total time can cut retries short.
        /// </summary>
        int MaxRetries { get; }
        int BaseRetryTime { get; }
        int MaxTime { get; }
        double JitterFactor { get; }
    }
}
