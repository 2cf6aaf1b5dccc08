using System;
using Backend = EvriRa.Backend;

namespace EvriRa
{
    /*
     * Explains what a generic runtime can and cannot allocate. Type safety is not 
     * promised (but informing the correct types should help the allocator) but
     * domains should reveal semantic information about the 'size'. An important
     * distinction to be made is that all these allocators can only allocate 
     * pure functions
     */
    public interface IRuntimeAlloc
    {
        /// <summary>
        /// The overloads differ in how size is given: by a domain, by sizes and starts, or by an
        /// existing array.
        /// </summary>
        IPureFunction createData(Type ftype, IPureFunction domain);
        IPureFunction createData(Type ftype, IPureFunction domain, Backend.BaseRepresParams brp);
        IPureFunction createData(Type ftype, int[] sizes, int[] starts);
        IPureFunction createData(System.Array arr);
        IPureFunction createData(System.Array arr, params int[] start);
        IPureFunction createData(System.Array arr, Backend.BaseRepresParams brp);

        /// <summary>
        /// Pairs a domain with a range and a type instead of taking sizes.
        /// </summary>
        IPureFunction mapData(IPureFunction ddomain, IPureFunction rrange, Type type);
    }
}
