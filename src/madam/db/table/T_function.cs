/*
 * Holds one stored fan or air-handling-unit performance function and the lookup structures built
 * from it. LoadFunctionFromDB reads the function row, then runs one batched query for measurement
 * numbers, acoustic rows, step curves, their polynomials and item group ids, and ends by calling
 * SynchronizeFromDBData. That method rebuilds the derived state from m_CurvesData and
 * m_AcousticData: step ids, names and voltages, the curve map by direction and step, diameters,
 * and straight-line boundary curves with matching acoustic rows between neighbouring steps.
 * Validate copies diameters back to the two diameter columns, and the ICachedObject members let a
 * cache build instances keyed by item and version.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using core;
using core.db;
using core.res;
using core.system;
using core.util;
using core.web.cache;
using db.table;
using madam.measurement;
using madam.selection;
namespace madam.db.table
{
	/// <summary>
	/// The per-direction diameters and all maps are derived from the loaded columns and lists, so
	/// they are only current after SynchronizeFromDBData has run.
	/// </summary>
	public class T_function : _T_function, ICachedObject
	{
		/// <summary>
		/// Set by SetItemGroup from the item's group ids; it stays Undefined when no recognised
		/// group is found.
		/// </summary>
		public CalculationMode RequiredCalculationMode = CalculationMode.Undefined;
		/// <summary>
		/// Becomes true once any curve holds a polynomial whose ZeroPolynomial is false;
		/// SynchronizeFromDBData resets and recomputes it.
		/// </summary>
		protected bool m_HasPolynomials = false;
		protected List<T_function_acoustic> m_AcousticData = new List<T_function_acoustic>();
		/// <summary>
		/// Keyed by direction, the lower step identifier of a neighbouring pair, and Min or Max;
		/// MakeBoundaryFunction fills it.
		/// </summary>
		protected Hashtree<FunctionDirection, int, FunctionBoundary, T_function_curve> m_BoundaryCurveMap = new Hashtree<FunctionDirection, int, FunctionBoundary, T_function_curve>();
		/// <summary>
		/// One list per boundary kind, holding rows for every direction and step pair together;
		/// lookups filter by direction, type and identifier.
		/// </summary>
		protected Dictionary<FunctionBoundary, List<T_function_acoustic>> m_BoundaryAcousticData = new Dictionary<FunctionBoundary, List<T_function_acoustic>>();
		protected List<T_function_curve> m_CurvesData = new List<T_function_curve>();
		protected List<T_function_curve> m_ExtraCurvesData = new List<T_function_curve>();
		/// <summary>
		/// Sorted ascending after synchronisation, which MinIdentifier and MaxIdentifier rely on.
		/// </summary>
		protected List<int> m_StepIDs = new List<int>();
		protected Dictionary<int, string> m_StepNames = new Dictionary<int, string>();
		protected List<FunctionDirection> m_Directions = new List<FunctionDirection>();
		/// <summary>
		/// When several curves share an identifier, the voltage of the last one read wins.
		/// </summary>
		protected Dictionary<int, double> m_StepVoltages = new Dictionary<int, double>();
		/// <summary>
		/// Keyed by direction then step identifier; the first curve for a pair is kept and later
		/// duplicates only raise a warning.
		/// </summary>
		protected Hashtree<FunctionDirection, int, T_function_curve> m_CurveMap = new Hashtree<FunctionDirection, int, T_function_curve>();
		protected Hashtree<FunctionDirection, AcuType, double> m_Diameters = new Hashtree<FunctionDirection, AcuType, double>();
		/// <summary>
		/// LoadFunctionFromDB appends to this list without clearing it, so it grows if the same
		/// instance loads more than once.
		/// </summary>
		private List<int> m_anMeasurementNumbers = new List<int>();
		public T_function(ISIDBProvider provider) : base(provider)
		{
		}
		public T_function()
		{
		}
		public T_function(object[] data) : base(data)
		{
		}
		public T_function(ISIDBProvider provider, int id) : base(provider, id)
		{
		}
		/// <summary>
		/// Runs for every operation type, so the diameter columns always reflect the per-direction
		/// diameters before the row is written.
		/// </summary>
		public override void Validate(DBBaseObject.ESqlOperationType eOpType)
		{
			this.SynchronizeToDBData();
		}
		/// <summary>
		/// Loads the single function row matching both item and version and returns whether the
		/// base load succeeded.
		/// </summary>
		public bool LoadOnItem(int itemId, int versionId)
		{
			return base.LoadOnWhere("[item_id]=" + itemId + " AND [version_id]=" + versionId);
		}
		/// <summary>
		/// Any part not listed below maps to FunctionDirection.None.
		/// </summary>
		public static FunctionDirection GetDirectionType(MeasurementDataPart part)
		{
			FunctionDirection result = FunctionDirection.None;
			switch (part)
			{
			case MeasurementDataPart.Fan:
				result = FunctionDirection.Fan;
				break;
			case MeasurementDataPart.AhuSupply:
				result = FunctionDirection.AhuSupply;
				break;
			case MeasurementDataPart.AhuExhaust:
				result = FunctionDirection.AhuExhaust;
				break;
			case MeasurementDataPart.AtdExhaust:
				result = FunctionDirection.AtdExhaust;
				break;
			case MeasurementDataPart.AtdSupply:
				result = FunctionDirection.AtdSupply;
				break;
			case MeasurementDataPart.Heating:
				result = FunctionDirection.Heating;
				break;
			case MeasurementDataPart.Other:
				result = FunctionDirection.Others;
				break;
			}
			return result;
		}
		public bool HasPolynomials
		{
			get
			{
				return this.m_HasPolynomials;
			}
		}
		public List<T_function_acoustic> AcousticData
		{
			get
			{
				return this.m_AcousticData;
			}
		}
		public List<T_function_curve> CurvesData
		{
			get
			{
				return this.m_CurvesData;
			}
		}
		public List<T_function_curve> ExtraCurvesData
		{
			get
			{
				return this.m_ExtraCurvesData;
			}
		}
		public string GetStepName(int identifier)
		{
			return this.m_StepNames.ContainsKey(identifier) ? this.m_StepNames[identifier] : string.Empty;
		}
		public List<int> StepIDs
		{
			get
			{
				return this.m_StepIDs;
			}
		}
		public Dictionary<int, string> StepNames
		{
			get
			{
				return this.m_StepNames;
			}
		}
		/// <summary>
		/// With sorted step ids {1, 3, 5}, MaxIdentifier is 5 and MinIdentifier is 1; both give 0
		/// when there are no steps.
		/// </summary>
		public int MaxIdentifier
		{
			get
			{
				return (this.m_StepIDs.Count > 0) ? this.StepIDs[this.StepIDs.Count - 1] : 0;
			}
		}
		public int MinIdentifier
		{
			get
			{
				return (this.m_StepIDs.Count > 0) ? this.StepIDs[0] : 0;
			}
		}
		public List<FunctionDirection> Directions
		{
			get
			{
				return this.m_Directions;
			}
		}
		/// <summary>
		/// Only the two AHU directions have a label; every other direction gets the empty text.
		/// </summary>
		public static IGUIText GetDirectionResource(FunctionDirection direction)
		{
			switch (direction)
			{
			case FunctionDirection.AhuSupply:
				return new GUIResourceString("diagram.sound.supply");
			case FunctionDirection.AhuExhaust:
				return new GUIResourceString("diagram.sound.extract");
			}
			return GUIResourceString.Empty;
		}
		/// <summary>
		/// An unknown identifier throws, unlike GetStepName, which returns an empty string.
		/// </summary>
		public double GetStepVoltage(int identifier)
		{
			if (this.m_StepVoltages.ContainsKey(identifier))
			{
				return this.m_StepVoltages[identifier];
			}
			throw new SISystemException(new ArgumentOutOfRangeException("Invalid curve identifier: " + identifier));
		}
		/// <summary>
		/// Reports the larger side, e.g. inlet 250 and outlet 315 give 315.
		/// </summary>
		public double GetDiameter(FunctionDirection direction)
		{
			return Math.Max(this.GetDiameter(direction, AcuType.Inlet), this.GetDiameter(direction, AcuType.Outlet));
		}
		public double GetDiameter(FunctionDirection direction, AcuType type)
		{
			return this.m_Diameters[direction, type];
		}
		public void SetDiameter(FunctionDirection direction, AcuType type, double diameter)
		{
			this.m_Diameters[direction, type] = diameter;
		}
		/// <summary>
		/// For a fan, the Fan direction's inlet and outlet go to the matching columns. For an AHU,
		/// the larger exhaust diameter becomes inlet_diameter and the larger supply diameter
		/// becomes outlet_diameter. Other item types leave the columns untouched.
		/// </summary>
		private void SynchronizeToDBData()
		{
			if (this.item_type == FunctionItemType.Fan)
			{
				this.inlet_diameter = this.GetDiameter(FunctionDirection.Fan, AcuType.Inlet);
				this.outlet_diameter = this.GetDiameter(FunctionDirection.Fan, AcuType.Outlet);
				return;
			}
			if (this.item_type == FunctionItemType.Ahu)
			{
				this.inlet_diameter = this.GetDiameter(FunctionDirection.AhuExhaust);
				this.outlet_diameter = this.GetDiameter(FunctionDirection.AhuSupply);
			}
		}
		/// <summary>
		/// Only the list and the back-reference change; the maps see the new curve after the next
		/// SynchronizeFromDBData.
		/// </summary>
		public void AddCurve(T_function_curve curve)
		{
			this.m_CurvesData.Add(curve);
			curve.Function = this;
		}
		public void AddAcoustic(T_function_acoustic acu)
		{
			this.m_AcousticData.Add(acu);
			acu.Function = this;
		}
		/// <summary>
		/// This is the inverse of SynchronizeToDBData. For an AHU, inlet_diameter is written to
		/// both exhaust sides and outlet_diameter to both supply sides, so GetDiameter(AhuExhaust)
		/// gives back inlet_diameter.
		/// </summary>
		public void SynchronizeFromDBData()
		{
			if (this.item_type == FunctionItemType.Fan)
			{
				this.SetDiameter(FunctionDirection.Fan, AcuType.Inlet, this.inlet_diameter);
				this.SetDiameter(FunctionDirection.Fan, AcuType.Outlet, this.outlet_diameter);
			}
			else
			{
				if (this.item_type == FunctionItemType.Ahu)
				{
					this.SetDiameter(FunctionDirection.AhuExhaust, AcuType.Inlet, this.inlet_diameter);
					this.SetDiameter(FunctionDirection.AhuExhaust, AcuType.Outlet, this.inlet_diameter);
					this.SetDiameter(FunctionDirection.AhuSupply, AcuType.Inlet, this.outlet_diameter);
					this.SetDiameter(FunctionDirection.AhuSupply, AcuType.Outlet, this.outlet_diameter);
				}
			}
			this.m_StepIDs.Clear();
			this.m_StepNames.Clear();
			this.m_CurveMap.Clear();
			this.m_BoundaryAcousticData.Clear();
			this.m_StepVoltages.Clear();
			this.m_Directions.Clear();
			this.m_HasPolynomials = false;
			// Maps a step name to its curve identifier so that acoustic rows carrying only a name
			// can be re-keyed below; a later curve with the same name overwrites an earlier one.
			Dictionary<string, int> stepIdsByName = new Dictionary<string, int>();
			foreach (T_function_curve curve in this.m_CurvesData)
			{
				this.m_StepNames[curve.identifier] = curve.step_name;
				stepIdsByName[curve.step_name] = curve.identifier;
				this.m_StepVoltages[curve.identifier] = curve.supply_voltage;
				// The duplicate test is per direction, so one identifier used in two directions is
				// accepted.
				if (this.m_CurveMap.ContainsKey(curve.direction, curve.identifier))
				{
					MadamMeasurementDataWarning.Raise(new GUIString("Duplicated step identifier: " + curve.identifier));
				}
				else
				{
					this.m_CurveMap[curve.direction, curve.identifier] = curve;
				}
				// Once a non-zero polynomial has been found, later curves skip this scan.
				if (curve.Polynomials.Count > 0 && !this.m_HasPolynomials)
				{
					foreach (T_function_polynomial polynomial in curve.Polynomials)
					{
						if (!polynomial.ZeroPolynomial)
						{
							this.m_HasPolynomials = true;
							break;
						}
					}
				}
				if (!this.m_Directions.Contains(curve.direction))
				{
					this.m_Directions.Add(curve.direction);
				}
			}
			// Computes the reference side once per direction so the loop over acoustic rows does
			// not recount it for each row.
			Dictionary<FunctionDirection, AcuType> referenceTypes = new Dictionary<FunctionDirection, AcuType>();
			foreach (FunctionDirection direction in this.Directions)
			{
				AcuType referenceType;
				AcuType calcType;
				AcuType surroundingType;
				T_function.GetReferenceType(this.m_AcousticData, direction, out referenceType, out calcType, out surroundingType);
				referenceTypes[direction] = referenceType;
			}
			foreach (T_function_acoustic acoustic in this.AcousticData)
			{
				AcuType referenceType = AcuType.None;
				// On a miss, TryGetValue sets the out value to the enum's default, not to the None
				// assigned above.
				referenceTypes.TryGetValue(acoustic.direction, out referenceType);
				// A row with a blank step name takes its curve's name. Otherwise, if its name
				// matches a curve's step name, its identifier is replaced by that curve's
				// identifier.
				if (acoustic.step_name == string.Empty && this.GetStepName(acoustic.identifier) != string.Empty)
				{
					acoustic.step_name = this.GetStepName(acoustic.identifier);
				}
				else
				{
					if (stepIdsByName.ContainsKey(acoustic.step_name))
					{
						acoustic.identifier = stepIdsByName[acoustic.step_name];
					}
				}
				// Only reference-side rows with positive speed and pressure are rescaled. The
				// system line through the measured flow and pressure is solved against the step's
				// pressure polynomial to get the operating flow X. The speed polynomial at X then
				// goes to Recalculate together with the measured speed.
				if (acoustic.speed > 0.0 && acoustic.air_pressure > 0.0 && referenceType == acoustic.type)
				{
					T_function_curve curve = this.GetCurve(acoustic.direction, acoustic.identifier);
					T_function_polynomial pressurePolynomial = curve.GetPolynomial(PolyType.Pressure);
					double x = FunctionCalculator.Solve(CalculationMethod.SystemLine, pressurePolynomial, acoustic.air_flow, acoustic.air_pressure, false).X;
					T_function_polynomial speedPolynomial = curve.GetPolynomial(PolyType.Speed);
					double y = speedPolynomial.Calculate(x);
					acoustic.Recalculate(acoustic.speed, y);
				}
			}
			// The keys are the distinct identifiers across all directions, so every direction is
			// walked over the same sorted id list.
			this.m_StepIDs.AddRange(this.m_StepNames.Keys);
			this.m_StepIDs.Sort();
			// Uses the element type's own ordering.
			this.AcousticData.Sort();
			this.AddCalculatedFunctions();
			// With sorted ids [1, 2, 3], the pairs (1, 2) and (2, 3) each get a Min and a Max
			// boundary curve in every direction. Pairs where either lookup yields null are
			// skipped.
			foreach (FunctionDirection direction in this.m_Directions)
			{
				for (int i = 0; i < this.m_StepIDs.Count - 1; i++)
				{
					T_function_curve lowerCurve = this.m_CurveMap[direction, this.m_StepIDs[i]];
					T_function_curve upperCurve = this.m_CurveMap[direction, this.m_StepIDs[i + 1]];
					if (lowerCurve != null && upperCurve != null)
					{
						this.MakeBoundaryFunction(lowerCurve, upperCurve, FunctionBoundary.Min);
						this.MakeBoundaryFunction(lowerCurve, upperCurve, FunctionBoundary.Max);
					}
				}
			}
		}
		/// <summary>
		/// A Min boundary joins both curves' xmin_work, and a Max boundary joins their xmax_work.
		/// If both flows are 0, nothing is built. Equal flows are split by adding 1 to flow2, which
		/// keeps the slope denominator non-zero: 100 and 100 become the range [100, 101].
		/// </summary>
		protected void MakeBoundaryFunction(T_function_curve curve1, T_function_curve curve2, FunctionBoundary boundary)
		{
			double flow1 = (boundary == FunctionBoundary.Min) ? curve1.xmin_work : curve1.xmax_work;
			double flow2 = (boundary == FunctionBoundary.Min) ? curve2.xmin_work : curve2.xmax_work;
			if (flow1 == 0.0 && flow2 == 0.0)
			{
				return;
			}
			if (flow1 == flow2)
			{
				flow2 += 1.0;
			}
			// The clone keeps the lower curve's direction and identifier, which form the key in
			// m_BoundaryCurveMap.
			T_function_curve boundaryCurve = (T_function_curve)curve1.Clone();
			double xmin = Math.Min(flow1, flow2);
			boundaryCurve.xmin_work = xmin;
			boundaryCurve.xmin = xmin;
			double xmax = Math.Max(flow1, flow2);
			boundaryCurve.xmax_work = xmax;
			boundaryCurve.xmax = xmax;
			foreach (PolyType type in curve1.PolynomialTypes)
			{
				T_function_polynomial polynomial1 = curve1.GetPolynomial(type);
				T_function_polynomial polynomial2 = curve2.GetPolynomial(type);
				// Each end value is clamped to its polynomial's range: with ymin 0 and ymax 400, a
				// computed 420 becomes 400.
				double y1 = Math.Min(polynomial1.ymax, Math.Max(polynomial1.ymin, polynomial1.Calculate(flow1)));
				double y2 = Math.Min(polynomial2.ymax, Math.Max(polynomial2.ymin, polynomial2.Calculate(flow2)));
				// Every polynomial type of the boundary curve becomes a straight line, with x1 as
				// the slope and x0 as the intercept.
				T_function_polynomial line = new T_function_polynomial();
				line.Curve = boundaryCurve;
				// Slope of the straight line through the two clamped end points. With flow1=100,
				// flow2=200, y1=50 and y2=30, the slope is (50-30)/(100-200) = -0.2.
				line.x1 = (y1 - y2) / (flow1 - flow2);
				// Intercept chosen so the line passes through (flow1, y1). Continuing the example,
				// x0 = 50 - (-0.2*100) = 70, so the line gives 30 at 200.
				line.x0 = y1 - line.x1 * flow1;
				line.type = type;
				boundaryCurve.AddPolynomial(line);
			}
			this.m_BoundaryCurveMap[boundaryCurve.direction, boundaryCurve.identifier, boundary] = boundaryCurve;
			// Boundary acoustic rows come only from the reference side found for the boundary
			// curve's direction.
			if (this.m_AcousticData.Count > 0)
			{
				AcuType referenceType;
				AcuType calcType;
				AcuType surroundingType;
				T_function.GetReferenceType(this.m_AcousticData, boundaryCurve.direction, out referenceType, out calcType, out surroundingType);
				List<T_function_acoustic> list = new List<T_function_acoustic>();
				// The two ends of the boundary: the lower curve at flow1 and the upper curve at
				// flow2.
				var points = new[]
				{
					new { curve = curve1, x = flow1 },
					new { curve = curve2, x = flow2 }
				};
				for (int i = 0; i < points.Length; i++)
				{
					var point = points[i];
					List<T_function_acoustic> acoustics = this.GetAcoustics(point.curve.direction, referenceType, point.curve.identifier);
					T_function_polynomial speedPolynomial = point.curve.GetPolynomial(PolyType.Speed);
					// If either end has no reference acoustics or no speed polynomial, the list is
					// emptied and nothing is added for this pair and boundary.
					if (acoustics.Count == 0 || speedPolynomial == null)
					{
						list.Clear();
						break;
					}
					// Picks the row whose air flow is nearest the boundary flow; on a tie the
					// earlier row is kept.
					double nearestDistance = double.MaxValue;
					T_function_acoustic acoustic = null;
					for (int j = 0; j < acoustics.Count; j++)
					{
						double distance = Math.Abs(point.x - acoustics[j].air_flow);
						if (distance < nearestDistance)
						{
							acoustic = acoustics[j];
							nearestDistance = distance;
						}
					}
					// The clone leaves the stored measurement unchanged. It is rescaled from the
					// speed at its measured flow to the speed at the boundary flow, moved to that
					// flow, and given the lower step's identifier so it matches the boundary
					// curve's key.
					acoustic = (T_function_acoustic)acoustic.Clone();
					double measuredSpeed = speedPolynomial.Calculate(acoustic.air_flow);
					double boundarySpeed = speedPolynomial.Calculate(point.x);
					acoustic.Recalculate(measuredSpeed, boundarySpeed);
					acoustic.air_flow = point.x;
					acoustic.identifier = curve1.identifier;
					list.Add(acoustic);
				}
				if (!this.m_BoundaryAcousticData.ContainsKey(boundary))
				{
					this.m_BoundaryAcousticData[boundary] = new List<T_function_acoustic>();
				}
				this.m_BoundaryAcousticData[boundary].AddRange(list);
			}
		}
		/// <summary>
		/// Returns null when the direction and step pair is not mapped.
		/// </summary>
		public T_function_curve GetCurve(FunctionDirection direction, int stepId)
		{
			if (this.m_CurveMap.ContainsKey(direction, stepId))
			{
				return this.m_CurveMap[direction, stepId];
			}
			return null;
		}
		/// <summary>
		/// Without a boundary, this reads the measured curve map; with one, it reads the boundary
		/// map built in MakeBoundaryFunction.
		/// </summary>
		public T_function_curve GetCurve(FunctionDirection direction, int stepId, FunctionBoundary? boundary)
		{
			if (boundary.HasValue)
			{
				return this.m_BoundaryCurveMap[direction, stepId, boundary.Value];
			}
			return this.m_CurveMap[direction, stepId];
		}
		/// <summary>
		/// Returns step identifier to curve for one direction.
		/// </summary>
		public IDictionary<int, T_function_curve> GetCurves(FunctionDirection direction)
		{
			return this.m_CurveMap[direction];
		}
		public List<T_function_acoustic> GetAcoustics(FunctionDirection direction)
		{
			// The full list's capacity is used as the starting size, so the filtered list never
			// needs to grow.
			List<T_function_acoustic> list = new List<T_function_acoustic>(this.m_AcousticData.Capacity);
			foreach (T_function_acoustic current in this.AcousticData)
			{
				if (current.direction == direction)
				{
					list.Add(current);
				}
			}
			return list;
		}
		public List<T_function_acoustic> GetAcoustics(FunctionDirection direction, AcuType type)
		{
			List<T_function_acoustic> list = new List<T_function_acoustic>(this.m_AcousticData.Capacity);
			foreach (T_function_acoustic current in this.AcousticData)
			{
				if (current.direction == direction && current.type == type)
				{
					list.Add(current);
				}
			}
			return list;
		}
		public List<T_function_acoustic> GetAcoustics(FunctionDirection direction, AcuType type, int identifier)
		{
			List<T_function_acoustic> list = new List<T_function_acoustic>(this.m_AcousticData.Capacity);
			foreach (T_function_acoustic current in this.AcousticData)
			{
				if (current.direction == direction && current.type == type && current.identifier == identifier)
				{
					list.Add(current);
				}
			}
			return list;
		}
		/// <summary>
		/// A null boundary searches the measured rows. A boundary value searches that boundary's
		/// rows, and an empty list comes back if none were built.
		/// </summary>
		public List<T_function_acoustic> GetAcoustics(FunctionDirection direction, AcuType type, int identifier, FunctionBoundary? boundary)
		{
			List<T_function_acoustic> list = new List<T_function_acoustic>(this.m_AcousticData.Capacity);
			List<T_function_acoustic> source = null;
			if (boundary.HasValue)
			{
				this.m_BoundaryAcousticData.TryGetValue(boundary.Value, out source);
			}
			else
			{
				source = this.m_AcousticData;
			}
			if (source != null)
			{
				foreach (T_function_acoustic current in source)
				{
					if (current.direction == direction && current.type == type && current.identifier == identifier)
					{
						list.Add(current);
					}
				}
			}
			return list;
		}
		/// <summary>
		/// Matches air flow by exact floating-point equality and returns the first match, or null.
		/// </summary>
		public T_function_acoustic GetAcoustics(FunctionDirection direction, AcuType type, int identifier, double airFlow)
		{
			List<T_function_acoustic> acoustics = this.GetAcoustics(direction, type, identifier);
			foreach (T_function_acoustic current in acoustics)
			{
				if (current.air_flow == airFlow)
				{
					return current;
				}
			}
			return null;
		}
		public List<int> MeasurementNumbers
		{
			get
			{
				return this.m_anMeasurementNumbers;
			}
		}
		/// <summary>
		/// Throws a warning when no function row exists. The batch's five result sets are read in
		/// order, moving on with NextResult: measurement numbers for the air and sound
		/// measurements, acoustic rows, curves joined to step names in the given language,
		/// polynomials of this function's curves, and item group ids for version 0 or this version.
		/// </summary>
		public void LoadFunctionFromDB(int itemId, int versionId, int lang)
		{
			if (!this.LoadOnItem(itemId, versionId))
			{
				throw new SIWarning(new GUIResourceString("item.eps.no_function_found"));
			}
			IDataReader reader = null;
			try
			{
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append("SELECT [measurement_number] FROM [measurement] WHERE [id] IN (");
				stringBuilder.Append(this.measurement_id_air.ToString());
				stringBuilder.Append(",");
				stringBuilder.Append(this.measurement_id_sound.ToString());
				stringBuilder.Append("); ");
				stringBuilder.Append("SELECT * ");
				stringBuilder.Append(" FROM [function_acoustic]");
				stringBuilder.Append(" WHERE [function_id]=" + this.id);
				stringBuilder.Append(" ORDER BY [identifier]");
				stringBuilder.Append("; ");
				stringBuilder.Append("SELECT fc.*, fs.* ");
				stringBuilder.Append(" FROM [function_curve] fc");
				stringBuilder.Append(" LEFT JOIN [view_function_step_rs] fs");
				stringBuilder.Append(" ON fs.id=fc.function_step_id");
				stringBuilder.Append(" AND fs.lang=" + lang);
				stringBuilder.Append(" WHERE [function_id]=" + this.id);
				stringBuilder.Append(" ORDER BY [identifier]");
				stringBuilder.Append("; ");
				stringBuilder.Append("SELECT function_polynomial.* ");
				stringBuilder.Append(" FROM [function_polynomial]");
				stringBuilder.Append(" JOIN [function_curve]");
				stringBuilder.Append(" ON [function_curve_id] = function_curve.id");
				stringBuilder.Append(" AND function_curve.function_id=" + this.id);
				stringBuilder.Append(" ORDER BY [function_curve_id];");
				stringBuilder.Append("SELECT itemgroup_id  FROM item_itemgroup  WHERE [item_id]=" + this.item_id + " AND [version_id] IN (0," + this.version_id + ")");
				reader = this.DB.GetDataReader(stringBuilder.ToString());
				while (reader.Read())
				{
					this.m_anMeasurementNumbers.Add(reader.GetInt32(0));
				}
				reader.NextResult();
				this.AcousticData.Clear();
				while (reader.Read())
				{
					T_function_acoustic acoustic = new T_function_acoustic(this);
					acoustic.Read(reader);
					this.AcousticData.Add(acoustic);
				}
				reader.NextResult();
				this.CurvesData.Clear();
				// The joined step columns follow the curve's own columns. The first of them is
				// null when the LEFT JOIN found no step for the language, and in that case the
				// step name two columns further on is not read.
				int stepColumn = _T_function_curve.Columns.Count;
				int stepNameColumn = stepColumn + 2;
				while (reader.Read())
				{
					T_function_curve curve = new T_function_curve(this);
					curve.Read(reader);
					if (!reader.IsDBNull(stepColumn))
					{
						curve.step_name = reader.GetString(stepNameColumn);
					}
					this.CurvesData.Add(curve);
				}
				reader.NextResult();
				while (reader.Read())
				{
					// Each polynomial is attached to the curve with the same id, found by a linear
					// search; the assertion requires such a curve to exist.
					T_function_polynomial polynomial = new T_function_polynomial(this);
					polynomial.Read(reader);
					polynomial.CheckZeroPolynomial();
					T_function_curve owner = null;
					foreach (T_function_curve current in this.CurvesData)
					{
						if (current.id == polynomial.function_curve_id)
						{
							owner = current;
							break;
						}
					}
					Assertion.Assert(owner != null);
					owner.AddPolynomial(polynomial);
					polynomial.Curve = owner;
				}
				reader.NextResult();
				// Group ids go through SetItemGroup one by one, so a later recognised group
				// overrides the mode set by an earlier one.
				List<object[]> readerData = this.DB.GetReaderData(reader);
				foreach (object[] row in readerData)
				{
					this.SetItemGroup((int)row[0]);
				}
			}
			finally
			{
				// The reader is closed even when reading fails; synchronisation runs only after
				// all result sets were read.
				if (reader != null)
				{
					reader.Close();
				}
			}
			this.SynchronizeFromDBData();
		}
		public void SetItemGroups(IEnumerable<int> groupIds)
		{
			foreach (int current in groupIds)
			{
				this.SetItemGroup(current);
			}
		}
		/// <summary>
		/// The two listed groups select Stepless, the transformer group selects Step, and any other
		/// id leaves the mode as it was.
		/// </summary>
		public void SetItemGroup(int groupId)
		{
			switch (groupId)
			{
			case T_itemgroup.ConstantId.HeatRecoveryUnitElectronicRegulated:
			case T_itemgroup.ConstantId.FanStepless:
				this.RequiredCalculationMode = CalculationMode.Stepless;
				return;
			case T_itemgroup.ConstantId.FanTransformer:
				this.RequiredCalculationMode = CalculationMode.Step;
				return;
			default:
				return;
			}
		}
		/// <summary>
		/// Computed polynomials are added only for types a curve lacks, so a stored polynomial of
		/// the same type takes precedence.
		/// </summary>
		protected void AddCalculatedFunctions()
		{
			foreach (T_function_curve current in this.CurvesData)
			{
				if (current.GetPolynomial(PolyType.Efficiency) == null)
				{
					current.AddPolynomial(new FunctionPolynomialEfficiency(current));
				}
				if (current.GetPolynomial(PolyType.Sfp) == null)
				{
					current.AddPolynomial(new FunctionPolynomialSFP(current));
				}
				if (current.GetPolynomial(PolyType.Totalpressure) == null)
				{
					current.AddPolynomial(new FunctionPolynomialTotalPressure(current));
				}
			}
		}
		/// <summary>
		/// Uses the Fan direction, so no direction prefix is added; an unknown identifier throws
		/// through GetStepVoltage.
		/// </summary>
		public IGUIText DisplayStepName(int identifier)
		{
			return this.DisplayStepName(identifier, FunctionDirection.Fan, this.GetStepVoltage(identifier));
		}
		/// <summary>
		/// Builds an optional direction label and ": " for the two AHU directions, then the step
		/// label, the step name, "; ", the voltage number and the volt symbol.
		/// </summary>
		public IGUIText DisplayStepName(int identifier, FunctionDirection direction, double voltage)
		{
			GUITextBuilder builder = new GUITextBuilder();
			switch (direction)
			{
			case FunctionDirection.AhuExhaust:
				builder.Append(new GUIResourceString("diagram.sound.extract"));
				builder.Append(": ");
				break;
			case FunctionDirection.AhuSupply:
				builder.Append(new GUIResourceString("diagram.sound.supply"));
				builder.Append(": ");
				break;
			}
			builder.Append(new GUIResourceString("generic.step"));
			builder.Append(" " + this.GetStepName(identifier) + "; ");
			builder.Append(new GUINumber(voltage));
			builder.Append(" ");
			builder.Append(new GUIResourceString("diagram.symbol.volt"));
			return builder;
		}
		/// <summary>
		/// The reference side is the side with more acoustic rows for the direction; a tie,
		/// including no rows at all, picks Inlet. With 2 inlet and 5 outlet rows, Outlet is the
		/// reference, Inlet the calculated side and Outs the surroundings.
		/// </summary>
		public static void GetReferenceType(List<T_function_acoustic> acoustics, FunctionDirection direction, out AcuType eRef, out AcuType eCalc, out AcuType eSurRef)
		{
			int inletCount = 0;
			int outletCount = 0;
			foreach (T_function_acoustic current in acoustics)
			{
				if (current.direction == direction)
				{
					if (current.type == AcuType.Inlet)
					{
						inletCount++;
					}
					if (current.type == AcuType.Outlet)
					{
						outletCount++;
					}
				}
			}
			if (inletCount < outletCount)
			{
				eRef = AcuType.Outlet;
				eCalc = AcuType.Inlet;
				eSurRef = AcuType.Outs;
				return;
			}
			eRef = AcuType.Inlet;
			eCalc = AcuType.Outlet;
			eSurRef = AcuType.Ins;
		}
		/// <summary>
		/// keys[0] is the item id and keys[1] the version id; both must be boxed ints or the casts
		/// throw.
		/// </summary>
		void ICachedObject.Initialize(params object[] keys)
		{
			int itemId = (int)keys[0];
			int versionId = (int)keys[1];
			// The cache always loads in English.
			int lang = GUITextManager.ConstId.English;
			this.LoadFunctionFromDB(itemId, versionId, lang);
		}
		/// <summary>
		/// Cached instances live for 60 seconds.
		/// </summary>
		int ICachedObject.CacheTTLSeconds
		{
			get
			{
				return 60;
			}
		}
		/// <summary>
		/// Two functions are equal when their ids match, and GetHashCode returns the same id, so
		/// hashing agrees with equality.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is T_function)
			{
				return ((T_function)obj).id.Equals(this.id);
			}
			throw new ArgumentException("Wrong type");
		}
		public override int GetHashCode()
		{
			return this.id;
		}
		public Type SpoofType
		{
			get
			{
				return null;
			}
		}
	}
}
