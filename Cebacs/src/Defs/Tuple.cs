/*
 * Provides immutable tuples of zero to eight typed elements and one way to turn any value into an
 * array of its elements. Each TupleNN class sets its readonly fields in its constructor and
 * overrides elems to return them in field order. Tuple.getElems reads that override, so a caller
 * such as MemberFunction.invoke can spread a tuple argument over method parameters without knowing
 * its arity. A value that is not a tuple counts as a one-element tuple, so a single-argument
 * function needs no Tuple01 wrapper.
 */
using System;

namespace EvriRa {

/// <summary>
/// Marks the tuple classes.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
public class TupleAttribute : Attribute {
}

/// <summary>
/// Base of the tuple classes Tuple00 ... Tuple08; every tuple class derives directly from it.
/// </summary>
public abstract class Tuple {

    /// <summary>
    /// Each override builds a new array on every read, so a caller may change the returned array
    /// without touching the tuple's fields.
    /// </summary>
    protected abstract object[] elems { get; }

    //the elements of a tuple in order; a value that is not a tuple is its own single element
    public static object[] getElems(object tuple) {
        Tuple t = tuple as Tuple;
        // The as-cast gives null both for a non-tuple and for null itself. So getElems(null)
        // returns one element holding null, getElems(5) returns { 5 }, and a Tuple00 gives an
        // empty array.
        return t != null ? t.elems : new object[] { tuple };
    }

    public static T[] getElems<T>(object tuple) {
        // Each element is cast to T, so getElems<int>(new Tuple02<int, string>(1, "x")) throws
        // InvalidCastException on the second element.
        return Array.ConvertAll(getElems(tuple), o => (T) o);
    }
}

/// <summary>
/// The empty tuple: its elems is empty, so invoking a method through getElems passes no arguments.
/// </summary>
[Tuple]
public sealed class Tuple00 : Tuple {
    protected override object[] elems {
        get { return new object[0]; }
    }
}

[Tuple]
public sealed class Tuple01<A> : Tuple {
    public readonly A a;

    public Tuple01(A a) {
        this.a = a;
    }

    protected override object[] elems {
        get { return new object[] { a }; }
    }
}

[Tuple]
public sealed class Tuple02<A, B> : Tuple {
    public readonly A a;
    public readonly B b;

    public Tuple02(A a, B b) {
        this.a = a; this.b = b;
    }

    protected override object[] elems {
        get { return new object[] { a, b }; }
    }
}

[Tuple]
public sealed class Tuple03<A, B, C> : Tuple {
    public readonly A a;
    public readonly B b;
    public readonly C c;

    public Tuple03(A a, B b, C c) {
        this.a = a; this.b = b; this.c = c;
    }

    protected override object[] elems {
        get { return new object[] { a, b, c }; }
    }
}

[Tuple]
public sealed class Tuple04<A, B, C, D> : Tuple {
    public readonly A a;
    public readonly B b;
    public readonly C c;
    public readonly D d;

    public Tuple04(A a, B b, C c, D d) {
        this.a = a; this.b = b; this.c = c; this.d = d;
    }

    protected override object[] elems {
        get { return new object[] { a, b, c, d }; }
    }
}

[Tuple]
public sealed class Tuple05<A, B, C, D, E> : Tuple {
    public readonly A a;
    public readonly B b;
    public readonly C c;
    public readonly D d;
    public readonly E e;

    public Tuple05(A a, B b, C c, D d, E e) {
        this.a = a; this.b = b; this.c = c; this.d = d; this.e = e;
    }

    protected override object[] elems {
        get { return new object[] { a, b, c, d, e }; }
    }
}

[Tuple]
public sealed class Tuple06<A, B, C, D, E, F> : Tuple {
    public readonly A a;
    public readonly B b;
    public readonly C c;
    public readonly D d;
    public readonly E e;
    public readonly F f;

    public Tuple06(A a, B b, C c, D d, E e, F f) {
        this.a = a; this.b = b; this.c = c; this.d = d; this.e = e; this.f = f;
    }

    protected override object[] elems {
        get { return new object[] { a, b, c, d, e, f }; }
    }
}

[Tuple]
public sealed class Tuple07<A, B, C, D, E, F, G> : Tuple {
    public readonly A a;
    public readonly B b;
    public readonly C c;
    public readonly D d;
    public readonly E e;
    public readonly F f;
    public readonly G g;

    public Tuple07(A a, B b, C c, D d, E e, F f, G g) {
        this.a = a; this.b = b; this.c = c; this.d = d; this.e = e; this.f = f; this.g = g;
    }

    protected override object[] elems {
        get { return new object[] { a, b, c, d, e, f, g }; }
    }
}

/// <summary>
/// Eight elements, the most any class here holds; elems returns them in declaration order, a to h.
/// </summary>
[Tuple]
public sealed class Tuple08<A, B, C, D, E, F, G, H> : Tuple {
    public readonly A a;
    public readonly B b;
    public readonly C c;
    public readonly D d;
    public readonly E e;
    public readonly F f;
    public readonly G g;
    public readonly H h;

    public Tuple08(A a, B b, C c, D d, E e, F f, G g, H h) {
        this.a = a; this.b = b; this.c = c; this.d = d; this.e = e; this.f = f; this.g = g; this.h = h;
    }

    protected override object[] elems {
        get { return new object[] { a, b, c, d, e, f, g, h }; }
    }
}

}
