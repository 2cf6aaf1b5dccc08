/*
 * Splits flat index ind into per-dimension indices, highest place first, dividing by cumSizes from
 * second-to-last entry down; cumSizes {3,12,x} and ind 29 give {2,1,2}.
 */
namespace EvriRa {
    internal static class ArrayUtils {
        internal static int[] getIndices(int ind, int[] cumSizes) {
            int[] indices = new int[cumSizes.Length];
            int rest = ind;
            for (int i = 0; i < indices.Length - 1; i++) {
                indices[i] = rest / cumSizes[indices.Length - i - 2];
                rest %= cumSizes[indices.Length - i - 2];
            }
            indices[indices.Length - 1] = rest;
            return indices;
        }
    }
}
