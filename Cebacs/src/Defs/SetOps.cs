/*
 * Dispatches set operations (union, intersection, `conv`, inclusion and equivalence) over domain
 * functions according to the kind of domain. Each general method rejects null and then tests for
 * nil, total and times domains and exact `Span1D` instances in turn. It calls the matching static
 * method of `NilDomain<T>`, `TotalDomain<T>` or `TimesDomain<T>`, closed over the operand's return
 * type by reflection, or of `Span1D`, and otherwise a default. For every operation except
 * `includes`, a turn flag swaps the operands once so that a nil, total or (for `equiv`) `Span1D`
 * operand on the right is handled as the left one. The array versions apply the same operations
 * pairwise to factor lists.
 */
using System;

namespace EvriRa {
public static class SetOps {

    #region Arrays
    
    /// <summary>
    /// Pairs the two factor lists position by position, taking the length from a.
    /// </summary>
    public static IPureFunction[] union(IPureFunction[] a, IPureFunction[] b) {
        int tarank = a.Length;
        IPureFunction[] r = new IPureFunction[tarank];
        for (int i = 0; i < tarank; i++)
            r[i] = union(a[i], b[i]);
        return r;
    }

    public static IPureFunction[] inters(IPureFunction[] a, IPureFunction[] b) {
        int tarank = a.Length;
        IPureFunction[] r = new IPureFunction[tarank];
        for (int i = 0; i < tarank; i++)
            r[i] = inters(a[i], b[i]);
        return r;
    }

    public static IPureFunction[] conv(IPureFunction[] a, IPureFunction[] b) {
        int tarank = a.Length;
        IPureFunction[] r = new IPureFunction[tarank];
        for (int i = 0; i < tarank; i++)
            r[i] = conv(a[i], b[i]);
        return r;
    }

    /// <summary>
    /// Unequal lengths give false rather than an error, and the test stops at the first pair that
    /// fails.
    /// </summary>
    public static bool includes(IPureFunction[] a, IPureFunction[] b) {
        if (a.Length != b.Length) return false;
        for (int i = 0; i < a.Length; i++) {
            if (!includes(a[i], b[i])) return false;
        }
        return true;
    }

    public static bool equiv(IPureFunction[] a, IPureFunction[] b) {
        if (a.Length != b.Length) return false;
        for (int i = 0; i < a.Length; i++) {
            if (!equiv(a[i], b[i])) return false;
        }
        return true;
    }

    /// <summary>
    /// A null operand means no constraint: the other operand is returned unchanged (null if both
    /// are null), e.g. `consInters(null, s)` is s.
    /// </summary>
    public static IPureFunction consInters(IPureFunction a, IPureFunction b) {
        if (a == null || b == null) return a ?? b;
        return inters(a, b);
    }

    public static IPureFunction consConv(IPureFunction a, IPureFunction b) {
        if (a == null || b == null) return a ?? b;
        return conv(a, b);
    }

    #endregion

    #region General handling functions
    
    public static IPureFunction union(IPureFunction a, IPureFunction b) {
        if (a == null || b == null) throw new ArgumentNullException();
        return unionAux(a, b, true);
    }

    /// <summary>
    /// `turn` is true only on the outer call, so the operands are swapped at most once and the
    /// recursion cannot loop. After a swap, a nil or total a goes to its domain type's own union.
    /// </summary>
    static IPureFunction unionAux(IPureFunction a, IPureFunction b, bool turn) {
        if (PureFunc.isNil(b))
            if (turn) return unionAux(b, a, false); // turn the arguments around
        if (PureFunc.isNil(a)) {
            // Closes `NilDomain<>` over a's return type and finds its static `union` by name.
            // `MethodInfo.Invoke` wraps any exception thrown inside in
            // `TargetInvocationException`.
            System.Reflection.MethodInfo mi = typeof(NilDomain<>).MakeGenericType(PureFunc.returnType(a)).GetMethod("union");
            return (IPureFunction) mi.Invoke(null, new object[] { a, b });
        }
        if (PureFunc.isTotal(b))
            if (turn) return unionAux(b, a, false); // turn the arguments around
        if (PureFunc.isTotal(a)) {
            System.Reflection.MethodInfo mi = typeof(TotalDomain<>).MakeGenericType(PureFunc.returnType(a)).GetMethod("union");
            return (IPureFunction) mi.Invoke(null, new object[] { a, b });
        }
        if (PureFunc.isTimes(a) && PureFunc.isTimes(b)) {
            System.Reflection.MethodInfo mi = typeof(TimesDomain<>).MakeGenericType(PureFunc.returnType(a)).GetMethod("union");
            return (IPureFunction) mi.Invoke(null, new object[] { a, b });
        }
        // Only exact `Span1D` instances qualify. Subclasses fall through to the default.
        if (a.GetType() == typeof(Span1D) && b.GetType() == typeof(Span1D))
            return (IPureFunction)typeof(Span1D).GetMethod("union").
                Invoke(null, new object[] { a, b });

        return unionDefault(a, b);
    }

