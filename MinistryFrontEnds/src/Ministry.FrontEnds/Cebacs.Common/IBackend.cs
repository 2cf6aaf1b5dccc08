using EvriRa.Cfi;
using EvriRa.Utils.Cfi;
using EvriRa;
using EvriRa.Data;
using EvriRa.Data.Arrays;
using EvriRa.Backend;
using EvriRa.Runtime;

namespace EvriRa
{
    /// <summary>
    /// IBackend combines the IBackendAlloc, IBackendExecute and
    /// the IBackendService interfaces to provide base functionality
    /// to move data to a backend and how to run suitable EFIs or
    /// programs therein.
    /// </summary>
    public interface IBackend : IBackendAlloc, IBackendExecute, IBackendService
    {
        string name { get; }
        /// <summary>
        /// Releases the backend itself; each IBackendProgram it created is released separately
        /// through its own free.
        /// </summary>
        void free();
    }
}
