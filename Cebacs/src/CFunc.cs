using System;

namespace EvriRa {
	/// <summary>
	/// convenient class containing some symbol strings also for CFunc objects
	/// </summary>
	public class FuncStrings {
		public const string memberRef = ".";
		public const string newName = "new";
		public const string openPar = "(";
		public const string closePar = ")";
		public const string thisName = "this";
	}

	/// <summary>
	/// the CFunc obj corresponding to the initializer which is used to 
	/// element-wise construct the object
	/// </summary>
	public class InitializerFunction<TR, TA> : PureFunction<TR, TA> {
		/// <summary>
		/// the important fields of the obj
		/// </summary>
		private System.Reflection.FieldInfo[] ffields;

		/// <summary>
		/// init
		/// </summary>
		public InitializerFunction() : base(PureFunc.createTotalDomain<TA>()) {
			// The order of these fields fixes which tuple element goes to which field in eval.
			ffields = InitializerOps.fields(typeof(TR));
		}
		
		public override IPureFunction<TR, int> range {
			get { return PureFunc.createTotalDomain<TR>(); }
		}
		
		/// <summary>
		/// builds the object from its field values, given in the order of InitializerOps.fields
		/// </summary>
		public override TR eval(TA args) {
			object[] vals = Tuple.getElems(args);
			// No constructor runs, so fields left out of ffields keep their default values.
			object res = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(TR));
			for (int i = 0; i < ffields.Length; i++) {
				// An argument tuple with fewer elements than ffields makes this throw
				// IndexOutOfRangeException.
				ffields[i].SetValue(res, vals[i]);
			}
			return (TR)res;
		}

		public override TR clamp(TR val) {
			return val;
		}

		public override IPureFunction project(params int[] dims) {
			if (dims.Length != 1 || dims[0] != 0) throw new RankException();
			return this;
		}

		/// <summary>
		/// Instances carry no state beyond TR, so any two non-null ones of the same type are equal.
		/// </summary>
		public bool equals(InitializerFunction<TR, TA> f) {
			return (null != f);
		}

		public override bool Equals(object obj) {
			if (obj == null || (obj.GetType() != this.GetType())) return false;
			return this.equals((InitializerFunction<TR, TA>)obj);
		}

		/// <summary>
		/// Yields the text of TR followed by ".new()".
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder s = new System.Text.StringBuilder();
			s.Append( TypeOps.toString(typeof(TR)) );
			s.Append( FuncStrings.memberRef );
			s.Append( FuncStrings.newName );
			s.Append( FuncStrings.openPar );
			s.Append( FuncStrings.closePar );
			return s.ToString();
		}
	}
}
