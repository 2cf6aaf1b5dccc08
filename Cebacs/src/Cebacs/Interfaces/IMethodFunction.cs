/*
 * Pure function that also exposes a reflected MethodInfo.
 */
using System.Reflection;

namespace EvriRa
{
    public interface IMethodFunction: IPureFunction
    {
        MethodInfo method { get; }
    }
}
