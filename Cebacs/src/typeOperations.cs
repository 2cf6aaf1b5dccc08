using System;
using System.Collections.Generic;
using System.Linq;
using EvriRa.Common;
using System.Reflection;
using System.Reflection.Emit;

namespace EvriRa
{
    public static class TypeOps
    {
        //type operations functions
        public const string pureFuncIntfName = "EvriRa.IPureFunction`2";
        public static readonly Type pureFuncType = typeof(IPureFunction<,>);

        //determines whether a type is a Tuple construct
        public static bool isTuple(Type type)
        {
            // only an immediate base of Tuple counts; a class one level further down the hierarchy
            // is not a tuple here.
            return type.BaseType == typeof(Tuple);
        }

        //determines whether a type is a standard built in C# simple type (as opposed to user defined types)
        public static bool isStdSimple(Type type)
        {
            // the set is closed: long, short, string and every other type give false.
            return (type == typeof(int) || type == typeof(byte) || type == typeof(char) || type == typeof(bool) || type == typeof(float) || type == typeof(double));
        }

        //determines if a type is a constructed IPureFunction<,> function interface
        public static bool isFunc(Type type)
        {
            // matches the interface itself only, open or closed; a class implementing it gives
            // false here and is handled by isOrDerivedFromFunc.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IPureFunction<,>))
                return true;
            return false;
        }

        //determines if a function interface is an extensional function interface.
        //The extensional function interfaces are: 
        //  IPureFunction,
        //  IPureFunction<T> and
        //  IPureFunction<R, P>
        public static bool isExtFunc(Type type)
        {
            // a non-generic type matches only the bare IPureFunction; for generic types only the
            // definition is compared, so any type arguments pass.
            if (!type.IsGenericType)
                return type == typeof(IPureFunction);
            Type gentype = type.GetGenericTypeDefinition();
            return gentype == typeof(IPureFunction<>) || gentype == typeof(IPureFunction<,>);
        }

        //for any type, if it is a pure function or a valid sub class of pure function, returns its pure function intf
        //assumes that the argument has been checked with isOrDerivedFromFunc
        public static Type getPureFuncIntf(Type type)
        { 
            // throws TypeMismatchException for arrays of emitted types and whenever no
            // IPureFunction<,> can be found.
            if(isFunc(type))
                return type;

            // A type implementing IPureFunction<,> with two different argument sets makes
            // GetInterface throw AmbiguousMatchException.
            Type temp = type;

            // for types built from a TypeBuilder, the interface is read from the generic
            // definition rather than asked of the type itself.
            if(isConstructed(temp))
            {    
                if(temp.IsArray)
                    throw new TypeMismatchException();
                temp = temp.GetGenericTypeDefinition().GetInterface(pureFuncIntfName, true);
                if (temp == null)
                    throw new TypeMismatchException();
                // each open parameter is replaced by the argument at its position: a definition
                // Foo<T> implementing IPureFunction<T, P>, seen as Foo<X>, gives IPureFunction<X,
                // P>. Arguments already fixed in the definition stay as they are.
                temp = pureFuncType.MakeGenericType(Array.ConvertAll(temp.GetGenericArguments(), a => a.IsGenericParameter ? type.GetGenericArguments()[a.GenericParameterPosition] : a));
            }
            else
              temp = temp.GetInterface(pureFuncIntfName, true);

            if (temp == null)
                throw new TypeMismatchException();

                return temp;
        }

        //.NET TYPE HEIRARCHY FUNCTIONS

        //determines if typeBase is a strict direct basetype of typeDerived 
        public static bool isNetDirectBaseOf(Type typeBase, Type typeDerived)
        {
            return typeDerived.BaseType == typeBase;
        }

        //determines if typeBase is a strict basetype (at any distance) of typeDerived
        //please don't give me two constructed types of the same type body definition.. e.g. isBaseOf(List<int>, List<float>) 
        public static bool isNetBaseOf(Type typeBase, Type typeDerived)
        {
            // IsSubclassOf is strict, so equal types give false on this branch. The BaseType walk
            // used for emitted types stops on equality, so there equal types give true.
            if(!isConstructed(typeDerived))
                return typeDerived.IsSubclassOf(typeBase);
      
            Type temp = typeDerived;                 
            while(temp != null && typeBase != temp)
            {
                    temp = temp.BaseType;
            }
            return temp == typeBase;
        }

        //determines if typeInterface is an interface and typeImplementer implements typeInterface
        public static bool isNetInterfaceOf(Type typeInterface, Type typeImplementer)
        {
            // interfaces are compared by their ToString text, not by identity, so two Type objects
            // naming the same interface still match. FindInterfaces also returns interfaces
            // inherited through base types.
            return typeImplementer.FindInterfaces( (Type ti, object o) => ti.ToString() == typeInterface.ToString() , null).Length != 0;


        }

        //associates a boolean value with the following question:
        //whether typeDerived IS OR INHERITS FROM typeBase
        public static bool isNetBaseOrInterface(Type typeBase, Type typeDerived)
        {
            // the interface test runs only when typeBase is an interface; a class base gets the
            // base-chain test alone.
            return isNetBaseOf(typeBase, typeDerived) || (typeBase.IsInterface ? isNetInterfaceOf(typeBase, typeDerived) : false);
        }


        //TYPE RELATIONS

        //one  way compatibility for types - 
        //for the case of tuples, the base and the derived types must be of the same rank - 
        //so direction has to be respected.. 
        //(e.g. Tuple<Tuple00, Tuple00, Tuple00, Tuple00> is NOT compatible with Tuple<Tuple00> or Tuple00)
        public static bool isOneWayCompatArray(Type[] baseTypes, Type[] derivedTypes)
        {
            // ranks must match exactly; two empty arrays count as compatible.
            if (baseTypes.Length != derivedTypes.Length)
                return false;

            for (int i = 0; i < baseTypes.Length; i++)
            {
                if (!isOneWayCompat(baseTypes[i], derivedTypes[i]))
                    return false;   
            }

            return true;
        }

