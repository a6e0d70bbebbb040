/*
 * Holds the options for one engine run as a mutable set of plain properties. The parameterless
 * constructor fills in defaults, and the context constructor reuses those defaults before
 * replacing Context. Every setter stores its value without any checks, so callers are responsible
 * for validation.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class EngineSettings
    {
        private string workingDirectory;
        private bool restart;
        private bool showConsole;
        private bool showSimulationOutput;
        private int verbosity;
        private int[] debugCodes;
        private int numProcs;
        private string mpiExecParameters;
        private IOutputVariable[] outputVariables;
        private string context;
        private string dupString;
        /// <summary>
        /// Leaves Restart, WorkingDirectory and OutputVariables at their field defaults (false,
        /// null, null). DebugCodes starts as an empty array rather than null, so readers can
        /// iterate it without a null check until a caller assigns null.
        /// </summary>
        public EngineSettings()
        {
            ShowConsole = true;
            ShowSimulationOutput = false;
            Verbosity = 1;
            DebugCodes = new int[0];
            NumProcs = 1;
            MPIExecParameters = string.Empty;
            Context = string.Empty;
            DupString = string.Empty;
        }

        /// <summary>
        /// Chaining to this() runs the default setup first, so only Context differs from a default
        /// instance; passing null leaves Context null instead of the empty-string default.
        /// </summary>
        public EngineSettings(string context) : this()
        {
            Context = context;
        }

        public bool Restart
        {
            get
            {
                return this.restart;
            }
            set
            {
                this.restart = value;
            }
        }

        public bool ShowConsole
        {
            get
            {
                return this.showConsole;
            }
            set
            {
                this.showConsole = value;
            }
        }
        public bool ShowSimulationOutput
        {
            get
            {
                return this.showSimulationOutput;
            }
            set
            {
                this.showSimulationOutput = value;
            }
        }
        
        public int Verbosity
        {
            get
            {
                return this.verbosity;
            }
            set
            {
                this.verbosity = value;
            }
        }

        /// <summary>
        /// The setter keeps the caller's array reference rather than a copy, so later changes to
        /// that array show through this property.
        /// </summary>
        public int[] DebugCodes
        {
            get
            {
                return this.debugCodes;
            }
            set
            {
                this.debugCodes = value;
            }
        }

        /// <summary>
        /// Has no range check, so zero or negative counts are stored exactly as given; the default
        /// is 1.
        /// </summary>
        public int NumProcs
        {
            get
            {
                return this.numProcs;
            }
            set
            {
                this.numProcs = value;
            }
        }

        public string MPIExecParameters
        {
            get
            {
                return this.mpiExecParameters;
            }
            set
            {
                this.mpiExecParameters = value;
            }
        }

        /// <summary>
        /// Null until assigned, since neither constructor sets it; the assigned array reference is
        /// stored unchanged.
        /// </summary>
        public IOutputVariable[] OutputVariables
        {
            get
            {
                return this.outputVariables;
            }
            set
            {
                this.outputVariables = value;
            }
        }

        /// <summary>
        /// Null until assigned, since neither constructor sets it; the given value is stored as is.
        /// </summary>
        public string WorkingDirectory
        {
            get
            {
                return this.workingDirectory;
            }
            set
            {
                string directory = TempRandomFile.GetTempFileName();

                this.workingDirectory = value;
            }
        }


        public string Context
        {
            get
            {
                return this.context;
            }
            set
            {
                this.context = value;
            }
        }

        /// <summary>
        /// Defaults to the empty string and, like Context, accepts null from callers.
        /// </summary>
        public string DupString
        {
            get
            {
                return this.dupString;
            }
            set
            {
                this.dupString = value;
            }
        }
    }
}
