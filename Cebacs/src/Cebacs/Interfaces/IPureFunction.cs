using System;
using System.Collections.Generic;

/*
 * Pure function has a notion of domains and range. Domains are also functions(constrain function) 
 * thus a domain can be composed of another domain.
 * 
 * IMP: I am not sure whether explicit specification of domain fully describes the domain, but for now, we asssume so.
 * By virtue of this, even "explicit" domain, such as an array with start and sizes are not actually explicit
 * The constrains function i.e basically the notion of iteration, maybe nested, comprises this actual domain.
 * 
 * IMP: We might want to generalize range of a function to a list of domains. This extension is not too difficult, but 
 * good use of this facility isnt known
 */

namespace EvriRa
{
    /// <summary>
    /// Domains and ranges are IPureFunction values themselves, so dom, range and the other queries
    /// can be applied to them again.
    /// </summary>
    public interface IPureFunction: IFunction
    {
        #region Attributes 

        BaseFuncAttribCollection attribs { get; }
        FuncFlags funcFlags { get; }

        #endregion

        #region Cardinality

        [PureFunction]
        int card { get; }

        /// <summary>
        /// lcard is the long form of card. In TotalDomain both throw InfiniteDomainException when
        /// the domain is not finite.
        /// </summary>
        [PureFunction]
        long lcard { get; }

        [PureFunction]
        int vcard(int i);

        #endregion

        #region Domain

        [PureFunction]
        IPureFunction vdom(params int[] dims);

        [PureFunction]
        IPureFunction vdom(int i);

        [PureFunction]
        IPureFunction dom { get; }

        #endregion

        #region Range

        [PureFunction]
        IPureFunction range { get; }

        #endregion

        #region Identity and Iteration

        [PureFunction]
        IPureFunction did { get; }

        [PureFunction]
        IPureFunction rid { get; }

        System.Collections.IEnumerable values { get; }

        #endregion

        [PureFunction]
        bool isin(object a);

        /// <summary>
        /// Check this before card, first, last or values, because in TotalDomain those throw on an
        /// infinite domain.
        /// </summary>
        [PureFunction]
        bool isFinite { get; }

        [PureFunction]
        Object first { get; }

        [PureFunction]
        Object last { get; }

        [PureFunction]
        IPureFunction domv { get; }

        /// <summary>
        /// NilDomain throws NilValueException here, while TotalDomain returns the value unchanged.
        /// </summary>
        [PureFunction]
        object clamp(object val);

        [PureFunction]
        IPureFunction<int, int> cardv { get; }

        //As can be seen, projection is different for 'rank' and the 'card'. The 'rank' is just the number of dimentions, whereas projection
        //has a clear reinstantiation element
        [PureFunction]
        IPureFunction project(params int[] dims);

        //(typeof(TArg))f -> Int
        //We begin by defining the inverses for domains, i.e for a fixed specific
        //range this is the most optimized. pseudoInvert: (typeof(TArg))f -> Int
        [PureFunction]
        IPureFunction pseudoInvert { get; }

        //(typeof(TRet))f -> Int
        //Flip the domains, gives the trueInvert in most cases
        //Needs to be proved that its sufficiently general to handle all types of functions
        //trueInvert: (typeof(TRet))f -> Int
        [PureFunction]
        IPureFunction trueInvert { get; }
    }

    public interface IPureFunction<TRet>: IPureFunction, IFunction<TRet>
    {
        /// <summary>
        /// Hides the untyped members of the same name, so callers that see only IPureFunction get
        /// object.
        /// </summary>
        new IEnumerable<TRet> values { get; }

        [PureFunction]
        new TRet first { get; }

        [PureFunction]
        new TRet last { get; }

        /// <summary>
        /// range maps an int index to a value. In TotalDomain&lt;bool&gt;, eval(1) gives true and
        /// any other index gives false.
        /// </summary>
        [PureFunction]
        new IPureFunction<TRet, int> range { get; }
        
        [PureFunction]
        new IPureFunction<TRet, TRet> rid { get; }

        [PureFunction]
        bool isin(TRet a);

        [PureFunction]
        TRet clamp(TRet val);
    }

    public interface IPureFunction<TRet, TArg>: IPureFunction<TRet>, IFunction<TRet, TArg>
    {
        #region Domain

        /// <summary>
        /// dom is indexed by int in the same way as range.
        /// </summary>
        [PureFunction]
        new IPureFunction<TArg, int> dom { get; }

        #endregion

        #region Identity and Iteration

        [PureFunction]
        new IPureFunction<TArg, TArg> did { get; }

        [PureFunction]
        new IPureFunction<TArg> domv { get; }

        #endregion

        [PureFunction]
        new IPureFunction<TArg, TRet> trueInvert { get; }
    }
}