    public static IPureFunction inters(IPureFunction a, IPureFunction b) {
        if (a == null || b == null) throw new ArgumentNullException();
        return intersAux(a, b, true);
    }

    static IPureFunction intersAux(IPureFunction a, IPureFunction b, bool turn) {
        if (PureFunc.isNil(b))
            if (turn) return intersAux(b, a, false); // turn the arguments around
        if (PureFunc.isNil(a)) {
            System.Reflection.MethodInfo mi = typeof(NilDomain<>).MakeGenericType(PureFunc.returnType(a)).GetMethod("inters");
            return (IPureFunction) mi.Invoke(null, new object[] { a, b });
        } if (PureFunc.isTotal(b))
            if (turn) return intersAux(b, a, false); // turn the arguments around
        if (PureFunc.isTotal(a)) {
            System.Reflection.MethodInfo mi = typeof(TotalDomain<>).MakeGenericType(PureFunc.returnType(a)).GetMethod("inters");
            return (IPureFunction) mi.Invoke(null, new object[] { a, b });
        }
        if (PureFunc.isTimes(a) && PureFunc.isTimes(b)) {
            System.Reflection.MethodInfo mi = typeof(TimesDomain<>).MakeGenericType(PureFunc.returnType(a)).GetMethod("inters");
            return (IPureFunction) mi.Invoke(null, new object[] { a, b });
        }
        if (a.GetType() == typeof(Span1D) && b.GetType() == typeof(Span1D))
            return Span1D.inters((Span1D)a, (Span1D)b);

        return intersDefault(a, b);
    }

    public static IPureFunction times(IPureFunction a, IPureFunction b) {
        if (a == null || b == null) throw new ArgumentNullException();
        return PureFunc.createTimesDomain(a, b);
    }

    /// <summary>
    /// Inclusion is not symmetric, so there is no swap: only a's kind chooses the handler, which
    /// then receives b of any kind.
    /// </summary>
    public static bool includes(IPureFunction a, IPureFunction b) {
        if (a == null || b == null) throw new ArgumentNullException();
        if (PureFunc.isNil(a)) {
            System.Reflection.MethodInfo mi = typeof(NilDomain<>).MakeGenericType(PureFunc.returnType(a)).GetMethod("includes");
            return (bool) mi.Invoke(null, new object[] { a, b });
        } else if (PureFunc.isTotal(a)) {
            System.Reflection.MethodInfo mi = typeof(TotalDomain<>).MakeGenericType(PureFunc.returnType(a)).GetMethod("includes");
            return (bool) mi.Invoke(null, new object[] { a, b });
        }
        if (PureFunc.isTimes(a)) {
            System.Reflection.MethodInfo mi = typeof(TimesDomain<>).MakeGenericType(PureFunc.returnType(a)).GetMethod("includes");
            return (bool) mi.Invoke(null, new object[] { a, b });
        }
        if (a.GetType() == typeof(Span1D))
            return Span1D.includes((Span1D)a, b);

        return includesDefault(a, b);
    }

    public static bool equiv(IPureFunction a, IPureFunction b) {
        if (a == null || b == null) throw new ArgumentNullException();
        return equivAux(a, b, true);
    }

