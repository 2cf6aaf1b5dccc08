using System;

using EvriRa.Cfi;
using EvriRa.Utils.Cfi;
using EvriRa;
using EvriRa.Runtime;
using EvriRa.Backend;
using EvriRa.Efi;
using EvriRa.Data;

namespace EvriRa
{
    /// <summary>
    /// The IRuntimeConstruct provides an interface to construct suitable
    /// pure functions in the sense of the underlying runtime.
    /// </summary>
    public interface IRuntimeConstruct
    {
        /*
         * Structural constructors
         */

        /// <summary>
        /// Returns a pure function that reruns the application of the pure
        /// function argument evaluated on the argument pure functions.
        /// </summary>
        /// <param name="resType">The result type of the expression.</param>
        IPureFunction apply(Type resType, IPureFunction applied, params IPureFunction[] args);

        /// <summary>
        /// Creates an assignment of a pure function with suitable bound variables
        /// to a data function that is suitable for our base representations.
        /// </summary>
        IPureFunction assign(IPureFunction ffunc, IDataFunction assignee, IPureFunction assignDomain);

        /// <summary>
        /// bvars is a params array, so callers can list the bound variables inline.
        /// </summary>
        IPureFunction reduce(Type resType, IPureFunction reductor, IPureFunction reduced, params BoundVar[] bvars);
        /// <summary>
        /// Unlike reduce, bvars is a plain array here, so callers must build it explicitly.
        /// </summary>
        IPureFunction let(Type resType, IPureFunction ffunc, BoundVar[] bvars);
        /// <summary>
        /// tuple and array share one signature; only the method chosen and resType tell the two
        /// apart.
        /// </summary>
        IPureFunction tuple(Type resType, IPureFunction[] args);
        IPureFunction array(Type resType, IPureFunction[] args);
        /// <summary>
        /// A single resType covers both trueFun and falseFun, since either branch can become the
        /// result.
        /// </summary>
        IPureFunction cond(Type resType, IPureFunction condFun, IPureFunction trueFun, IPureFunction falseFun);

        /*
         * Control constructors
         */

        /// <summary>
        /// Creates a function that preassigns a value to variables
        /// a given type and them evaluates a pure function in
        /// that scope.
        /// </summary>
        IPureFunction preassign(IPureFunction ffunc, Type type);

        /// <summary>
        /// Creates a function that evaluates the selector pure function
        /// on bounding variables of the selector pure function.
        /// 
        /// Then we select all elements from the selectee function 
        /// where the selector function evalutes to true.
        /// </summary>
        IPureFunction select(IPureFunction selectee, IPureFunction selector, Type type);

        /// <summary>
        /// Creates a function that evaluates the grouper pure function
        /// on bounding variables of the grouper pure function.
        /// 
        /// Then we group the groupee function into a collection,
        /// where the grouper pure function is (region) constant.
        /// </summary>
        IPureFunction group(IPureFunction groupee, IPureFunction grouper, Type type);

        /// <summary>
        /// Creates a traversing function which traverses a pattern.
        /// </summary>
        IPureFunction pattern(IPureFunction domain, PatternEntry[] pes, IPureFunction[] children, Type type);

        /// <summary>
        /// Creates a traversing function that traverses a domain, and evaluates a child function on the 
        /// spatial points within the domain.
        /// </summary>
        IPureFunction limit(BoundVar bv, IPureFunction limiter, Type type);
        /// <summary>
        /// Overload taking a pure function as the limitee instead of a single bound variable.
        /// </summary>
        IPureFunction limit(IPureFunction limitee, IPureFunction limiter, Type type);

        /*
         * Helper methods
         * 
         * Those helper methods are actually
         * no part of the pure function construction
         * hierarchy, but are provided anyways for
         * convenience reasons.
         */
        IPureFunction wrapBoundVar(BoundVar bv);
        /// <summary>
        /// This overload has no type argument; use the overload with an explicit type when the type
        /// should not come from val itself.
        /// </summary>
        IPureFunction wrapValue(object val);
        IPureFunction wrapValue(object val, Type type);

        /// <summary>
        /// Evaluates the supplied pure function according to the backend calling 
        /// conventions.
        /// 
        /// The composed pure function must have no bound variables that do not get
        /// assigned a value inside the function itself.
        /// </summary>
        object eval(IPureFunction ffunc, Type type);

        /// <summary>
        /// Evaluates the function like eval, but the function constructor will
        /// make sure that the result of the evaluation are fully materialized
        /// and not referencing any memory regions that might be (re)moved after
        /// the functions return.
        /// </summary>
        object evalToData(IPureFunction ffunc, Type type);

        // Compiles the function into a program.
        IRuntimeProgram createProgram(IPureFunction cfi, RuntimeProgramInfo rpi, params RuntimeProgramParam[] rpp);

        /// <summary>
        /// bvars is a plain array, not params, as in let.
        /// </summary>
        IPureFunction reorder(IPureFunction ffunc, BoundVar[] bvars);
    }
}