        //one way compatibility of two types: whether typeDerived may be used where typeBase is expected
        public static bool isOneWayCompat(Type typeBase, Type typeDerived)
        {
            // order matters: tuples are handled before functions, and the plain .NET hierarchy
            // test is the last fallback.
            if (typeBase == typeDerived)
                return true;

            if (typeBase == typeof(object))
                return true;

            //tuples must agree in rank and be compatible element by element
            if (isTuple(typeDerived))
            {
                // plain Tuple accepts a tuple of any rank.
                if (typeBase == typeof(Tuple))
                    return true;
                if (!isTuple(typeBase))
                    return false;
                if (tupleRank(typeBase) != tupleRank(typeDerived))
                    return false;
                return isOneWayCompatArray(tupleElemTypes(typeBase), tupleElemTypes(typeDerived));
            }

            //function types: return types are compatible and parameter tuples are the same
            if (isFunc(typeDerived))
            {
                if (typeBase == typeof(object) || typeBase == typeof(IPureFunction))
                    return true;
                if (!typeBase.IsGenericType)
                    return false;
                // IPureFunction<R> constrains only the return type, so any parameter tuple passes.
                if (typeBase.GetGenericTypeDefinition() == typeof(IPureFunction<>))
                    return isOneWayCompat(typeBase.GetGenericArguments()[0], funcReturn(typeDerived));
                // return types are covariant, but parameter tuples must be the identical Type.
                // IPureFunction<object, P> accepts IPureFunction<int, P>, but not one with a
                // different P.
                return isFunc(typeBase) && isOneWayCompat(funcReturn(typeBase), funcReturn(typeDerived)) && funcParamTuple(typeBase) == funcParamTuple(typeDerived);
            }

            //types implementing a function interface are compared through that interface
            if (isOrDerivedFromFunc(typeDerived))
            {
                if (typeBase == typeof(object) || typeBase == typeof(IPureFunction))
                    return true;
                // a class implementing a function interface is judged by that interface's return
                // and parameters, not by its .NET hierarchy.
                if (typeBase.IsGenericType && (typeBase.GetGenericTypeDefinition() == typeof(IPureFunction<>) || isFunc(typeBase)))
                    return isOneWayCompat(typeBase, getPureFuncIntf(typeDerived));
                return isNetBaseOrInterface(typeBase, typeDerived);
            }

            // IPureFunction<R> converts only to object, IPureFunction, or an IPureFunction<R'>
            // whose R' accepts R; it never satisfies IPureFunction<,>.
            if (typeDerived.IsGenericType && typeDerived.GetGenericTypeDefinition() == typeof(IPureFunction<>))
            {
                if (typeBase == typeof(object) || typeBase == typeof(IPureFunction))
                    return true;
                return typeBase.IsGenericType && typeBase.GetGenericTypeDefinition() == typeof(IPureFunction<>) && isOneWayCompat(typeBase.GetGenericArguments()[0], typeDerived.GetGenericArguments()[0]);
            }

            return isNetBaseOrInterface(typeBase, typeDerived);
        }

        //returns whether a type is IPureFunction<,> or derives from it
        public static bool isOrDerivedFromFunc(Type type)
        {

            if(isFunc(type))
                return true;

            Type temp = type;

            // arrays and closed generics built from emitted types are checked through
            // typeof(Array) or their generic definition, so an array never counts as a function.
            if(isConstructed(temp))
            {
                // a TypeBuilder itself always gives false here, even if it implements the
                // interface.
                if(isSimpleConstructed(temp))
                    return false;
                else
                    temp = getSourceForConstructed(temp);
            }

            // unlike getPureFuncIntf, this lookup is case-sensitive. Only presence is tested, so
            // open parameters left on a definition's interface do not matter.
            temp = temp.GetInterface(pureFuncIntfName);

            return temp != null;                

        }

        public static string toString(Type type)
        {
            // output examples: a tuple of int and bool prints "<int, bool>", and
            // IPureFunction<int, P>, with P a tuple of float and bool, prints "int (float, bool)".
            if(type == typeof(Tuple00))
                return "<>";    //empty tuple

            if(isTuple(type))
                return "<" + String.Join(", ", Array.ConvertAll(tupleElemTypes(type), t => toString(t)) ) + ">";

            if(isFunc(type))
                return toString(funcReturn(type)) + " (" + String.Join(", ", Array.ConvertAll(funcParamTypes(type), t => toString(t)) ) + ")";

            if(isOrDerivedFromFunc(type))
                return toString(getPureFuncIntf(type));

            if(type == null)
                throw new ArgumentNullException();

            if(type == typeof(int))
                return "int";
            
            if(type == typeof(float))
                return "float";

            if(type == typeof(double))
                return "double";

            if(type == typeof(bool))
                return "bool";

            if(type == typeof(char))
                return "char";

            // types without a keyword above print their CLR short name: long gives "Int64" and
            // byte gives "Byte".
            return type.Name;
        }

        //TYPE CREATION FUNCTIONS
        
        //creates any number of tuple types - this is one of the "basis" type operation functions, which will be 
        //used by most of the type operation functions
        public static Type tuple(params Type[] types)
        {
            return PureFunc.createTupleType(types);
        }

        //overload of tuple - which takes a single type, and then creates a tuple of n elements of that same type
        //[useful for creating an homogeneous constant trivial function type.. (e.g. Constantf<int>(5))]
        public static Type tuple(Type t, int n)
        {
            // n copies of t as separate elements; unlike tupleUniform, a tuple t stays nested.
            return tuple(ArrOps.idarr(t, n));
        }

        //creates a uniform (homogeneous) tuple of a given size, from a specific type
        public static Type tupleUniform(Type type, int size)
        {
            // con flattens one level, so a tuple argument is spliced in: tupleUniform of <A, B>
            // with size 2 gives <A, B, A, B>, where tuple(t, n) gives <<A, B>, <A, B>>.
            return con(ArrOps.idarr(type, size));
        }

       
        
        //tupleIsUniform:: type -> bool
        //checks whether this type is a uniform tuple (as opposed to heterogeneous)
        public static bool isUniformTuple(Type type)
        {
            // a non-tuple is seen as a one-element list here.
            return ArrOps.allSame(elemTypes(type));
        }

