/*
 * Clamps integer indices, single or paired, into a domain.
 */
using System;

namespace EvriRa
{
    public static class DomUtils
    {
        [PureFunction]
        [InRange]
        public static int clamp(int i, IPureFunction<int, int> dom)
        {
            // A total domain admits every int, so the index comes back unchanged.
            if(PureFunc.isTotal(dom))
            {
                return i;
            }

            // Only one-dimensional spans are handled, bounded by their first and last; any other
            // domain kind throws NotSupportedException.
            if(dom is Span1D)
            {
                return Math.clamp(i, dom.first, dom.last);
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        [PureFunction]
        public static Tuple02<int, int> clamp(Tuple02<int, int> i, IPureFunction<Tuple02<int, int>> dom)
        {
            // Each component is clamped against the matching projection of the pair domain:
            // dimension 0 for a, dimension 1 for b.
            return new Tuple02<int, int>(
                clamp(i.a, (IPureFunction<int, int>)dom.project(0)),
                clamp(i.b, (IPureFunction<int, int>)dom.project(1)));
        }
    }
}
