/*
 * Interfaces for mutable data functions: values are set per argument and the function can be
 * frozen, with typed setvalue overloads added as the return and argument types become known.
 */
using Backend = EvriRa.Backend;

/*
 * Represents the general Data function class
 */

namespace EvriRa
{
    public interface IDataFunction: IPureFunction, IFunction
    {
        bool frozen { get; }

        void freeze();
        void setvalue(object arg, object val);
        
        Backend.IRepresentation representation { get; }
        int objectHashCode { get; }
    }

    public interface IDataFunction<TRet>: IDataFunction, IPureFunction<TRet>
    {
        void setvalue(object arg, TRet val);
    }

    public interface IDataFunction<TRet, TArg>:
        IDataFunction<TRet>, IPureFunction<TRet, TArg>
    {
        void setvalue(TArg arg, TRet val);
    }
}