        //extracts the element types of a tuple type
        public static Type[] tupleElemTypes(Type tupleType)
        {
            if(tupleType == typeof(Tuple00))
                return System.Type.EmptyTypes;
            
            // any non-tuple generic passed here returns its own type arguments, so callers must
            // pass a tuple.
            return tupleType.GetGenericArguments();
        }

        //returns the type of the i-th tuple element of a type (checks for index out of range)
        public static Type tupleElemType(Type tupleType, int ind)
        {
            Type[] types = tupleElemTypes(tupleType);
            // an out-of-range index raises RankException rather than IndexOutOfRangeException,
            // e.g. index 2 of a two-element tuple.
            if (ind < 0 || ind >= types.Length)
                throw new RankException();
            return types[ind];
        }

        //returns the rank of a tuple type (how many elements it has)
        public static int tupleRank(Type tupleType)
        {
            return tupleElemTypes(tupleType).Length;
        }

        //concatenates two tuple types to give another tuple type
        public static Type tupleCon(Type tupleType1, Type tupleType2)
        {
            return tuple(ArrOps.con(tupleElemTypes(tupleType1), tupleElemTypes(tupleType2)));
        }

        //given a tuple type, extracts the types of the provided arguments
        //e.g. (T1, T2, T3, T4) -> idx => T1, T2
         public static Type tupleProject(Type tupleType1, params int[] dims)
        {
            return tuple(ArrOps.index(tupleElemTypes(tupleType1), dims));
        }

        //INVERSE FUNCTIONS OF: tuple(params Type[] types), 
        //GENERALIZING FUNCTIONS OVER SIMPLE TYPES AS WELL AS TUPLES:

        //extracts the element types of a tuple type. If you want to get the elements of a simple type, returns a singleton
        public static Type[] elemTypes(Type type)
        {
            return isTuple(type) ? tupleElemTypes(type) : (new Type[] { type }); 
        }

        //returns the type of the i-th tuple element of a tuple type, or the type itself if type is a
        //simple one. Otherwise, checks for index out of range. 
        public static Type elemType(Type type, int ind)
        {
            // for a non-tuple the index is not checked: any ind returns the type itself.
            return isTuple(type) ? tupleElemType(type, ind) : type;
        }

        //returns the rank of a tuple type (how many elements it has) or 1, if type is simple
        public static int rank(Type type)
        {
            // a simple type has rank 1.
            return isTuple(type) ? tupleRank(type) : 1;
        }

        //concatenates two tuple types or simple ones.
        public static Type con(Type type1, Type type2) 
        {
            // exactly one level is flattened: con(int, <float, bool>) gives <int, float, bool>,
            // while a tuple nested inside an element stays whole.
            return tuple(ArrOps.con(elemTypes(type1), elemTypes(type2)));
        }

        //concatenates two tuple types or simple ones.
        public static Type con(params Type[] types)
        {
            // the result is always a tuple, so con of a single simple type is a one-element tuple,
            // not the type itself.
            return tuple(ArrOps.con(Array.ConvertAll(types, elemTypes)));
        }

        //given a tuple type, extracts the types of the provided arguments
        //if the type is simple, returns that when indexed..
        public static Type project(Type type, params int[] dims)
        {
            // a simple type acts as a one-element tuple, so project(int, 0) gives the tuple <int>,
            // not int.
            return isTuple(type) ? tupleProject(type, dims) : tuple(ArrOps.index(new Type[] { type }, dims));
        }



        //MERE EXECUTION ELEMENTS FOR A GIVEN FUNCTION TYPE (FALLING INTO THE TYPE TREE, ONTOLOGICALLY SPEAKING):

        //returns A, where PF<A, B>
        public static Type funcReturn(Type funcType)
        {
            return funcReturn(funcType, getPureFuncIntf);
        }

        public static Type funcReturn(Type funcType, TttDelegate gpfi)
        {
            if (isFunc(funcType))
            {
                return funcType.GetGenericArguments()[0];
            }

            // gpfi is applied only once; the recursion then goes through the overload using
            // getPureFuncIntf. gpfi must therefore return a type that isFunc accepts or that
            // getPureFuncIntf can resolve.
            return funcReturn(gpfi(funcType));
        }
        //returns PF<project(A), B>, where PF<A, B>
        public static Type funcReturnProject(Type funcType, params int[] dims)
        {
            Type funcType_paramTuple = funcParamTuple(funcType);
            Type funcType_return = funcReturn(funcType);
            Type tupleType_projected = project(funcType_return, dims);
            return funcCreate(tupleType_projected, funcType_paramTuple);
        }
      
        public static Type funcCreate(Type retType, Type paramTuple)
        {
            return GenericCache.create(typeof(IPureFunction<,>), retType, paramTuple);
        }

        public static Type arrayCreate(Type retType, Type paramTuple) {
			return GenericCache.create(typeof(INdArray<,>), retType, paramTuple);
        }

        //returns B (from PF<A, B>)

        public static Type funcParamTuple(Type funcType, TttDelegate gpfi)
        {
            if (TypeOps.isFunc(funcType))
            {
                return funcType.GetGenericArguments()[1];
            }

            // same single use of gpfi as in funcReturn.
            return funcParamTuple(gpfi(funcType));
        }

        public static Type funcParamTuple(Type funcType)
        {
            return funcParamTuple(funcType, getPureFuncIntf);
        }

        //for a given function type, gets the rank of its parameter tuple (basically how many parmeters it has)
        public static int funcParamRank(Type funcType, TttDelegate gpfi)
        {
            return TypeOps.rank(TypeOps.funcParamTuple(funcType, gpfi));
        }

        public static int funcParamRank(Type funcType)
        {
            return TypeOps.rank(TypeOps.funcParamTuple(funcType, getPureFuncIntf));
        }

        //returns Ti for all i, where PF<A,tuple(...,Ti,...)>
        public static Type[] funcParamTypes(Type funcType)
        {
            return TypeOps.elemTypes(TypeOps.funcParamTuple(funcType));
        }

        //returns the ith parameter type of a function type
        public static Type funcParamType(Type funcType, int ind)
        {
            Type[] funcTypes = funcParamTypes(funcType);
            // an out-of-range index raises RankException.
            if(ind < 0 || ind >= funcTypes.Length)
                throw new RankException();
            return funcTypes[ind];
        }

