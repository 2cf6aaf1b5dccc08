using System;

namespace EvriRa
{
    //Object of metatype IFunction represents a function 
    //i.e its a map from a domain to a range
    public interface IFunction
    {
        Type returnType { get; }
        Type argType { get; }
        
        Type paramType(int i);

        [PureFunction]
        bool isPure 
        { 
            get; 
        }

        int rnk 
        { 
            get; 
        }

        //eval interface
        object eval(object[] args);
    }

    public interface IFunction<TRet>: IFunction
    {
        /// <summary>
        /// Hides IFunction.eval with a typed return; through the base interface the same call
        /// yields object.
        /// </summary>
        TRet eval(object[] args);
    }

    public interface IFunction<TRet, TArg>: IFunction<TRet>
    {
        TRet eval(TArg args);
    }
}
