using System;

using EvriRa.Data;
using EvriRa.Data.Arrays;
using EvriRa.Efi;

namespace EvriRa.Backend
{
    /// <summary>
    /// IBackendAlloc interface provides base 
    /// functionality needed to construct inputs and 
    /// outputs for suitable programs.
    /// </summary>
    public interface IBackendAlloc
    {
        #region Calls to alloc with logging.
        /// <summary>
        /// Check canAllocArray for the element type before allocating. These overloads take either
        /// explicit sizes or an Array of initial values, each with an optional BaseRepresParams.
        /// </summary>
        IRepresentation alloc(IPureFunction fv, Type type, int[] sizes);
        IRepresentation alloc(IPureFunction fv, Type type, int[] sizes, BaseRepresParams rps);
        IRepresentation alloc(IPureFunction fv, Array vals);
        IRepresentation alloc(IPureFunction fv, Array vals, BaseRepresParams rps);
        #endregion
        /// <summary>
        /// Tests whether a backend can allocate arrays with a given type. 
        /// For each concrete backend this should be true for type (int),
        /// (int16) and (float), due to the checked bounds in EvriRa.
        /// </summary>
        bool canAllocArray(Type t);
    }

    /// <summary>
    /// An execution obtained from IBackendExecute.requestExecute.
    /// </summary>
    public interface IExecRequest
    {
        bool canExecute { get; }
        object result { get; }

        object execute();
        /// <summary>
        /// Follows the Begin/End asynchronous pattern: pass the IAsyncResult returned here to
        /// endExecute to obtain the result.
        /// </summary>
        IAsyncResult startExecute(AsyncCallback cbd);
        void abort();
        object endExecute(IAsyncResult iar);

        long totalDeviceTime { get; }
    }
}