        //gets function type from instance of an IPureFunction object
        public static Type getFuncType(IPureFunction ipf)
        {
            // the runtime type is used, so an instance of a subclass yields the interface found on
            // that subclass.
            return getPureFuncIntf(ipf.GetType());
        }

        //FUNCTION TYPE CREATION FUNCTIONS

        //for a function application function type, decides whether that's supposed to be another function
        //or to merge its arguments
        //the situation:
        //applyFuncType <=> a application type..
        //A argType => B..
        //if A is a tuple, then we may construct a type by subtracting A's tuple args from arg's tuple args
        //the rest will be output's parameter tuple
        //e.g. (like published):
        //(f: Func{Tuple<A,B,C>, d} x: Func{Tuple<A,B,C>, a} y: Func{Tuple<A,B,C,D>, b} z: Func{Tuple<D,E,F>, c}) =>
        //=> returns : Func{Tuple<D>, d}

        //parameters:
        //applyType : applying function type
        //argTypes : array of argument types to apply to
        //out isMerge : determines whether result will be another function or a value
        //out p2c : parameter to compound ronversion matrix (mxn  where n is the number of arguments = argsTypes.Length + 1,  and m is the rank of output)
        //out c2p : compound to parameter conversion table - n+1 arrays describing to which output parameter goes each element
        //          of input parameter
        //return: resulting type (if isMerge == false, then it's a function)
        public static Type funcApplyMerge(Type applyType, Type[] argTypes, out bool isMerge, out int[,] p2c, out int[][] c2p)
        {

            // checked in debug builds only.
            System.Diagnostics.Debug.Assert(funcReturn(applyType) != typeof(Tuple00));

            Type outpfunc_return = funcReturn(applyType);
            Type inpfunc_paramTuple = funcParamTuple(applyType);
            int outm; 
            // column 0 belongs to applyType, and column i belongs to argTypes[i - 1]. p2c[o, c] is
            // the index of column c's parameter that feeds output parameter o; c2p[c][k] is the
            // output position of column c's parameter k; -1 means no link. Column 0 of p2c and
            // c2p[0] keep -1 on both branches below.
            int n = argTypes.Length + 1;
            isMerge = false;

            //we'll have as many conversion tables as there are columns
            //but the first one is ip to op -c2p[0]
            c2p = new int[n][];

            //set the c2p for applyType to how many elements it returns..
            if (n > 0)
                c2p[0] = ArrOps.idarr(-1, funcParamRank(applyType)); //we'll set that later, cuz it depends on the argument projection

            //we don't have to do much, actually, if applyType expects no arguments.. just return its type and set conv matrix to 0
            if (rank(inpfunc_paramTuple) == 0)
            {
                // with no parameters applyType is returned unchanged. p2c has zero rows and only
                // c2p[0] is set, so the argument entries of c2p stay null.
                outm = 0;
                p2c = new int[outm, n];
                c2p[0] = new int[0];
                return applyType;
            }

            //this is the true rank of applying function - irregardless of what its arguments return types expect..
            int inprank = rank(inpfunc_paramTuple); 

            //this array holds the length against each argument - because the function must return the shortest match, it is just the minimum of all lengths
            Type[] arg_return = new Type[inprank]; 

            // argTypes must hold exactly one type per parameter of applyType. Fewer makes this
            // loop read past argTypes; more makes the later loops read past arg_return.
            for (int i = 0; i < inprank; i++)
            {
                Type inpfunc_paramType = elemType(inpfunc_paramTuple, i);
                Type argType = argTypes[i];

                //check if we're dealing with a pure function parameter
                if (!isFunc(inpfunc_paramType))
                {
                    // for a parameter that is not a function type, the argument is read as a
                    // function whose whole parameter tuple carries over. A bare IPureFunction or
                    // IPureFunction<R> parameter leaves no residue.
                    if (!isExtFunc(inpfunc_paramType))
                    {
                        arg_return[i] = funcParamTuple(argType);
                    } else {
                        arg_return[i] = typeof(Tuple00);
                    }

                    continue;
                }

                // a function parameter must match the tail of the argument's parameters exactly;
                // the unmatched leading part is what carries over.
                Type retnrank0_i = tupleStrictMatch(funcParamTuple(argType), funcParamTuple(inpfunc_paramType));
                if (retnrank0_i == null)
                    throw new TypeMismatchException();

                arg_return[i] = retnrank0_i;
            }

            //for example, if (x,y,z) became (Tuple00, int, Tuple00), then we make the final thing a map (as opposed to a merge)
            Type[] nnresidues = Array.FindAll(arg_return, a => a != typeof(Tuple00));

            // a single residue never takes this branch. At least two non-empty residues, all the
            // identical Type, are needed to share one parameter list.
            if (nnresidues.Length > 1 && Array.TrueForAll(nnresidues, a => a == nnresidues[0]))
            {
                Type map_type = nnresidues[0];

                outm = rank(map_type);
                p2c = new int[outm, n];

                //these map tables indicate in which order argument parameters are to be mapped to output parameters..
                //the rank is a check the resulting rank of a tuple parameter (becomes zero if its parameter was Tuple00)

                //all mapped elements must agree with the rank of the return type
                for (int i = 0; i < outm; i++)
                {
                    for (int j = 0; j < n; j++)
                    {
                        p2c[i, j] = -1;
                    }
                }

                for (int i = 1; i < n; i++)
                {
                    Type argType = funcParamTuple(argTypes[i - 1]);

                    int argrank = rank(argType);

                    Type arg_retn = arg_return[i - 1];

                    c2p[i] = new int[argrank];

                    // arguments carrying the shared residue map their leading outm parameters to
                    // outputs 0..outm-1; their remaining parameters, and every argument with an
                    // empty residue, stay at -1.
                    if (arg_retn == map_type)
                    {
                        for (int j = 0; j < outm; j++)
                        {
                            c2p[i][j] = j;
                            p2c[j, i] = j;
                        }

                        for (int j = outm; j < argrank; j++)
                        {
                            c2p[i][j] = -1;
                        }
                    }
                    else
                    {
                        for (int j = 0; j < outm; j++)
                        {
                            p2c[j, i] = -1;
                        }

                        for (int j = 0; j < argrank; j++)
                        {
                            c2p[i][j] = -1;
                        }
                    }
                }

                // isMerge is true only on this shared-list branch.
                isMerge = true;

                //it'll return Func [ M, A.. ], where M is the mapped type
                return funcCreate(outpfunc_return, map_type);
            }
            else
            {
                //if it doesnt make up a map, it's a merge

                //gets output rank, which is the sum of the ranks..
                outm = 0;
                // residues are laid out in argument order, and empty residues add no rows.
                foreach (Type arg_retn in nnresidues)
                    outm += rank(arg_retn);

                int nrd = 0;

                p2c = new int[outm, n];

                for (int i = 0; i < outm; i++)
                {
                    for (int j = 0; j < n; j++)
                    {
                        p2c[i, j] = -1;
                    }
                }
                
                //here we begin from 1, as 0 is reserved for the applied function type..
                for (int i = 1; i < n; i++)
                {
                    Type argType = funcParamTuple(argTypes[i - 1]);

                    int argrank = rank(argType);

                    Type arg_retn = arg_return[i - 1];

                    int argretrank = rank(arg_retn);

                    c2p[i] = new int[argrank];

                    // example: residues <A>, Tuple00, <B, C> give outputs (A, B, C). Argument 1
                    // maps its parameter 0 to output 0, argument 3 maps its parameters 0 and 1 to
                    // outputs 1 and 2, and argument 2 maps nothing.
                    for (int j = 0; j < argretrank; j++)
                    {
                        c2p[i][j] = nrd;
                        p2c[nrd, i] = j;
                        nrd++;
                    }

                    for (int j = argretrank; j < argrank; j++)
                    {
                        c2p[i][j] = -1;
                    }

                }

                isMerge = false;

                //this handles the cases where we have nothing or a single simple element or nothing but Tuple00s
                if (nnresidues.Length == 0)
                    return funcCreate(outpfunc_return, typeof(Tuple00));
                // one residue is used as it is, not wrapped, so a simple residue stays a simple
                // parameter type.
                if (nnresidues.Length == 1)
                    return funcCreate(outpfunc_return, nnresidues[0]);

                //it'll return Func [ unmatchedRemainders, A.. ]
                return funcCreate(outpfunc_return, con(nnresidues));
            }
        }
        
