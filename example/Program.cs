using System;
using System.Linq;
using EvriRa;

// A short tour of the EvriRa core: a domain, an array over it and a standard operator.
class Program
{
    static string show(object value)
    {
        return "(" + string.Join(", ", EvriRa.Tuple.getElems(value)) + ")";
    }

    static void Main()
    {
        IPureFunction grid = PureFunc.spannd(3, 4);
        Console.WriteLine("domain " + grid + ": card " + grid.card);
        Console.WriteLine("first values: " + string.Join(" ", grid.values.Cast<object>().Take(5).Select(show)));

        int[,] data = { { 1, 2, 3 }, { 4, 5, 6 } };
        RtArray<int, Tuple02<int, int>> array = new RtArray<int, Tuple02<int, int>>(data, new int[] { 1, 10 });
        Console.WriteLine("array over " + array.dom + ": element (2, 11) is " + array.getIndexVal(new int[] { 2, 11 }));

        Console.WriteLine("intAdd(2, 3) = " + StdMembers.intAdd.eval(new object[] { 2, 3 }));
    }
}
