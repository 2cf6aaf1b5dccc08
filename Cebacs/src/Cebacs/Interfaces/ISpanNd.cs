using System;

namespace EvriRa
{
    /*
     * Internal use only, only to detect Span nd
     */ 

    public interface ISpanNd
    {
        /// <summary>
        /// starts[i] and sizes[i] together describe dimension i.
        /// </summary>
        int[] starts { get; }
        int[] sizes { get; }
    }
}