        //this overload is the same as above, but without the conversion tables
        public static Type funcApplyMerge(Type applyType, Type[] argTypes, out bool isMerge)
        {

            int[,] p2c;
            int[][] c2p; 
            return funcApplyMerge(applyType, argTypes, out isMerge, out p2c, out c2p);
        }


        //tupleStrictMatch:: (Type argTuple, Type paramTuple) -> Tuple_argTuple
        //   where
        //checks for right side match of given tupple types.. similar to regex style match, so that
        //        w* ~ x  -> x
        //from the mathing parts, it returns a tuple for the excess type
        //eg
        //        X   , A
        //        X, Y, A
        //        Y, A ~ X, A -> <Y>
        //        X, A ~ X, A -> <>
        //      A, B, C, A, B
        //        C, A, B ~ A, B -> (A, B, C)
        //      A, B, C, D, E ~ A, D, E -> null
        public static Type tupleStrictMatch(Type argTuple, Type paramTuple)
        {
            // params are compared against the end of args by exact Type equality, with no
            // compatibility check. Shorter args or any mismatch give null, and equal lengths with
            // all matching give Tuple00. Otherwise the result is built from the leading arguments
            // before the match. A simple type counts as one element on either side.
            Type[] args = elemTypes(argTuple);
            Type[] parms = elemTypes(paramTuple);
            if(args.Length < parms.Length)
                return null;
            int nargs = args.Length;
            int nparms = parms.Length;
            int i = 1;
            for(; i <= parms.Length; i++)
            {
                if (args[nargs - i] != parms[nparms - i])
                    return null;
            }
            if(i > nargs)
                return typeof(Tuple00);
            return con(ArrOps.head(args, nargs - i));

        }

        //takes an array of function types as input, tries to merge them into one function type, depending on how their
        //parameters relate to one another.. only in the case where all paramTuples are the same would the situation
        //be different..
        //N.B.: Parameter List from first function is allocated position [0]

        //applyFuncType <=> a application type..
        //A argType => B..
        //if A is a tuple, then we may construct a type by subtracting A's tuple args from arg's tuple args
        //the rest will be output's parameter tuple
        //e.g. (like published):
        //(f: Func{Tuple<A,B,C>, d} x: Func{Tuple<A,B,C>, a} y: Func{Tuple<A,B,C,D>, b} z: Func{Tuple<D,E,F>, c}) =>
        //=> returns : Func{Tuple<Tuple<A,B,C>,D>, Tuple<d,a,b,c>}

        //parameters:
        //elementTypes : functions describing elements to be tuple'd together
        //out p2c : parameter to compound conversion matrix (mxn  where n is the number of arguments = argsTypes.Length + 1,  and m is the rank of output)
        //out c2p : compound to parameter conversion table - n+1 arrays describing to which output parameter goes each element
        //          of input parameter

