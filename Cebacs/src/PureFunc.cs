/*
 * Static helpers that build and inspect IPureFunction objects through reflection: tuple types and
 * values, type relations, default domains (nil, total, product and span) and function objects
 * wrapping fields, methods, constructors and properties. Zero elements map to Tuple00, one element
 * stays the bare type, and two to eight use the Tuple01 to Tuple08 table. Multi-dimensional
 * domains are handled by splitting them into per-component projections and rebuilding them with
 * createTimesDomain. Generic types are instantiated through GenericCache and constructed by
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace EvriRa{
	public static class PureFunc{
		/// <summary>
		/// Indexed by element count minus one, so index 0 is Tuple01 and index 7 is Tuple08; counts
		/// above eight have no entry.
		/// </summary>
		public static readonly Type[] tupleTypes = new Type[]{typeof(Tuple01<>), typeof(Tuple02<,>), typeof(Tuple03<,,>), typeof(Tuple04<,,,>), 
				typeof(Tuple05<,,,,>), typeof(Tuple06<,,,,,>), typeof(Tuple07<,,,,,,>), typeof(Tuple08<,,,,,,,>)};
		/// <summary>
		/// Shared int domain instances created once when the class is initialised.
		/// </summary>
		public static readonly IPureFunction<int,int> intTotalDomain = new TotalDomain<int>();
		public static readonly IPureFunction<int,int> intNilDomain = new NilDomain<int>();

		#region "Old stuff"
		public static Type getReturnType(IPureFunction fun){
			Type ft = fun.GetType();
			// Finds the IPureFunction<,> interface by name and takes generic argument 0 as the
			// return type; getParamTuple takes argument 1.
			Type fi0 = ft.GetInterface(typeof(IPureFunction<,>).Name);
			return fi0.GetGenericArguments()[0];
		}
		public static Type getParamTuple(IPureFunction fun){
			Type ft = fun.GetType();
			Type fi0 = ft.GetInterface(typeof(IPureFunction<,>).Name);
			return fi0.GetGenericArguments()[1];
		}
		
		public static Type[] getParamTypes(IPureFunction fun){
			Type it = getParamTuple(fun);
			// A parameter type whose direct base is not Tuple is one parameter; a tuple type is
			// split into its generic arguments.
			if (it.BaseType != typeof(Tuple)){
				return new Type[]{it};
			} else {
				return getTupleTypes(it);
			}
		}
		public static Type createFuncType(Type tb,Type tr,Type ta){
			return GenericCache.create(tb, new Type[]{tr,ta});
		}
		public static Type getTupleElem(Type ttype, int i){
			// For a non-tuple type only index 0 is valid and yields the type itself.
			if (ttype.BaseType != typeof(Tuple)){
				if (i != 0) { throw new ArgumentOutOfRangeException(); }
				else { return ttype; }
			} else {
				return ttype.GetGenericArguments()[i];
			}
		}
		public static Type[] getTupleTypes(Type ttype){
			if (ttype.BaseType != typeof(Tuple)){ return new Type[]{ttype}; }
			else { return ttype.GetGenericArguments(); }
		}
		public static Object createTuple(Object[] os){
			int nel = os.Length;
			// One element is returned as is and zero give Tuple00, the same forms createTupleType
			// uses for those counts.
			if (nel == 1){ return os[0]; }
			if (nel == 0){ return new Tuple00(); }
			Type[] ts = new Type[nel];
			for(int i=0; i<nel; i++){
				// Element types come from runtime types, so every element must be non-null; a
				// boxed 3 and a string give a tuple of int and string.
				ts[i]=os[i].GetType();
			}
			Type tt = GenericCache.create(tupleTypes[nel-1],ts);
			return tt.GetConstructor(ts).Invoke(os);
		}
		public static Object createTuple<T>(T[] os){
			int nel = os.Length;
			if (nel == 1){ return os[0]; }
			if (nel == 0){ return new Tuple00(); }
			// Every slot gets type T itself rather than each value's runtime type, unlike the
			// object overload.
			Type[] ts = EvriRa.Common.ArrOps.idarr(typeof(T), nel);
			Type tt = GenericCache.create(tupleTypes[nel-1],ts);
			Object[] oos = System.Array.ConvertAll(os, (t => (Object)t));
			return tt.GetConstructor(ts).Invoke(oos);
		}
		/// <summary>
		/// The type tt has a single constructor
		/// </summary>
		public static Object createTuple(Object[] os,Type tt){
			int nel = os.Length;
			if (nel == 1){ return os[0]; }
			if (tt == typeof(Tuple00)){ return new Tuple00(); }
			// The constructor is found by parameter types equal to tt's generic arguments, so os
			// must supply values in that order and count.
			return tt.GetConstructor(tt.GetGenericArguments()).Invoke(os);
		}
		public static Type createTupleType(Type[] types){
			if (types.Length == 0) { return typeof(Tuple00); }
			if (types.Length == 1) { return types[0]; }
			return GenericCache.create(PureFunc.tupleTypes[types.Length-1], types);
		}
		/// <summary>
		/// Flattens both arguments into one tuple type: an int,int tuple merged with bool gives a
		/// three-element int,int,bool tuple.
		/// </summary>
		public static Type mergeTypes(Type t1, Type t2){
			List<Type> types = new List<Type>();
			if (t1.BaseType == typeof(Tuple)){ types.AddRange(t1.GetGenericArguments()); }
			else { types.Add(t1); }
			if (t2.BaseType == typeof(Tuple)){ types.AddRange(t2.GetGenericArguments()); }
			else { types.Add(t2); }
			return PureFunc.createTupleType(types.ToArray());
		}

		/// <summary>
		/// Only bool and types carrying FiniteAttribute count as finite.
		/// </summary>
		public static bool isFinite(Type t){
			if (t == typeof(bool)) { return true; }
			Attribute[] attr = Attribute.GetCustomAttributes(t, typeof(FiniteAttribute));
			if (attr.Length > 0) { return true; }
			return false;
		}

		#region Интерфейсы для работы с системой типов
		public static bool isBase(Type tbase, Type tder){
			// Walks the base class chain upward, so a type is never its own base and interfaces
			// are not considered.
			Type idp = tder.BaseType;
			while(idp != null){
				if (idp == tbase) { return true; }
				idp = idp.BaseType;
			}
			return false;
		}
		public static bool isBaseOrSame(Type tbase, Type tder){
			return tbase == tder || isBase(tbase,tder);
		}
		public static bool isInterfaceOf(Type tinter, Type timpl){
			// GetInterface matches by interface name only, so for a generic interface any
			// instantiation with that name counts.
			Type tinterimpl = timpl.GetInterface(tinter.Name);
			return tinterimpl != null;
		}
		public static bool isBaseOrInterface(Type tbase, Type tder){
			return isBase(tbase,tder) || isInterfaceOf(tbase,tder);
		}
		public static bool isBaseSameIntf(Type tbase, Type tder){
			return isBaseOrSame(tbase, tder) || isInterfaceOf(tbase, tder);
		}
		#endregion

		#region Создание доменов по умолчанию
		public static IPureFunction createNilDomain(Type type){
			// Instantiates the generic domain for the given type and calls its parameterless
			// constructor by reflection.
			Type generic = GenericCache.create(typeof(NilDomain<>), new Type[]{type});
			System.Reflection.ConstructorInfo cinfo = generic.GetConstructor(Type.EmptyTypes);
			Object obj = cinfo.Invoke(new Object[0]);
			return obj as IPureFunction;
		}
		public static IPureFunction createTotalDomain(Type type){
			Type generic = GenericCache.create(typeof(TotalDomain<>), new Type[]{type});
			System.Reflection.ConstructorInfo cinfo = generic.GetConstructor(Type.EmptyTypes);
			Object obj = cinfo.Invoke(new Object[0]);
			return obj as IPureFunction;
		}
		public static IPureFunction<T,int> createTotalDomain<T>(){
			return new TotalDomain<T>();
		}

		public static IPureFunction createTimesDomain(params IPureFunction[] fs){
			// The element tuple type is built from each factor's return type, and TimesDomain
			// create receives the whole array as one argument.
			Type tt = TypeOps.con(Array.ConvertAll(fs, returnType));
			Type generic = GenericCache.create(typeof(TimesDomain<>), new Type[]{tt});
			Object obj = generic.InvokeMember("create", BindingFlags.Public | BindingFlags.Static | BindingFlags.InvokeMethod, null, null, new Object[]{fs});
			return obj as IPureFunction;
		}
		#endregion

		/// <summary>
		/// Получить размерности полного носителя функции
		/// </summary>
		public static int[] getFullDomainSize(IPureFunction ipf){
			// One entry per component of the return tuple: component i is projected out and its
			// card is the size along that axis.
			int resrank = TypeOps.rank(ipf.returnType);
			int[] sizes = new int[resrank];
			for(int i=0; i<resrank; i++){
				sizes[i] = ipf.project(new int[]{i}).card;
			}
			return sizes;
		}
		/// <summary>
		/// Получить начала полного носителя функции
		/// </summary>
		public static int[] getFullDomainStart(IPureFunction ipf){
			int resrank = TypeOps.rank(ipf.returnType);
			int[] starts = new int[resrank];
			for(int i=0; i<resrank; i++){
				// first is cast to int, so every projected component must yield an int start.
				starts[i] = (int)ipf.project(new int[]{i}).first;
			}
			return starts;
		}

		public static IPureFunction fastCreateSpanNd(params IPureFunction[] fs){
			// Zero factors give the total domain over Tuple00, one factor is returned unchanged,
			// two to eight build a SpanNd over an int tuple, and more throw NotSupportedException.
			switch(fs.Length){
				case 0: return createTotalDomain<Tuple00>();
				case 1: return fs[0];
				case 2: return new SpanNd<Tuple02<int,int>>(true, fs);
				case 3: return new SpanNd<Tuple03<int,int,int>>(true, fs);
				case 4: return new SpanNd<Tuple04<int,int,int,int>>(true, fs);
				case 5: return new SpanNd<Tuple05<int,int,int,int,int>>(true, fs);
				case 6: return new SpanNd<Tuple06<int,int,int,int,int,int>>(true, fs);
				case 7: return new SpanNd<Tuple07<int,int,int,int,int,int,int>>(true, fs);
				case 8: return new SpanNd<Tuple08<int,int,int,int,int,int,int,int>>(true, fs);
				default: throw new NotSupportedException();
			}
		}

		public static IPureFunction createSpanNdDomain(int[] starts, int[] sizes){
			IPureFunction[] fs = new IPureFunction[starts.Length];
			for(int i=0; i<fs.Length; i++){
				// Bounds are inclusive: start 2 with size 3 gives the span 2 to 4.
				fs[i]=Span1D.create(starts[i],starts[i]+sizes[i]-1);
			}
			Type tp = GenericCache.create(typeof(TimesDomain<>), new Type[]{TypeOps.tupleUniform(typeof(int),fs.Length)});
			System.Reflection.MethodInfo minfo = tp.GetMethod("create");
			// create is static, so it is invoked with a null target and the span array as its one
			// argument.
			return (IPureFunction)minfo.Invoke(null, new Object[]{fs});
		}
		#endregion

		/// <summary>
		/// Проверка: функция пустая (т.е. эквивалентна пустому домену соответствующего типа)?
		/// </summary>
		public static bool isNil(IPureFunction f){ return (f.funcFlags & FuncFlags.IsNil) != 0; }
		public static bool isTotal(IPureFunction f){ return (f.funcFlags & FuncFlags.IsTotal) != 0; }
		public static bool isTimes(IPureFunction f){ return (f.funcFlags & FuncFlags.IsTimes) != 0; }
		public static bool isSpanNd(IPureFunction f){ return (f.funcFlags & FuncFlags.IsSpanNdOnly) != 0; }

		/// <summary>
		/// Each count becomes Span1D.create(n), and createTimesDomain builds their product.
		/// </summary>
		public static IPureFunction spannd(params int[] ns){
			IPureFunction[] fs = new IPureFunction[ns.Length];
			for(int i=0; i<fs.Length; i++){
				fs[i]=Span1D.create(ns[i]);
			}
			return createTimesDomain(fs);
		}
		// ************* PERFORMANCE
		// Быстрые методы для внутреннего использования и работы на уровне абстракции IPureFunction
		public static Type returnType(IPureFunction f){ return TypeOps.funcReturn(TypeOps.getFuncType(f)); }
		/// <summary>
		/// These helpers get type data through TypeOps.getFuncType rather than the interface lookup
		/// by name used by getReturnType.
		/// </summary>
		public static Type paramTuple(IPureFunction f){ return TypeOps.funcParamTuple(TypeOps.getFuncType(f)); }
		public static int returnRank(IPureFunction f){ return TypeOps.rank(TypeOps.funcReturn(TypeOps.getFuncType(f))); }
		public static int paramRank(IPureFunction f){ return TypeOps.rank(TypeOps.funcParamTuple(TypeOps.getFuncType(f))); }
		public static IPureFunction[] returnFactorize(IPureFunction f){
			int rr = returnRank(f);
			// A rank-one function is its own only factor; higher ranks are split into one
			// projection per component.
			if (rr == 1) { return new IPureFunction[]{f}; }
			List<IPureFunction> lf = new List<IPureFunction>();
			for(int i=0; i<rr; i++){
				lf.Add(f.project(new int[]{i}));
			}
			return lf.ToArray();
		}
		public static IPureFunction createMemberFunction(MemberInfo mi){
			if (mi is FieldInfo){
				// Поле
				FieldInfo ifi = (FieldInfo)mi;
				// Static fields raise ArgumentException; the wrapper's domain type is the
				// declaring type, so the field is read from an instance.
				if (ifi.IsStatic) { throw new ArgumentException(); }
				// Создаем fac
				Type fac = GenericCache.create(typeof(FieldAccessFunction<,>), new Type[]{ifi.FieldType, ifi.DeclaringType});
				ConstructorInfo fcc = fac.GetConstructor(new Type[]{typeof(FieldInfo)});
				return (IPureFunction)fcc.Invoke(new Object[]{ifi});
			} else if (mi is MethodInfo){
				// Метод
				MethodInfo imi = (MethodInfo)mi;
				Type retType = imi.ReturnType;
				Type domType = TypeOps.con(Array.ConvertAll(imi.GetParameters(), (pi => pi.ParameterType))); // Конструктор типа
				// An instance method gets its declaring type prepended to the domain: int
				// C.f(double) has domain con(C, double) and return type int.
				if (!imi.IsStatic){ // Динамический метод, значит, первым аргументом идет объект класса
					domType = TypeOps.con(imi.DeclaringType, domType);
				}
				Type mfc = GenericCache.create(typeof(MethodFunction<,>), new Type[]{retType, domType});
				ConstructorInfo mfcc = mfc.GetConstructor(new Type[]{typeof(MethodInfo)});
				return (IPureFunction)mfcc.Invoke(new Object[]{imi});
			} else if (mi is ConstructorInfo){
				// Конструктор
				ConstructorInfo imi = (ConstructorInfo)mi;
				// A constructor's result type is its declaring type, and its parameters alone form
				// the domain.
				Type retType = imi.DeclaringType;
				Type domType = TypeOps.con(Array.ConvertAll(imi.GetParameters(), (pi => pi.ParameterType))); // Конструктор типа
				Type mfc = GenericCache.create(typeof(ConstructorFunction<,>), new Type[]{retType, domType});
				ConstructorInfo mfcc = mfc.GetConstructor(new Type[]{typeof(ConstructorInfo)});
				return (IPureFunction)mfcc.Invoke(new Object[]{imi});
			} else if (mi is PropertyInfo){
				// Свойства
				PropertyInfo ppi = (PropertyInfo)mi;
				Type rtype = ppi.PropertyType;
				// A write-only property has no getter and so cannot act as a pure function; it
				// raises VoidFunctionException.
				if (ppi.GetGetMethod() == null) { throw new VoidFunctionException(); }
				bool stat = ppi.GetGetMethod().IsStatic;
				// Indexer parameters form the domain, with the declaring type prepended for
				// instance properties just as for methods.
				Type dtype = TypeOps.con(Array.ConvertAll(ppi.GetIndexParameters(), (pi => pi.ParameterType)));
				if (!stat){ dtype = TypeOps.con(ppi.DeclaringType, dtype); }
				// Создание функции доступа к свойству
				Type pfc = GenericCache.create(typeof(GetPropertyFunction<,>), new Type[]{rtype,dtype});
				ConstructorInfo pfcc = pfc.GetConstructor(new Type[]{typeof(PropertyInfo)});
				return (IPureFunction)pfcc.Invoke(new Object[]{ppi});
			} else {
				// Невозможный случай
				throw new ArgumentException();
			}
		}
		public static bool isMethodFunction(IPureFunction ipf){
			return (ipf.funcFlags & FuncFlags.IsMethod) != 0;
		}
		public static bool isArray(IPureFunction ipf){
			// Span1D objects also count as arrays here; isTrueArray accepts only the IsArray flag.
			return (ipf.funcFlags & (FuncFlags.IsSpan1d | FuncFlags.IsArray)) != 0;
		}
		public static bool isTrueArray(IPureFunction ipf){
			return (ipf.funcFlags & FuncFlags.IsArray) != 0;
		}
		public static bool isFunction(object obj){
			if (obj == null){ return false; }
			return TypeOps.isOrDerivedFromFunc(obj.GetType());
		}
		public static bool isVirtual(IPureFunction ipf){
			if (!isMethodFunction(ipf)) { return false; }
			// isVirtual is read by reflection from the concrete method wrapper, only after the
			// IsMethod flag is confirmed.
			return (bool)(ipf.GetType().GetProperty("isVirtual").GetValue(ipf,null));
		}
		public static IPureFunction[] compArray(IPureFunction ipf){
			Type rt = returnType(ipf);
			// Unlike returnFactorize, a rank-one function is projected on component 0 instead of
			// being returned itself.
			int rk = TypeOps.rank(rt);
			IPureFunction[] res = new IPureFunction[rk];
			for(int i=0; i<rk; i++){
				res[i]=ipf.project(new int[]{i});
			}
			return res;
		}
		/// <summary>
		/// Переопределить Over-конструкцию ipf с помощью кортежной функции.
		/// </summary>
		public static IPureFunction overProject(IPureFunction ipf, Type target, params int[] dimmap){
			IPureFunction[] compArr = compArray(ipf);
			int nqualif = compArr.Length;
			int rank = TypeOps.rank(target);
			IPureFunction[] compNew = new IPureFunction[rank];
			// Объединяем с уже имеющимися ограничениями
			for(int i=0; i<nqualif; i++){
				// dimmap[i] is the target dimension for component i of ipf and -1 drops that
				// component, so dimmap needs an entry per component; components sent to the same
				// dimension are intersected.
				int dim = dimmap[i];
				if (dim != -1){
					compNew[dim] = compNew[dim] == null ? compArr[i] : SetOps.inters(compNew[dim], compArr[i]);
				}
			}
			// Разложение типа
			for(int i=0; i<rank; i++){
				// Unmapped dimensions get the total domain of their element type; two components A
				// and B, a rank-3 target and dimmap {2, -1} give total, total, A.
				if (compNew[i] == null){ compNew[i] = createTotalDomain(TypeOps.elemType(target, i)); }
			}
			return createTimesDomain(compNew);
		}

		public static IPureFunction replaceAtIndex(IPureFunction src, int ind, IPureFunction newfunc){
			IPureFunction[] arr = compArray(src);
			// Only component ind changes; all components are then reassembled into a new product
			// domain.
			arr[ind] = newfunc;
			return createTimesDomain(arr);
		}

		public static IPureFunction extendAtIndex(IPureFunction src, int ind, IPureFunction extfunc){
			IPureFunction[] arr = compArray(src);
			// Component ind is widened by union with extfunc, the others stay as they were.
			arr[ind] = SetOps.union(extfunc, arr[ind]);
			return createTimesDomain(arr);
		}

		public static void getStartsSizes(IPureFunction func, out int[] starts, out int[] sizes){
			// Only one- and multi-dimensional spans have starts and sizes; a Span1D gives its
			// start and card as one-element arrays, and any other function raises
			// ArgumentException.
			if (func is Span1D){
				Span1D sf = func as Span1D;
				starts = new int[]{sf.start};
				sizes = new int[]{sf.card};
				return;
			} else if (func is ISpanNd){
				ISpanNd sfnd = func as ISpanNd;
				starts = sfnd.starts;
				sizes = sfnd.sizes;
				return;
			} else {
				throw new ArgumentException();
			}
		}
	}
}
