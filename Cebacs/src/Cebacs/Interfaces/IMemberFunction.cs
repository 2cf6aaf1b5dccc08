using System.Reflection;

/*
 * Most common member function is a field accessor. Only in this case 
 * (i.e a field) is an explicit indication of representation required.
 * Usual representations are a normal array, a nested map, switch statements and
 * file access
 */ 

namespace EvriRa
{
    /// <summary>
    /// member may be a field, property, method or constructor MemberInfo.
    /// </summary>
    public interface IMemberFunction
    {
        MemberInfo member { get; }
    }
}