        public static Type funcTupleMerge(Type[] elTypes, out int[,] p2c, out int[][] c2p, out bool isMerge)
        {

            int outm;
            // unlike funcApplyMerge there is no column for an applying function: column i is
            // elTypes[i].
            int n = elTypes.Length;

            // the return type is always one tuple of all element returns, flattened one level.
            Type outpfunc_return = con(Array.ConvertAll(elTypes, (t) => funcReturn(t)));
            Type[] retnTypes = Array.ConvertAll(elTypes, (t) => funcParamTuple(t));

            //for example, if (x,y,z) became (Tuple00, int, Tuple00), then we make the final thing a map (as opposed to a merge)
            Type[] nntps = Array.FindAll(retnTypes, (Type t) => t != typeof(Tuple00));

            isMerge = false;

            c2p = new int[n][];

            // example: parameter tuples <int, float>, Tuple00, <int, float> share <int, float>.
            // Columns 0 and 2 map 0 to 0 and 1 to 1, and column 1 maps nothing.
            if (nntps.Length > 1 && Array.TrueForAll(nntps, (Type t) => t == nntps[0]))
            {
                Type map_type = nntps[0];

                outm = rank(map_type);
                p2c = new int[outm, n];

                //these map tables indicate in which order argument parameters are to be mapped to output parameters..
                //the rank is a check the resulting rank of a tuple parameter (becomes zero if its parameter was Tuple00)

                //all mapped elements must agree with the rank of the return type
                for (int i = 0; i < outm; i++)
                {
                    for (int j = 0; j < n; j++)
                    {
                        p2c[i, j] = -1;
                    }
                }

                for (int i = 0; i < n; i++)
                {
                    Type arg_retn = retnTypes[i];

                    int arg_retn_rank = rank(arg_retn);

                    c2p[i] = new int[arg_retn_rank];

                    if (arg_retn == map_type)
                    {
                        for (int j = 0; j < outm; j++)
                        {
                            c2p[i][j] = j;
                            p2c[j, i] = j;
                        }
                    }
                    else
                    {
                        for (int j = 0; j < outm; j++)
                        {
                            p2c[j, i] = -1;
                        }
                    }
                }

                isMerge = true;

                //it'll return Func [ M, A.. ], where M is the mapped type
                return funcCreate(outpfunc_return, nntps[0]);
            }
            
            //gets output rank, which is the sum of the ranks..
            outm = 0;
            foreach (Type arg_retn in retnTypes)
                outm += rank(arg_retn);

            int n_total_args = 0;

            p2c = new int[outm, n];

            for (int i = 0; i < outm; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    p2c[i, j] = -1;
                }
            }

            // example: <int> and <float, bool> give outputs <int, float, bool>, with c2p[0] = {0}
            // and c2p[1] = {1, 2}.
            for (int i = 0; i < n; i++)
            {
                Type arg_retn = retnTypes[i];

                int arg_retn_rank = rank(arg_retn);

                c2p[i] = new int[arg_retn_rank];

                for (int j = 0; j < arg_retn_rank; j++)
                {
                    c2p[i][j] = n_total_args;
                    p2c[n_total_args, i] = j;
                    n_total_args++;
                }

            }

            isMerge = false;

            //this handles the cases where we have nothing or a single simple element or nothing but Tuple00s
            if (nntps.Length == 0)
                return funcCreate(outpfunc_return, typeof(Tuple00));
            if (nntps.Length == 1)
                return funcCreate(outpfunc_return, nntps[0]);

            //it'll return Func [ A.. ], where A... is the con of the function parameters
            return funcCreate(outpfunc_return, con(nntps));

        }

        //funcTupleMerge without out parameters
        public static Type funcTupleMerge(Type[] elTypes, out bool isMerge)
        {

            int[,] p2c;
            int[][] c2p;
            return funcTupleMerge(elTypes, out p2c, out c2p, out isMerge);
        }
        
        //takes an array of function types as input, tries to merge them into a function type (must all agree upon params)
		public static Type funcArrayMerge(Type[] elemTypes, out int[,] p2c, out int[][] c2p, out bool isMerge)
        {
            // only elemTypes[0] is read, so the others must share its return and parameter types.
            // An empty array throws IndexOutOfRangeException.
            isMerge = true;

            int rank;
            int n = elemTypes.Length;

            Type outpfunc_param = funcParamTuple(elemTypes[0]);
            Type outpfunc_return = funcReturn(elemTypes[0]);

            // the local named rank hides the method, hence the qualified TypeOps.rank call.
            rank = TypeOps.rank(outpfunc_param) + 1;
            p2c = new int[rank, n];
            c2p = new int[n][];

            for (int i = 0; i < n; i++)
            {
                c2p[i] = new int[rank-1];
                // row 0 is the int index put in front of the parameters; no element feeds it, so
                // it stays -1 in every column.
                p2c[0, i] = -1;
				
                for (int j = 0; j < rank-1; j++)
                {
                    p2c[j+1, i] = j;
                    c2p[i][j] = j + 1;
                }
            }

            // example: parameters <float, bool> give <int, float, bool>.
            return funcCreate(outpfunc_return, con(typeof(int), outpfunc_param));

        }
		
		public static Type funcArrayMerge(Type[] elemTypes, out bool isMerge)
        {

            int[,] p2c;
            int[][] c2p;
            return funcArrayMerge(elemTypes, out p2c, out c2p, out isMerge);
        }
		
        //takes an array of functions as input - a function and a selector, tries to merge them into a selected function
        public static Type funcSelectMerge(Type selecteeType, Type selectorType)
        {
            int[,] p2c;
            int[][] c2p;
            return funcSelectMerge(selecteeType, selectorType, out p2c, out c2p);
        }
        
        public static Type funcSelectMerge(Type selecteeType, Type selectorType, out int[,] p2c, out int[][] c2p)
        {

            // column 0 is the selectee and column 1 the selector.
            int n = 2;
            int outm;

            //selectee return remains..
            Type selecteeFunc_rett = funcReturn(selecteeType);

            //output param list is derived from the selectee
            Type selecteeFunc_param = funcParamTuple(selecteeType);

            //get selector param
            Type selectorFunc_param = funcParamTuple(selectorType);

            //outm: NOTICE: that the selector param doesn't make up part of the selected func param <- EXC
            outm = rank(selecteeFunc_param);

            // the output parameters are the selectee's alone; the selector's parameters are laid
            // over the leading output positions instead of adding new ones.
            p2c = new int[outm, n];

            c2p = new int[n][];

            c2p[0] = new int[rank(selecteeFunc_param)];

            c2p[1] = ArrOps.idarr(-1, rank(selectorFunc_param));

            int i, j;
            for (i = 0; i < outm; i++)
            {
                p2c[i, 1] = p2c[i, 0] = -1;
            }

            for (i = 0; i < rank(selecteeFunc_param); i++)
            {
                p2c[i, 0] = c2p[0][i] = i; //selecteeFunc_param
            }

            //here, we remove the selector's argument elements from the mapping
			//we remove it from the type, but we'll keep it internally
            for (j = 0; j < Math.Min(rank(selectorFunc_param), outm); j++)
            {
                // selector parameters past the selectee's rank keep -1 in c2p[1]. Example:
                // selectee <int, float, bool> and selector <int> give p2c column 0 = 0, 1, 2,
                // column 1 = 0, -1, -1, and c2p[1] = {0}.
                p2c[j, 1] = c2p[1][j] = j;
            }
            
            //it'll return <currently>, Func [ selecteeParamTuple ]
            return funcCreate(selecteeFunc_rett, selecteeFunc_param);
        }

