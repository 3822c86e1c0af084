/*
 * Extends the function_curve row with a link to its owning T_function and with
 * T_function_polynomial objects keyed by PolyType. AddPolynomial stores each polynomial under its
 * own type and points its Curve back here, and GetPolynomial returns null when no polynomial has
 * that type.
 */
using System.Collections.Generic;
using core.db;
using db.table;
using madam.selection;

namespace madam.db.table
{
	public class T_function_curve : _T_function_curve
	{
		public double rate_data_air_flow = 0;

		protected T_function m_Function = null;
		protected core.util.OrderedDictionary<global::db.table.PolyType, T_function_polynomial> m_Polynomials = new core.util.OrderedDictionary<global::db.table.PolyType, T_function_polynomial>();

		public T_function_curve(ISIDBProvider provider) : base(provider) { }
		public T_function_curve() : base() { }
		public T_function_curve(object[] data) : base(data) { }
		public T_function_curve(ISIDBProvider provider, int id) : base(provider, id) { }

		public T_function_curve(T_function function)
			: base(function)
		{
			this.m_Function = function;
		}

		public override void Validate(DBBaseObject.ESqlOperationType eOpType)
		{
		}
		
		// Owner
		public T_function Function
		{
			get 
			{
				return this.m_Function; 
			}
			set
			{
				this.m_Function = value;
			}
		}
		
		// Cloning
		public override object Clone()
		{
			// base.Clone builds the copy through the overridden CreateInstance, so this cast
			// holds. The owner is shared by reference, and the polynomials are not carried over.
			T_function_curve instance = (T_function_curve)base.Clone();
			instance.Function = this.Function;
			return instance;
		}
		
		protected override _T_function_curve CreateInstance()
		{
			return new T_function_curve(this.DBProvider);
		}

		// Polynomials
		public IList<T_function_polynomial> Polynomials
		{
			get
			{
				return this.m_Polynomials.Values;
			}
		}

		public IList<global::db.table.PolyType> PolynomialTypes
		{
			get
			{
				return this.m_Polynomials.Keys;
			}
		}

		public T_function_polynomial GetPolynomial(global::db.table.PolyType type)
		{
			T_function_polynomial polynomial = null;
			this.m_Polynomials.TryGetValue(type, out polynomial);
			return polynomial;
		}

		public T_function_polynomial GetPolynomial(FunctionPointDataType type)
		{
			T_function_polynomial polynomial = null;
			// FunctionPointDataType is converted to PolyType by numeric value, so matching members
			// of the two enums must have equal numbers.
			this.m_Polynomials.TryGetValue((global::db.table.PolyType)type, out polynomial);
			return polynomial;
		}

		public void AddPolynomial(T_function_polynomial poly)
		{
			// The key comes from poly.type, and the back-reference is set only after the add
			// succeeds.
			this.m_Polynomials.Add(poly.type, poly);
			poly.Curve = this;
		}

		public core.res.IGUIText DisplayStepName()
		{
			// Needs the owner set, either by the T_function constructor or by the Function
			// property; otherwise m_Function is null and this throws NullReferenceException.
			return this.m_Function.DisplayStepName(this.identifier, this.direction, this.supply_voltage);
		}
	}
}
