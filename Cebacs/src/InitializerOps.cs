/*
 * Builds initializer functions for a type from its instance fields. fields gathers public and
 * non-public instance fields, sorts them by name with en-US comparison and caches the array per
 * type in a static dictionary. initializer merges those field types into one tuple type with
 * TypeOps.con, closes InitializerFunction over the type and that tuple, and calls its
 * parameterless constructor.
 */
using System;
using System.Reflection;
using System.Globalization;
using System.Collections.Generic;

namespace EvriRa {
    public static class InitializerOps {
        
        private const string defaultCultureString = "en-US";
        
        private static readonly CompareInfo defaultCulture = CultureInfo.CreateSpecificCulture(defaultCultureString).CompareInfo;
        
        private static Dictionary<Type, FieldInfo[]> map = new Dictionary<Type, FieldInfo[]>();
        
        private static readonly Type initializerType = typeof(InitializerFunction<,>);
        
        public static IPureFunction initializer(Type t) {
            Type dst = TypeOps.con(Array.ConvertAll<FieldInfo, Type>(fields(t), (
                        FieldInfo f) => f.FieldType));
            Type fnctype = initializerType.MakeGenericType(t, dst);
            ConstructorInfo ctr = fnctype.GetConstructor(Type.EmptyTypes);
            return (IPureFunction) ctr.Invoke(new Object[0]);
        }
        
        public static FieldInfo[] fields(Type t) {
            FieldInfo[] r;
            if (!map.TryGetValue(t, out r)) {
                BindingFlags bf = (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                r = t.GetFields(bf);
                // Sorting makes the tuple's element order follow field names rather than whatever
                // order GetFields returns.
                Array.Sort(r, (FieldInfo x, FieldInfo y) => defaultCulture.Compare(x.Name, 
                            y.Name));
                map.Add(t, r);
            }
            return r;
        }
    }
}
