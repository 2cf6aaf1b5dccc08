using EvriRa.Backend;
using EvriRa.Data;
using EvriRa.Data.Arrays;
using EvriRa.Efi;
using EvriRa.Utils;
using EvriRa.Cfi;

namespace EvriRa.Runtime
{
    /// <summary>
    /// IBackendExecute provides the functionality to run
    /// suitable EFIs or programs on a backend.
    /// </summary>
    public interface IBackendExecute
    {
        /*
         * Functions to request an immediate evaluation of an
         * fdag (efi).
         */
        IExecRequest requestExecute(EfiFdag efi);
        
        /// <summary>
        /// Unlike requestExecute, which evaluates the fdag once, this builds a program whose
        /// execute takes its arguments on each call.
        /// </summary>
        IBackendProgram createProgram(EfiFdag efi, BackendProgramInfo bpi, params BackendProgramParam[] args);
    }

    public interface IBackendProgram
    {
        /*
         * Functions to execute description functions
         * directly on a backend and materializing
         * the results back to their respective inputs.
         */
        BackendProgramResult execute(params object[] args);
        void free();
    }

    public interface IBackendService
    {
        /// <summary>
        /// Looks up the log for this backend.
        /// </summary>
        ILog log { get; }

        IBackendPerfCounters perfCounters { get; }

        /// <summary>
        /// Returns the configuration for this backend.
        /// </summary>
        IBackendConfig config { get; }
    }

    public interface ILog
    {
        void flush();
        void clear();
    }

    /// <summary>
    /// Implemented by RuntimeConfig, which stores both values as XML attributes.
    /// </summary>
    public interface IRuntimeConfig
    {
        string backendTypeName { get; set; }
        string backendConfigFileName { get; set; }
    }
    
    public interface IRuntimeProgram
    {
        /// <summary>
        /// Runtime-level counterpart of IBackendProgram.execute; returns a plain object instead of
        /// a BackendProgramResult.
        /// </summary>
        object eval(params object[] args);
    }

    /// <summary>
    /// Mirrors IBackendService for the runtime and additionally exposes the backend that the
    /// runtime runs on.
    /// </summary>
    public interface IRuntimeService
    {
        /// <summary>
        /// Looks up the log for this runtime.
        /// </summary>
        ILog log { get; }

        IRuntimePerfCounters perfCounters { get; }

        /// <summary>
        /// Returns the configuration for this runtime.
        /// </summary>
        IRuntimeConfig config { get; }
        
        /// <summary>
        /// Returns the backend of this runtime.
        /// </summary>
        IBackend backend { get; }

        SimplePerfData lastPerformanceData { get; }
    }    
}
