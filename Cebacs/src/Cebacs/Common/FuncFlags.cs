/*
 * Bit-flag enums: ExprSide marks the left, right or both sides of an expression, and FuncFlags
 * tags a function's kind with one bit per property.
 */
using System;

namespace EvriRa
{
    [Flags]
    public enum ExprSide  
    {
        None = 0x00,

        Right = 0x01,
        Left = 0x02,
        Both = Left | Right
    }

    [Flags]
    public enum FuncFlags 
    {
        //General attributes
        None = 0x00,
        /// <summary>
        /// Bit 0 is unused because flags start at 1 &lt;&lt; 1, so IsTotal is 2 and IsSpan1d is 32.
        /// </summary>
        IsTotal = 1 << 1,
        IsNil = 1 << 2,
        IsTimes = 1 << 3,

        //Array attributes
        IsSpanNd = 1 << 4,
        IsSpan1d = 1 << 5,
        IsSpanNdOnly = 1 << 6,
        IsArray = 1 << 7,
        IsData  = 1 << 8,

        //Reflection attributes
        IsMember = 1 << 9,
        IsMethod = 1 << 10,
        IsField = 1 << 11,
        IsProperty = 1 << 12,
        IsConstructor = 1 << 13
    }
}
