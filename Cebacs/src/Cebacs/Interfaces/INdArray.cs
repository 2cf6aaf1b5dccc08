/*
 * Interfaces for n-dimensional array functions with per-dimension starts, sizes and ends,
 * index-based get and set, and a bulk copy of all values; generic layers type the element and
 * argument.
 */
using System;

namespace EvriRa
{
    public interface INdArray: IDataFunction
    {
        //necessary for numpy conversion
        System.Array getAllValues();

        int[] starts { get; }
        int[] sizes { get; }
        int[] ends { get; }

        object getIndexVal(int[] inds);
        void setIndexVal(object val, int[] inds);
    }

    public interface INdArray<TRet>: INdArray, IDataFunction<TRet>
    {
        TRet getIndexVal(int[] inds);
        void setIndexVal(TRet val, int[] inds);
    }

    public interface INdArray<TRet, TArg>: INdArray<TRet>, IDataFunction<TRet, TArg>
    {
    }
}
