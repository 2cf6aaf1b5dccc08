/*
 * Maps standard operator method names to operator symbols. Two parallel arrays are zipped into a
 * dictionary once, in the static constructor, and a lookup returns the symbol or null.
 */
using System;
using System.Collections.Generic;


namespace EvriRa
{
    public static class NameOpMap
    {
        /// <summary>
        /// Must stay index-aligned with stdSyms: entry i of each array forms a pair, e.g. "Pow" at
        /// index 7 pairs with "**".
        /// </summary>
        private static readonly string[] stdNames =
            new string[] { 
                "Add", "Sub", "Mul", "Div", "Mod", 
                "Max", "Min", "Pow", "In", "Shr", "Shl",
                "Span", 
                "Eq", "Neq", "Gt", "Lt", "Gte", "Lte", 
                "BitAnd", "BitOr", "BitXor", "BitNeg",
                "And", "Or", "Xor", "Not"
            };

        private static readonly string[] stdSyms =
            new string[] { 
                "+", "-", "*", "/", "%",
                "max", "min", "**", "in", ">>", "<<",
                "..", 
                "==", "!=", ">", "<", ">=", "<=", 
                "&", "|", "^", "~",
                "&&", "||", "^^", "!"
            };

        private static readonly Dictionary<string, string> stdNameMap;

        static NameOpMap()
        {
            stdNameMap = new Dictionary<string, string>();

            for (int i = 0; i < stdNames.Length; i++)
            {
                // Dictionary.Add throws on a repeated key, so each name may appear only once.
                stdNameMap.Add(stdNames[i], stdSyms[i]);
            }        
        }

        public static string mapNameToSign(string name)
        {
            // A name not in the table, such as "Neg", yields null instead of throwing; a null name
            // makes ContainsKey throw.
            if (stdNameMap.ContainsKey(name))
            {
                return stdNameMap[name];
            }
            else
            {
                return null;
            }
        }
    }
}