        //takes an array of functions as input - a function and a grouper, and a selector, tries to merge them into an intermediary
        //function that contains all the necessary parameters
        public static Type funcGroupMerge(Type groupeeType, Type grouperType)
        {
            int[,] p2c;
            int[][] c2p;
            return funcGroupMerge(groupeeType, grouperType, out p2c, out c2p);
        }

        public static Type funcGroupMerge(Type groupeeType, Type grouperType, out int[,] p2c, out int[][] c2p)
        {

            int n = 2;
            int outm;

            //grouper return type represents a leftwards dimensional tuple for extra indices
            Type groupee_param = funcParamTuple(groupeeType);

            Type grouper_param = funcParamTuple(grouperType);

            // the grouper's return elements come first in the output, so every parameter position
            // is shifted by this rank.
            int grouper_return_rank = rank(funcReturn(grouperType));

            //output param list is derived from the selectee
            Type groupee_return = funcReturn(groupeeType);

            //outm: NOTICE: that the selector param doesn't make up part of the selected func param <- EXC
            Type func_inter_param = con(funcReturn(grouperType), groupee_param);
            // example: a grouper returning int with parameters <float>, and a groupee with
            // parameters <float, bool>, give <int, float, bool>, with c2p[0] = {1, 2} and c2p[1] =
            // {1}.
            outm = rank(func_inter_param);

            p2c = new int[outm, n];

            c2p = new int[n][];

            c2p[0] = new int[rank(groupee_param)];

            c2p[1] = new int[rank(grouper_param)];

            int i, j;
            for (i = 0; i < outm; i++)
            {
                // rows below grouper_return_rank stay -1 in both columns; they stand for the
                // grouper's return elements, and no parameter feeds them.
                p2c[i, 1] = p2c[i, 0] = -1;
            }

            for (i = 0; i < rank(groupee_param); i++)
            {
                p2c[i + grouper_return_rank, 0] = i; //selecteeFunc_param
                c2p[0][i] = i + grouper_return_rank;
            }

            // grouper parameters overlay the groupee's, starting at the same row. The grouper must
            // not have more parameters than the groupee, or the row passes outm and this throws
            // IndexOutOfRangeException.
            for (j = 0; j < rank(grouper_param); j++)
            {
                p2c[j + grouper_return_rank, 1] = j;
                c2p[1][j] = j + grouper_return_rank;
            }

            //it'll return <currently>, Func [ selecteeParamTuple ]
            return funcCreate(groupee_return, func_inter_param);
        }

        //like funcApplyMerge, generates a new function type such that it should receive the functions which must be composed of
        //which the first one should hold the result of what the second.
        //the input types should be contravariant - meaning that the argument e.g. f x y z,
        //should be bound to the condType
        //the conditional and true consequents should agree on the same effect type
        //and the false consequents on the same additional arguments - the second one being optional
        //mostly useful for .if.

        public static Type funcCondMerge(Type condType, Type trueType, Type falseType, out bool isMerge)
        {
            int[,] p2c;
            int[][] c2p;
            return funcCondMerge(condType, trueType, falseType, out p2c, out c2p, out isMerge);
        }
        
        public static Type funcCondMerge(Type condType, Type trueType, Type falseType, out int[,] p2c, out int[][] c2p, out bool isMerge)
        {
            
            isMerge = false;

            // only trueType supplies the return type; the returns of condType and falseType are
            // not checked here.
            Type outpfunc_return = funcReturn(trueType);

            Type[] extractedFuncParams = new Type[] { funcParamTuple(condType), funcParamTuple(trueType), funcParamTuple(falseType) };

            Type[] nntps = Array.FindAll(extractedFuncParams, (Type t) => t != typeof(Tuple00));

            int outm;
            // columns are 0 for the condition, 1 for the true branch and 2 for the false branch.
            int n = 3;

            c2p = new int[n][];

            // isMerge stays false on both early returns.
            if (nntps.Length == 0)
            {
                outm = 0;
                p2c = new int[outm, n];
                c2p[0] = new int[0];
                c2p[1] = new int[0];
                c2p[2] = new int[0];
                return funcCreate(outpfunc_return, typeof(Tuple00));
            }

            // a single non-empty parameter tuple is used unchanged and mapped one to one, and the
            // other two columns get empty c2p arrays.
            if (nntps.Length == 1)
            {
                outm = rank(nntps[0]);
                p2c = new int[outm, n];
                for (int i = 0; i < outm; i++)
                {
                    for (int j = 0; j < n; j++)
                    {
                        p2c[i, j] = -1;
                    }
                }

                int valid_func_index = Array.FindIndex(extractedFuncParams, t => t != typeof(Tuple00));

                c2p[0] = new int[0];
                c2p[1] = new int[0];
                c2p[2] = new int[0];

                c2p[valid_func_index] = new int[outm];

                for (int i = 0; i < outm; i++)
                {
                    p2c[i, valid_func_index] = c2p[valid_func_index][i] = i;
                }

                return funcCreate(outpfunc_return, nntps[0]);
            }

            //otherwise, we parse all functions against eachother, until we have an union..

            int firstMatch_maxarity = Int32.MaxValue;
            for (int i = 0; i < nntps.Length; i++)
            {
                firstMatch_maxarity = Math.Min(firstMatch_maxarity, rank(nntps[i]));
            }
            
            //we don't need a combined i==1, because it's always equal..
            bool mismatch = false;
            List<Type> firstMatches = new List<Type>();
            int firstMatch_arity = 0;
            // the shared prefix is the longest run of identical types at the front of every
            // non-empty parameter tuple, bounded by the shortest one.
            for (; firstMatch_arity < firstMatch_maxarity; firstMatch_arity++)
            {
                Type mtch = elemType(nntps[0], firstMatch_arity);
                for (int j = 1; j < nntps.Length; j++)
                {
                    if (elemType(nntps[j], firstMatch_arity) != mtch)
                    {
                        mismatch = true;
                        break;
                    }
                }
                if (mismatch)
                    break;
                else
                    firstMatches.Add(mtch);
            }

            isMerge = firstMatch_arity != 0;

            // each input keeps what follows the shared prefix; an empty parameter tuple
            // contributes nothing.
            Type[] x = rank(extractedFuncParams[0]) > firstMatch_arity ? ArrOps.tail(elemTypes(extractedFuncParams[0]), firstMatch_arity) : new Type[] { };
            Type[] y = rank(extractedFuncParams[1]) > firstMatch_arity ? ArrOps.tail(elemTypes(extractedFuncParams[1]), firstMatch_arity) : new Type[] { };
            Type[] z = rank(extractedFuncParams[2]) > firstMatch_arity ? ArrOps.tail(elemTypes(extractedFuncParams[2]), firstMatch_arity) : new Type[] { };

            int ret_x = rank(extractedFuncParams[0]);
            int ret_y = rank(extractedFuncParams[1]);
            int ret_z = rank(extractedFuncParams[2]);

            // output order is the prefix, then the condition's remainder, then the true branch's,
            // then the false branch's. Example: <int, bool>, <int, float> and <int> give <int,
            // bool, float>, with c2p[0] = {0, 1}, c2p[1] = {0, 2} and c2p[2] = {0}.
            Type outpfunc_param = con(ArrOps.con(firstMatches.ToArray(), x, y, z));
            outm = rank(outpfunc_param);

            p2c = new int[outm, n];

            for (int i = 0; i < outm; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    p2c[i, j] = -1;
                }
            }