    /// <summary>
    /// Besides nil and total, a `Span1D` on the right is also swapped to the left, so
    /// `Span1D.equiv` receives any b.
    /// </summary>
    private static bool equivAux(IPureFunction a, IPureFunction b, bool turn) {
        // Nil domain
        if (PureFunc.isNil(b))
            if (turn) return equivAux(b, a, false); // turn the arguments around
        if (PureFunc.isNil(a)) {
            System.Reflection.MethodInfo mi = typeof(NilDomain<>).MakeGenericType(PureFunc.returnType(a)).GetMethod("equiv");
            return (bool) mi.Invoke(null, new object[] { a, b });
        }
        
        // Total domain
        if (PureFunc.isTotal(b))
            if (turn) return equivAux(b, a, false); // turn the arguments around
        if (PureFunc.isTotal(a)) {
            System.Reflection.MethodInfo mi = typeof(TotalDomain<>).MakeGenericType(PureFunc.returnType(a)).GetMethod("equiv");
            return (bool) mi.Invoke(null, new object[] { a, b });
        }
        // New Times domains

        if (PureFunc.isTimes(a) && PureFunc.isTimes(b)) {
            System.Reflection.MethodInfo mi = typeof(TimesDomain<>).MakeGenericType(PureFunc.returnType(a)).GetMethod("equiv");
            return (bool) mi.Invoke(null, new object[] { a, b });
        }

        // Simple 1D spans
        if (b.GetType() == typeof(Span1D))
            if (turn) return equivAux(b, a, false); // turn the arguments around
        if (a.GetType() == typeof(Span1D))
            return Span1D.equiv((Span1D)a, b);

        return equivDefault(a, b);
    }

    public static IPureFunction conv(IPureFunction a, IPureFunction b) {
        if (a == null || b == null) throw new ArgumentNullException();
        return convAux(a, b, true);
    }

    /// <summary>
    /// Follows the same order of checks as union: nil, then total, then two products, then two
    /// exact `Span1D` instances.
    /// </summary>
    private static IPureFunction convAux(IPureFunction a, IPureFunction b, bool turn) {
        // Nil domain
        if (PureFunc.isNil(b))
            if (turn) return convAux(b, a, false); // turn the arguments around
        if (PureFunc.isNil(a)) {
            System.Reflection.MethodInfo mi = typeof(NilDomain<>).MakeGenericType(PureFunc.returnType(a)).GetMethod("conv");
            return (IPureFunction) mi.Invoke(null, new object[] { a, b });
        }

        // Total domain
        if (PureFunc.isTotal(b))
            if (turn) return convAux(b, a, false); // turn the arguments around
        if (PureFunc.isTotal(a)) {
            System.Reflection.MethodInfo mi = typeof(TotalDomain<>).MakeGenericType(PureFunc.returnType(a)).GetMethod("conv");
            return (IPureFunction) mi.Invoke(null, new object[] { a, b });
        }

        // New Times domains
        if (PureFunc.isTimes(a) && PureFunc.isTimes(b)) {
            System.Reflection.MethodInfo mi = typeof(TimesDomain<>).MakeGenericType(PureFunc.returnType(a)).GetMethod("conv");
            return (IPureFunction) mi.Invoke(null, new object[] { a, b });
        }

        // Simple 1D spans
        if (a.GetType() == typeof(Span1D) && b.GetType() == typeof(Span1D))
            return Span1D.conv((Span1D)a, (Span1D)b);

        return convDefault(a, b);
    }

    #endregion

    /// <summary>
    /// The fallbacks all throw `NotImplementedException`, so any pair of domains not matched above
    /// fails here. Precedence is 10 here, against 0 on the `TimesDomain` operations.
    /// </summary>
    [SetOp(10, true)]
    public static IPureFunction unionDefault(IPureFunction a, IPureFunction b) {
        throw new NotImplementedException();
    }

    [SetOp(10, true)]
    public static IPureFunction convDefault(IPureFunction a, IPureFunction b) {
        throw new NotImplementedException();
    }

    [SetOp(10, true)]
    public static IPureFunction intersDefault(IPureFunction a, IPureFunction b) {
        throw new NotImplementedException();
    }

    [SetOp(10, false)]
    public static bool includesDefault(IPureFunction a, IPureFunction b) {
        throw new NotImplementedException();
    }

    [SetOp(10, false)]
    public static bool equivDefault(IPureFunction a, IPureFunction b) {
        throw new NotImplementedException();
    }
}

/// <summary>
/// At most one per method, and not inherited by overrides. The parameterless constructor leaves
/// precedence 0 and commute false. In the shown code, `includes` is marked non-commuting while the
/// other operations are marked commuting.
/// </summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
public class SetOpAttribute : Attribute {
    public SetOpAttribute() {
    }
    public SetOpAttribute(int precedence, bool commute) {
        this.pprior = precedence;
        this.ccommute = commute;
    }

    private int pprior;
    private bool ccommute;

    public int precedence {
        get { return pprior; }
        set { pprior = value; }
    }
    public bool commute {
        get { return ccommute; }
        set { ccommute = value; }
    }
}

}
