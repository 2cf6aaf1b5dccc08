using System;

namespace EvriRa
{
    /// <summary>
    /// Because arr is not copied, later writes to it show up in this object's data.
    /// </summary>
    public interface IBeSetArray
    {
        //Sets the internal backing array(used for optimization)
        //and wont copy the values of the array
        void internalSetArray(System.Array arr);
    }
}