            c2p[0] = ArrOps.idarr(-1, ret_x);
            c2p[1] = ArrOps.idarr(-1, ret_y);
            c2p[2] = ArrOps.idarr(-1, ret_z);

            for (int i = 0; i < firstMatch_arity; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    // the length test skips inputs whose parameter tuple was empty, since they had
                    // no part in the prefix.
                    if (c2p[j].Length > i)
                        p2c[i, j] = c2p[j][i] = i;
                }
            }

            for (int i = 0; i < x.Length; i++)
            {
                // p2c stores the parameter index within the input, while c2p stores the output
                // position. For y and z these differ by the remainders placed before them.
                p2c[i + firstMatch_arity, 0] = i + firstMatch_arity;
                c2p[0][i + firstMatch_arity] = i + firstMatch_arity;
            }

            for (int i = 0; i < y.Length; i++)
            {
                p2c[i + firstMatch_arity + x.Length, 1] = i + firstMatch_arity;
                c2p[1][i + firstMatch_arity] = i + firstMatch_arity + x.Length;
            }

            for (int i = 0; i < z.Length; i++)
            {
                p2c[i + firstMatch_arity + x.Length + y.Length, 2] = i + firstMatch_arity;
                c2p[2][i + firstMatch_arity] = i + firstMatch_arity + x.Length + y.Length;
            }

            return funcCreate(outpfunc_return, outpfunc_param);
        }

        //we don't care much about this..

        public static Type funcArgProject(Type type, params int[] args)
        {
            // the return type is untouched; project always gives a tuple, so a simple parameter
            // becomes a one-element tuple.
            Type param = funcParamTuple(type);
            Type func = funcReturn(type);
            //we alter the order in place, so that'll take care of it..
            return funcCreate(func,

                        project(param, args));
        }

        public static Type funcArgAdd(Type type, params Type[] args)
        {
            // new parameter types go after the existing ones, and the result is always a tuple:
            // int plus float gives <int, float>.
            Type param = funcParamTuple(type);
            Type func = funcReturn(type);
            //we alter the order in place, so that'll take care of it..
            return funcCreate(func,

                        con(ArrOps.con(elemTypes(param), args)));

        }

        public static bool isTypeSimple(Type t) {
            // open definitions such as List<> also count as simple, since they still contain
            // generic parameters.
            return !isClosedGeneric(t) && !t.IsArray;
        }

        public static bool isClosedGeneric(Type t)
        {
			// List<int> is closed; List<> and any type with an open argument are not.
			return !t.ContainsGenericParameters && t.IsGenericType;
        }

        public static bool isConstructed(Type t)
        {
            // true when the type is a TypeBuilder, or an array or closed generic built from one at
            // any depth.
            return isSimpleConstructed(t) || isCompoundConstructed(t);
        }

        //if a type is a typebuilder it is a simple constructed type..
        static bool isSimpleConstructed(Type t)
        {
            // only a TypeBuilder instance itself; generic instantiations built from one are caught
            // by isCompoundConstructed through their definition.
            return t is TypeBuilder;
        }

        //if a type is an array, generic, or simple type
        //if it is the former two, we alter its variables in place to become constructed..
        //so we only have to check if the statement is constructed..
        static bool isCompoundConstructed(Type t)
        {

            if (isTypeSimple(t))
                return false;
			
			if(t.IsArray)
				return isConstructed(t.GetElementType());
			
			// the definition and every argument are checked recursively: List<Foo[]> counts when
			// Foo is a TypeBuilder.
			if(isClosedGeneric(t))
                return isConstructed(t.GetGenericTypeDefinition()) || isAnyConstructed(t.GetGenericArguments());
			            
            // past isTypeSimple the type is an array or a closed generic, so this line cannot be
            // reached.
            throw new InvalidOperationException("Control shall not reach here");
        }
		
		//a mere check if any of those types is constructed..
        public static bool isAnyConstructed(Type[] t)
        {
            // an empty array gives false.
            foreach (Type t0 in t)
                if (isConstructed(t0))
                    return true;
            return false;
        }

        //assumes the type is constructed.. (we don't need to make sure it is it's .NET type..)
        public static ConstructorInfo defaultNew(Type t)
        {
            // public parameterless constructor only; GetConstructor returns null when there is
            // none.
            return t.GetConstructor(Type.EmptyTypes);
        }

		public static Type getSourceForConstructed(Type t)
        {
            // arrays map to typeof(Array), so lookups on an array ignore its element type.
            if (t.IsArray)
                return typeof(Array);

            if (isClosedGeneric(t))
                return t.GetGenericTypeDefinition();

            // reached for any type that is neither an array nor a closed generic.
            throw new InvalidOperationException("Control shall not reach here");
        }
    }
}
