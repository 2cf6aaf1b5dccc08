/*
 * Abstract data function over a domain; its constructor only forwards that domain to DataFunction.
 */
using System;

using Tup = EvriRa.Tuple;

using EvriRa.Common;


namespace EvriRa
{
    public abstract class Map<TR, TA>: DataFunction<TR, TA>
    {
        private INdArray<TR> vvalArray;

        protected Map(IPureFunction domain): base(domain)
        {
        }
    }
}
