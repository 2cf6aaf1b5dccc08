/*
 * Defines a named, typed variable whose optional domain is an integer-valued pure function over
 * the variable's type. The abstract base lets callers hold variables of any element type, and
 * `create` builds the generic subclass for a run-time `Type` through reflection. The integer-only
 * constructors build a one-dimensional span domain and reject any other type argument.
 */
using System;

namespace EvriRa {
public abstract class BoundVar {

    protected Type ttype;
    protected string nname;
    
    protected internal BoundVar(Type type) {
        this.ttype = type;
    }
    
    /// <summary>
    /// Closes `BoundVar&lt;&gt;` over `type` through `GenericCache.create` and invokes its
    /// single-string constructor. The result carries a name but no domain, so its `dom` is null.
    /// </summary>
    public static BoundVar create(Type type, string name) {
        Type bvType = GenericCache.create(typeof(BoundVar<>), type);
        System.Reflection.ConstructorInfo consInfo =
            bvType.GetConstructor(new Type[] { typeof(string) });
        return (BoundVar)consInfo.Invoke(new object[] { name });
    }
    
    public Type type {
        get { return this.ttype; }
    }

    public string name {
        get { return nname; }
        set { nname = value; }
    }

    public int tag;
    public int tag2;

    public abstract IPureFunction dom { get; }

    public override string ToString() {
        // An unnamed variable shows as "_", and the ":domain" suffix is left out while `dom` is
        // null.
        string shownName = name ?? "_";
        string domStr = dom != null ? ":" + dom.ToString() : "";
        return TypeOps.toString(ttype) + shownName + domStr;
    }
    public abstract void intersect(IPureFunction fun);
}

public sealed class BoundVar<T> : BoundVar {
    public BoundVar()
        : base(typeof(T)) {
    }

    public BoundVar(string name)
        : this() {
        this.nname = name;
    }

    public BoundVar(IPureFunction<T,int> dmn)
        : this() {
        this.ddom = dmn;
    }

    public BoundVar(string name, IPureFunction<T, int> dmn)
        : this(dmn) {
        this.nname = name;
    }

    /// <summary>
    /// The chained constructor builds the span before this type check runs. For any T other than
    /// int, the object is constructed and then `TypeMismatchException` is thrown.
    /// </summary>
    public BoundVar(string name, int n)
        : this(name, (IPureFunction<T,int>) Span1D.create(n)) {
        if (typeof(T) != typeof(int)) throw new TypeMismatchException();
    }
    
    public BoundVar(string name, int a, int b)
        : this(name, (IPureFunction<T,int>) Span1D.create(a, b)) {
        if (typeof(T) != typeof(int)) throw new TypeMismatchException();
    }

    public override void intersect(IPureFunction fun) {
        throw new Exception("The method or operation is not implemented.");
    }

    private IPureFunction<T, int> ddom;

    public IPureFunction<T, int> tdom {
        get { return ddom; }
    }

    public override IPureFunction dom {
        get { return this.ddom; }
    }
}

}
