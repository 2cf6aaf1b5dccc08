/*
 * Types and namespaces the front-end interfaces name. Only their names are
 * used so far, so they are declarations without members.
 */

namespace EvriRa.Efi
{
    /// <summary>
    /// An fdag of executable function instructions (EFI).
    /// </summary>
    public class EfiFdag
    {
    }
}

namespace EvriRa.Cfi
{
    /// <summary>
    /// One entry of a traversal pattern.
    /// </summary>
    public class PatternEntry
    {
    }
}

namespace EvriRa.Cfi.ArrayCfi
{
}

namespace EvriRa.Utils
{
}

namespace EvriRa.Utils.Cfi
{
}

namespace EvriRa.Data
{
}

namespace EvriRa.Data.Arrays
{
}

namespace EvriRa.Backend
{
    /// <summary>
    /// These interfaces are empty as well. A class can implement them without adding any members,
    /// and the front-end interfaces only need them as names.
    /// </summary>
    public class BackendProgramInfo
    {
    }

    public class BackendProgramParam
    {
    }

    public class BackendProgramResult
    {
    }

    public interface IBackendPerfCounters
    {
    }

    public interface IBackendConfig
    {
    }
}

namespace EvriRa.Runtime
{
    public class RuntimeProgramInfo
    {
    }

    public class RuntimeProgramParam
    {
    }

    public interface IRuntimePerfCounters
    {
    }

    public class SimplePerfData
    {
    }
}
