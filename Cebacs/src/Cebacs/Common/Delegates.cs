using Backend = EvriRa.Backend;

namespace EvriRa
{
    //Map from Type to Type :: Identity, maybe modified in a predefined way define by user
    public delegate System.Type TttDelegate(System.Type t);
    
}
namespace EvriRa.Backend
{
    /// <summary>
    /// Values are addressed by one index per dimension, so inds, start and sizes are arrays rather
    /// than one flat index.
    /// </summary>
    public interface IRepresentation
    {
        void setValues(System.Array arr, int[] start);
        void setValues(System.Array arr);
        void setValue(int[] inds, object val);

        System.Array getValues(int[] start, int[] sizes);
        object getValue(int[] inds);

        IPureFunction function { get; }
        void setFunc(IPureFunction fv);

        bool isActual { get; }
        bool hasData { get; }

        BaseRepresParams represParams { get; }

        int[] sizes { get; }
        long update();
    }
}
