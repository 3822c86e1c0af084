namespace madam.selection
{
	using System;
	using System.Collections;
	using System.Collections.Specialized;
	using core;
	using core.db;
	using core.res;
	using core.util;
	using madam.db.table;
	using global::db.table;
	using System.Collections.Generic;
	
	/// <summary>
	/// The FunctionCalculator has static functions for performing fan calculations. It defines the calculations of setpoints.
	/// A setpoint consists of one or more function curves in a TFunction.
	/// </summary>
	public class FunctionCalculator
	{
		protected static bool ASCENDING_CURVE_NUMBERING = true;
		protected static bool USE_SURROUNDING_LP = false;
		protected static bool USE_FULL_SOUND_DATA = false;
		/// <summary>
		/// Constant sound offset added to the surrounding level to get SurroundingLp; it is
		/// computed once from fixed numbers.
		/// </summary>
		protected static double m_LpDelta = 10.0 * Math.Log10(2.0 / (4.0 * Math.PI * Math.Pow(3.0,2.0)) + 0.2);

		protected ArrayList m_AcuTypes;
		protected CalculationMode m_Mode = CalculationMode.Step;
		protected CalculationMethod m_Method = CalculationMethod.SystemLine;
		protected db.table.T_function m_Function;
		
		protected ArrayList m_CalculatedTypes;
		protected double m_Tolerance = 0;
		protected FunctionDirection m_CalculatdDirection = FunctionDirection.None;

		public CalculationMethod Method
		{
			get { return m_Method; }
			set	{ m_Method = value;	}
		}

		public CalculationMode Mode
		{
			get	{ return m_Mode; }
			set { m_Mode = value; }
		}
		
		/// <summary>
		/// Function whose setpoints you are calculating.
		/// </summary>
		public db.table.T_function Function
		{
			get{ return m_Function; }
		}
		
		/// <summary>
		/// FunctionPointDataTypes calculated for a setpoint. Default is Pressure, Power, Current, Efficiency, Sfp and Speed.
		/// </summary>
		public ArrayList CalculatedTypes
		{
			get { return m_CalculatedTypes; }
		}
		
		/// <summary>
		/// Tolerance is an obsolete field that is no longer in use.
		/// </summary>
		public double Tolerance
		{
			set { m_Tolerance = value; }
			get { return m_Tolerance; }
		}
		
		/// <summary>
		/// FunctionDirection needed for setpoints. You can change this in the constructor.
		/// </summary>
		public FunctionDirection CalculatdDirection
		{
			set
			{
				FunctionDirection oldDirection = m_CalculatdDirection;
				m_CalculatdDirection = value;
				// Changing direction rebuilds the acoustic type list, because SetFunction keeps
				// only acoustic data matching the current direction.
				if (oldDirection != m_CalculatdDirection && m_Function != null) SetFunction(m_Function);
			}
			get { return m_CalculatdDirection; }
		}

		public FunctionCalculator() : this(FunctionDirection.None, 100)
		{}
		public FunctionCalculator(FunctionDirection direction) : this(direction, 100)
		{}
		public FunctionCalculator(FunctionDirection direction, double tolerance)
		{
			m_Tolerance = tolerance;
			m_AcuTypes = new ArrayList();
			m_CalculatedTypes = new ArrayList();
			m_CalculatdDirection = direction;
			AddType(FunctionPointDataType.Pressure, FunctionPointDataType.Power, FunctionPointDataType.Current, FunctionPointDataType.Efficiency, FunctionPointDataType.Sfp, FunctionPointDataType.Speed);
		}

		public FunctionCalculator(db.table.T_function function) : this(FunctionDirection.None,100)
		{
			SetFunction(function);		
		}
		public FunctionCalculator(db.table.T_function function,FunctionDirection direction) : this(direction, 100)
		{
			SetFunction(function);
		}
		public FunctionCalculator(db.table.T_function function,FunctionDirection direction,double tolerance) : this(direction, tolerance)
		{
			SetFunction(function);		
		}

		/// <summary>
		/// Adds a FunctionPointDataType to CalculatedTypes.
		/// </summary>
		public void AddType(params FunctionPointDataType[] types)
		{
			foreach (FunctionPointDataType type in types)
			{
				m_CalculatedTypes.Add(type);
			}
		}

		/// <summary>
		/// Sets the function you want to perform the FunctionCalculator-method on.
		/// </summary>
		/// <param name="function">The function you want to set.</param>
		public void SetFunction(db.table.T_function function)
		{
			m_Function = function;
			m_AcuTypes.Clear();
			foreach (T_function_acoustic acu in function.AcousticData)
			{
				// Keeps each acoustic type once, in first-seen order, and only for the current
				// direction.
				if (!m_AcuTypes.Contains(acu.type) && acu.direction == m_CalculatdDirection) m_AcuTypes.Add(acu.type);
			}
			// A function that requires a mode overrides whatever Mode was set before.
			if (m_Function.RequiredCalculationMode != CalculationMode.Undefined)
				m_Mode = m_Function.RequiredCalculationMode;
		}

		/// <summary>
		/// Sets all values for the given setpoint you're applying with the function you're on.
		/// </summary>
		protected virtual void SolveWorkpoint(ISetpoint input, ISetpoint result)
		{
			if (m_CalculatdDirection == FunctionDirection.None)
				SIException.Raise(new GUIString("System error"), new InvalidOperationException("FunctionDirection not set"));

			double q = input[FunctionPointDataType.Flow];
			double p = input[FunctionPointDataType.Pressure];
			// Zero flow or pressure returns early with result untouched, so Flow is not set to NaN
			// and no curves are added.
			if (q == 0 || p == 0)
				return;
			FunctionPoint userPoint = new FunctionPoint(q, p);
			result[FunctionPointDataType.Flow] = double.NaN;

			double pRes;
			double vRes = 0;
			// With ascending numbering the search walks from the highest identifier down to the
			// lowest.
			int step = ASCENDING_CURVE_NUMBERING ? -1 : 1;

			int cFirst = ASCENDING_CURVE_NUMBERING ? m_Function.MaxIdentifier : m_Function.MinIdentifier;
			int cLast = 0;

			// Maxstep only tries the first curve searched.
			if (Mode == CalculationMode.Maxstep)
				cLast = cFirst;
			else
				cLast = ASCENDING_CURVE_NUMBERING ? m_Function.MinIdentifier : m_Function.MaxIdentifier;

			T_function_polynomial poly;
			T_function_curve curve;
			FunctionPoint best;
			FunctionPoint prevBest = FunctionPoint.Empty;
			FunctionPoint prevLimitedBest = FunctionPoint.Empty;
			List<SetpointCurveInfo> interestingCurves = new List<SetpointCurveInfo>();
			OrderedDictionary<SetpointCurveInfo,FunctionPoint> allBests = new OrderedDictionary<SetpointCurveInfo,FunctionPoint>();
			FunctionBoundary[] removeBoundaries = new FunctionBoundary[]{default(FunctionBoundary),FunctionBoundary.Max};
			bool stepless = Mode == CalculationMode.Stepless;
			bool lastStepValid;
			
			//Curves between the first and the last
			for (int curveIndex = cFirst; (cLast - curveIndex)*step >= 0; curveIndex += step)
			{
				curve = m_Function.GetCurve(m_CalculatdDirection,curveIndex);
				// A missing curve aborts the search before any curve is added, leaving Flow as
				// NaN.
				if (curve == null)
					return;
				
				poly = curve.GetPolynomial(PolyType.Pressure);
				best = Solve(m_Method, poly, q, p, false);
				// A hit below the requested flow or pressure means this curve cannot reach the
				// duty, so the search stops after it.
				lastStepValid = best.X < q || best.Y < p;
					
				//try boundary curves in a stepless calc when this or the previous curve gave no hit
				if ((best.IsEmpty || prevBest.IsEmpty) && stepless)
				{					
					//Treat special case where selected point is inside the last step of the calculation.
					//The selection must then be calculated both in the adjacent boundaries of the step
					foreach (FunctionBoundary bounde in removeBoundaries)
					{
						curve = m_Function.GetCurve(m_CalculatdDirection,curveIndex,bounde);
						if (curve != null)
						{
							poly = curve.GetPolynomial(PolyType.Pressure);
							//Calculate one curve through the userpoint
							prevLimitedBest = Solve(m_Method, poly, q, p, false);
							if (!prevLimitedBest.IsEmpty)
							{
								//Insert it so that it will be the first to check later
								allBests.Insert(0,new SetpointCurveInfo(1.0,curveIndex,prevLimitedBest.X,bounde),prevLimitedBest);
								lastStepValid |= prevLimitedBest.X < q || prevLimitedBest.Y < p;
								//if one is valid don't look at any other boundary curves for this step
								if(lastStepValid)
								{
									break;
								}
							}
						}
					}
				}
				
				//this might be a curve in the last step
				if (!best.IsEmpty && ( prevLimitedBest.IsEmpty || ( prevLimitedBest.X > q || prevLimitedBest.Y > p )))
					allBests.Insert(0,new SetpointCurveInfo(1.0,curveIndex,best.X),best);
				
				prevBest = best;
				//Stop when finding the last curve or when finding a usable setpoint
				if (curveIndex.CompareTo(cLast) == 0 || lastStepValid)
				{
					break;
				}
			}

			List<SetpointCurveInfo> bestList = new List<SetpointCurveInfo>();
			double vDist = 0;
			foreach(SetpointCurveInfo curveInfo in allBests.Keys)
			{
				best = allBests[curveInfo];
				//filtered out unwanted boundary curves
				if (curveInfo.boundary.HasValue && !stepless)
				{
					continue;
				}

				// Stepless keeps boundary pairs within one step or plain curves; step mode keeps
				// hits above the duty.
				if (stepless && (bestList.Count == 0 || !bestList[0].boundary.HasValue || !curveInfo.boundary.HasValue || bestList[0].curveId == curveInfo.curveId) ||
				   !stepless && ( best.X > q || best.Y > p ) || interestingCurves.Count == 1)
				{
					bestList.Add(curveInfo);
				}
				// Of two boundary hits on different steps, the one nearer the user point replaces
				// the first entry.
				if (bestList.Count > 0 && bestList[0].boundary.HasValue && curveInfo.boundary.HasValue && bestList[0].curveId != curveInfo.curveId)
				{
					if (vDist > userPoint.Distance(best))
					bestList[0] = curveInfo;
				}
				// The first hit above the duty ends the scan; together with the previous entry it
				// brackets the user point.
				if ( best.X > q || best.Y > p )
				{
					break;
				}
				vDist = userPoint.Distance(best);
			}
			if (bestList.Count > 0)
			{
				SetpointCurveInfo scInfo = bestList[0];
				curve = m_Function.GetCurve(m_CalculatdDirection,scInfo.curveId,scInfo.boundary);
				poly = curve.GetPolynomial(PolyType.Pressure);
				result[FunctionPointDataType.Flow] = scInfo.q;
				pRes = poly.Calculate(scInfo.q);
				result[FunctionPointDataType.Pressure] = pRes;
				result.Curves.Add(scInfo);

				if (bestList.Count > 1)
				{
					SetpointCurveInfo scInfo2 = bestList[1];
					curve = m_Function.GetCurve(m_CalculatdDirection,scInfo2.curveId,scInfo2.boundary);
					poly = curve.GetPolynomial(PolyType.Pressure);
					vRes = poly.Calculate(scInfo2.q);
					// Blend weights come from the distance of each curve's point to the user
					// point. With distance1=1 and distance2=3 the rates are 0.75 and 0.25, so the
					// nearer curve weighs more.
					double distance1 = Math.Sqrt(Math.Pow(scInfo.q - q,2) + 
						Math.Pow(pRes - p,2));

					double distance2 = Math.Sqrt(Math.Pow(scInfo2.q - q,2) + 
						Math.Pow(vRes - p,2));
					
					result.Curves.Add(scInfo2);
					scInfo.rate  = 1 - distance1 / (distance2 + distance1);
					scInfo2.rate = distance1 / (distance2 + distance1);
					// When two curves are blended, the result is reported exactly at the requested
					// flow and pressure.
					result[FunctionPointDataType.Flow] = q;
					result[FunctionPointDataType.Pressure] = p;
					
				}
			}

		}

		/// <summary>
		/// Calculates the given workpoint.
		/// </summary>
		/// <param name="input">Setpoint you want to change inte a working point. This setpoint must
		/// have flow and pressure.</param>
		/// <param name="result">ISetpoint object you wish to fill with the calculations.</param>
		public virtual void CalculateWorkPoint(ISetpoint input, ISetpoint result)
		{
			SolveWorkpoint(input, result);
			// NaN flow means no curve was found, so the derived values are not calculated.
			if (!double.IsNaN(result[FunctionPointDataType.Flow]))
				CalculateWorkpoints(result);
			
			double voltage = 0;
			foreach (SetpointCurveInfo sc in result.Curves)
			{
				// Voltage is the rate-weighted mean of the step voltages; it is still set, to 0,
				// when no curves were found.
				voltage += m_Function.GetStepVoltage(sc.curveId) * sc.rate;
			}
			result[FunctionPointDataType.Voltage] = voltage;
		}
		
		/// <summary>
		/// Sets the given function curve's operation point flow and pressure. Returns an empty FunctionPoint if not successful.
		/// </summary>
		/// <param name="method">Determines what calculation method should be used.</param>
		/// <param name="data">Data to recalculated.</param>
		/// <param name="x">Flow for measurement-point at ppecified health.</param>
		/// <param name="y">Pressure for measurement-point at specified health.</param>
		/// <param name="minLimit">Determines if the curve should be limited to the minimum. I.e. if the flow is higher than xMaxWork that is acceptable.</param>
		/// <returns></returns>
		public static FunctionPoint Solve(CalculationMethod method,IFunction data,double x,double y, bool minLimit)
		{
			FunctionPoint empty = FunctionPoint.Empty;
			double minW = data.xMinWork;
			double maxW = data.xMaxWork;

			double small;
			double xValue;
			double yValue;

			if(method == CalculationMethod.SystemLine)
			{
				double poly,yMax,yMin;

				//First test if work point is within function range.
				double y_low = data.Calculate(minW);
				double y_high = data.Calculate(maxW);
				// The system line slopes p/q² at the ends of the work range bound the reachable
				// slopes; minW of 0 gives an unbounded upper slope.
				yMax = minW > 0 ? y_low / (minW*minW) : double.MaxValue;
				yMin = small = y_high / (maxW*maxW);

				// When the curve's slopes are reversed, the bisection sign is flipped below.
				bool yMaxSmallIlliminated = yMax < yMin;
				yMin = Math.Max(yMax,yMin);
				yMax = Math.Min(small,yMax);
				// small becomes the slope of the requested point's system line; x must be non-zero
				// or this divides by zero.
				small = y / (x*x);

				if(yMax > small)
					return empty;
				else if(yMin < small)
					return empty;

				double diffY = Math.Abs(y_low - y_high);
				double diffX = Math.Abs(maxW-minW);
				
				//For polynomisals with minimum value, we may have to check the minimum value
				//in order to avoid oscillating solutions. If both marginals are outside the
				//system line, a hit between them can't exist.
				if (minLimit) 
				{
					minW = Math.Max(x,minW);
					double delta_low = data.Calculate(minW) - small * minW*minW;
					double delta_high = y_high - small * maxW*maxW;
				
					//No real solutions if both marginals are outside the system line (polynomial limit)
					//No checking for equality to make the selection points a little more avsluttende
					//and nicer.
					if (delta_low*delta_high>0)
						return empty;
				}

				while (true)
				{
					xValue = (minW + maxW)/2;
					yValue = data.Calculate(xValue);
					poly = (yValue - small * xValue*xValue) * (yMaxSmallIlliminated ? -1 : 1);
					
					//If function value equals small value or working range is less than resolution then break.
					//This will also break if no real solutions exists within the marginals
					if (Math.Abs(poly) < diffY/1000 || maxW-minW < diffX/1000)
						break;
					
					if (poly > 0)
						minW = xValue;
					else
						maxW = xValue;
				}
				if (xValue >= minW)
					return new FunctionPoint(xValue,yValue);

			}
			else
			{
				// Outside SystemLine the flow is kept and only the pressure is read off the curve.
				if (x < minW || x > maxW)
					return empty;

				yValue = data.Calculate(x);
				// With minLimit, the curve must reach at least the requested pressure.
				if (!minLimit || y <= yValue)
					return new FunctionPoint(x,yValue);
			}
			
			return empty;
		}

		/// <summary>
		/// Calculates the voltages for the given setpoint. This method is called by 'CalculateWorkpoint' after the setpoint has been calculated.
		/// </summary>
		/// <param name="result">ISetpoint object the calculations should be put in.</param>
		public virtual void CalculateWorkpoints(ISetpoint result)
		{
			if (m_CalculatdDirection == FunctionDirection.None)
				SIException.Raise(new GUIString("System error"), new InvalidOperationException("FunctionDirection not set"));

			foreach (FunctionPointDataType type in m_CalculatedTypes)
			{				
				double total = double.NaN;
				// Only values still NaN are calculated, so values the caller already set are kept.
				if (double.IsNaN(result[type]))
				{
					foreach (SetpointCurveInfo curveInfo in result.Curves)
					{
						T_function_curve curve = m_Function.GetCurve(m_CalculatdDirection,curveInfo.curveId, curveInfo.boundary);
						if (curve == null)
						{
							total = double.NaN;
							break;
						}
						
						T_function_polynomial poly = curve.GetPolynomial(type);
						if (poly == null)
						{
							total = double.NaN;
							break;
						}
						// A missing curve or polynomial, or a zero polynomial, makes the whole
						// value NaN rather than a partial sum.
						if (poly.ZeroPolynomial)
						{
							total = double.NaN;
							break;
						}
						if (double.IsNaN(total))
							total = 0.0;

						// Each curve adds its value at its own flow, weighted by its rate.
						total += poly.Calculate(curveInfo.q) * curveInfo.rate;
					}

					result[type] = total;				
				}
			}
			CalculateWorkpointsSpecial(result);
		}

		protected virtual void CalculateWorkpointsSpecial(ISetpoint result)
		{
			// Very special needed calculations we can't handle dynamically
			// Calculate calculated units
			double q = result[FunctionPointDataType.Flow];
			double p = result[FunctionPointDataType.Power];
			// SFP is power per flow; zero or negative flow gives NaN.
			result[FunctionPointDataType.Sfp] = q > 0 ? p / q : double.NaN;
		}

		/// <summary>
		/// Calculates sound pressures for the specified setpoint.
		/// </summary>
		/// <param name="result">ISetpoint object the calculations should be put in.</param>
		public void CalculateSound(ISetpoint result)
		{
			CalculateSound(result, result);
		}
		
		/// <summary>
		/// Calculates sound pressures for the specified setpoint.
		/// </summary>
		/// <param name="input">Userpoint where your calculation is based on.</param>
		/// <param name="result">ISetpoint object the calculations should be put in.</param>
		public void CalculateSound(ISetpoint input, ISetpoint result)
		{
			if (USE_FULL_SOUND_DATA)
				CalculateSoundFullData(input, result);
			else
				CalculateSoundLimitedData(input, result);
		}

		public void CalculateSoundFullData(ISetpoint input, ISetpoint result)
		{
			T_function_acoustic acu = null;
			foreach (AcuType type in m_AcuTypes)
			{
				acu = CalculateAcuSetpoint(input, type);
				result[type] = acu;
				if (type == AcuType.Surrounding && USE_SURROUNDING_LP)
				{
					T_function_acoustic addLPSound = (T_function_acoustic)acu.Clone();
					addLPSound.Add(m_LpDelta);
					result[AcuType.SurroundingLp] = addLPSound;
				}
			}
		}
		
		protected virtual void CalculateSoundLimitedData(ISetpoint input, ISetpoint result)
		{
			List<AcuType> otherTypes;
			AcuType mainType;
			GetAcuCalculationTypes(out mainType, out otherTypes);
			T_function_acoustic otherSetpoint;
			T_function_acoustic main = CalculateAcuSetpoint(input, mainType);
			
			//if the main is 0 everything will be 0....
			if (main.air_flow == 0) return;

			result[mainType] = main;
			
			List<T_function_acoustic> list;
			foreach (AcuType acuType in otherTypes)
			{
				list = m_Function.GetAcoustics(m_CalculatdDirection,acuType);
				// Other sound types take their first stored record plus the main level; the list
				// must not be empty.
				otherSetpoint = (T_function_acoustic)list[0].Clone();
				otherSetpoint.Add(main);
				result[acuType] = otherSetpoint;
			}
		}

		protected T_function_acoustic CalculateAcuSetpoint(ISetpoint input, AcuType acuType)
		{
			if (m_CalculatdDirection == FunctionDirection.None)
				SIException.Raise(new GUIString("System error"), new InvalidOperationException("FunctionDirection not set"));

			SIDB db = null;
			try{db = m_Function.DB;}catch{}
			T_function_acoustic otherSetpoint;
			T_function_acoustic main = new T_function_acoustic(m_Function);
			main.type = acuType;
			main.direction = m_CalculatdDirection;

			// With ascending numbering this is the highest curve, the same first curve the
			// workpoint search starts from.
			int cFirst = ASCENDING_CURVE_NUMBERING ? m_Function.MaxIdentifier : 1;
			double flowSpan = 0;
			double factor;
			IEnumerator iEnumerator = input.Curves.GetEnumerator();
			bool useSpeed = false;
			T_function_polynomial poly;
			T_function_curve curve;
			double speed = 0;
			while (iEnumerator.MoveNext())
			{
				SetpointCurveInfo curveInfo = (SetpointCurveInfo)iEnumerator.Current;
				double q = curveInfo.q;
				curve = m_Function.GetCurve(m_CalculatdDirection,curveInfo.curveId,curveInfo.boundary);
				poly = curve.GetPolynomial(FunctionPointDataType.Speed);
				
				if (poly != null)
				if (!poly.ZeroPolynomial)
				{
					// With a speed polynomial, the measured spectra are rescaled to the actual
					// speed below.
					speed = poly.Calculate(q);
					useSpeed=true;
				}
				
				List<T_function_acoustic> list = new List<T_function_acoustic>();
				List<T_function_acoustic> currList = m_Function.GetAcoustics(m_CalculatdDirection, acuType, curveInfo.curveId, curveInfo.boundary);

				//This is probably a multiple boundary fan.
				if (currList.Count == 0)
				{
					currList = m_Function.GetAcoustics(m_CalculatdDirection, acuType, cFirst);
					if (currList.Count == 0)
						break;
					
					T_function_curve firstCurve = m_Function.GetCurve(m_CalculatdDirection,cFirst);
					T_function_polynomial curvePoly = firstCurve.GetPolynomial(FunctionPointDataType.Pressure);
					q = Solve(CalculationMethod.SystemLine,curvePoly,q,curve.GetPolynomial(FunctionPointDataType.Pressure).Calculate(q),false).X;
					
					if (useSpeed)
						poly = firstCurve.GetPolynomial(FunctionPointDataType.Speed);
				}
				
				T_function_acoustic previous = null;
				for (int indexer=0; indexer < currList.Count;indexer++)
				{
					T_function_acoustic current = currList[indexer];
					// Picks the two measurements on either side of q; beyond the last one, only
					// the last is used.
					if (q < current.air_flow)
					{
						if (previous != null)
							list.Add(previous);
						
						list.Add(current);
						break;
					}
					
					if (indexer == currList.Count-1)
						list.Add(current);

					previous = current;
				}
				
				if (list.Count == 0)
				{
					break;
				}

				// Without speed, only the nearer measurement is used and there is no
				// interpolation.
				if (!useSpeed && list.Count > 1)
				{
					double diff1 = Math.Abs(list[0].air_flow - q);
					double diff2 = Math.Abs(list[1].air_flow - q);
					if (diff1 > diff2)
						list.RemoveAt(0);
					else
						list.RemoveAt(1);
				}
					
				if (list.Count > 1)
				{
					flowSpan = Math.Abs(list[0].air_flow - list[1].air_flow);
				}

				for (int indexer=0; indexer < list.Count;indexer++)
				{
					otherSetpoint = (T_function_acoustic)list[indexer].Clone();
					if (useSpeed)
						otherSetpoint.Recalculate(poly.Calculate(otherSetpoint.air_flow),speed);

					if (list.Count > 1)
					{
						// Linear interpolation: the weight is the distance to the other point over
						// the gap. Points at 10 and 20 with q=12 weight 0.8 and 0.2.
						factor = Math.Abs(list[1-indexer].air_flow - q) / flowSpan;
						otherSetpoint.Multiply(factor);
					}
					// Each curve's share is also weighted by its blend rate from the workpoint.
					otherSetpoint.Multiply(curveInfo.rate);
					main.Add(otherSetpoint);

				}
				if (useSpeed)
				{
					//Set airflow to curve airflow to prevent rounding errors
					main.air_flow = q;
				}
				else
				{
					//Set airflow to first found not picking a possible null value
					main.air_flow = list[0].air_flow;
				}

			}
			return main;
		}

		protected void GetAcuCalculationTypes(out AcuType main, out List<AcuType> others)
		{
			if (m_CalculatdDirection == FunctionDirection.None)
				SIException.Raise(new GUIString("System error"), new InvalidOperationException("FunctionDirection not set"));

			others = new List<AcuType>();
			List<T_function_acoustic> inletList = m_Function.GetAcoustics(m_CalculatdDirection, AcuType.Inlet);
			List<T_function_acoustic> outletList = m_Function.GetAcoustics(m_CalculatdDirection, AcuType.Outlet);
			List<T_function_acoustic> surroundingList = m_Function.GetAcoustics(m_CalculatdDirection, AcuType.Surrounding);
			// The type with more records is the main one; on a tie Inlet is main. The others are
			// offsets onto it.
			if (inletList.Count >= outletList.Count)
			{
				main = AcuType.Inlet;
				if (outletList.Count > 0)
					others.Add(AcuType.Outlet);
			}
			else
			{
				main = AcuType.Outlet;
				if (inletList.Count > 0)
					others.Add(AcuType.Inlet);
			}

			if (surroundingList.Count > 0)
				others.Add(AcuType.Surrounding);
		}

		/// <summary>
		/// Recalculates all values in a setpoint using a ratio.
		/// </summary>
		/// <param name="source">The setpoint you want to recalculate.</param>
		/// <param name="ratio">The ratio you want to use in the recalculations.</param>
		/// <returns></returns>
		public ISetpoint RecalculateWorkpoint(ISetpoint source, double ratio)
		{
			ISetpoint setpoint = (ISetpoint)source.GetType().GetConstructor(Type.EmptyTypes).Invoke(null);
				
			setpoint[FunctionPointDataType.Flow] = double.NaN;
			setpoint.Curves.Clear();
			double q = 0.0;
			double pp = 0.0;

			ArrayList matrixList = new ArrayList();
			T_function_curve curve;
			T_function_polynomial poly;
			foreach (SetpointCurveInfo sc in source.Curves)
			{
				curve = m_Function.GetCurve(m_CalculatdDirection,sc.curveId);
				
				// Flow is scaled by ratio; curves whose scaled flow leaves the work range do not
				// contribute to the slope.
				q = sc.q * ratio;
				if (q <= curve.xmax_work && q >= curve.xmin_work )
				{
					poly = curve.GetPolynomial(PolyType.Pressure);
					if (poly != null)
					{
						matrixList.Add(poly.Calculate(q) / (q * q));
					}
				}
			}

			if (matrixList.Count > 0)
			{
				double v = 0;
				foreach(double f in matrixList) v += f;

				// The new system line slope is the mean p/q² over the contributing curves;
				// pressure is then v*q².
				v /= matrixList.Count;
				q = source[FunctionPointDataType.Flow] * ratio;
				pp = v * q * q;

				setpoint[FunctionPointDataType.Flow] = q;
				foreach(SetpointCurveInfo sc in source.Curves)
				{
					curve = m_Function.GetCurve(m_CalculatdDirection,sc.curveId);
					poly = curve.GetPolynomial(PolyType.Pressure);
					// Each curve is solved again on the new system line and keeps its old rate.
					setpoint.Curves.Add(new SetpointCurveInfo(sc.rate, sc.curveId, Solve(m_Method,poly,q,pp,false).X));
				}
			}
			return setpoint;
		}
		
		/// <summary>
		/// Applies an operation point for the function. Only set flow is required to work.
		/// Returned values determines how and if the operation point should be changed.
		/// </summary>
		/// <param name="setpoint">Operation point to be recalculated.</param>
		public virtual void FindSetpoint(ISetpoint setpoint)
		{
			if (m_CalculatdDirection == FunctionDirection.None)
				SIException.Raise(new GUIString("System error"), new InvalidOperationException("FunctionDirection not set"));

			int curveIndex = ASCENDING_CURVE_NUMBERING ? m_Function.MaxIdentifier : 1;
			T_function_curve curve = m_Function.GetCurve(m_CalculatdDirection, curveIndex);
			
			setpoint.Curves.Clear();
			if (curve != null)
			{
				T_function_polynomial poly = curve.GetPolynomial(PolyType.Efficiency);
				if (poly != null)
				if (!poly.ZeroPolynomial)
				{
					double maxEfficiency = 0;
					double bestFlow = 0;
					// Samples the efficiency at 21 evenly spaced flows and keeps the best. It is a
					// grid maximum, not an exact one.
					for(int i=0;i<=20;i++)
					{
						double q = poly.xMinWork + i*(poly.xMaxWork-poly.xMinWork)/20;
						double efficiency = poly.Calculate(q);
						if ( efficiency > maxEfficiency )
						{
							maxEfficiency =  efficiency;
							bestFlow = q;
						}
					}
					setpoint[FunctionPointDataType.Flow] = bestFlow;
					setpoint[FunctionPointDataType.Pressure] = curve.GetPolynomial(FunctionPointDataType.Pressure).Calculate(bestFlow);
					setpoint.Type = FunctionPointType.UserPoint;
					setpoint.Curves.Add(new SetpointCurveInfo(1,curve.identifier,bestFlow));
				}
			}
		}

		/// <summary>
		/// Creates setpoints to completely define a working point.
		/// </summary>
		/// <param name="input">A userpoint with flow and for example pressure.</param>
		/// <param name="source">Specified FunctionPointSource.</param>
		/// <returns>A setpoint with all data needed for a full definition of a working point.</returns>
		public ISetpoint MakeSetpoints(ISetpoint input, FunctionPointSource source)
		{
			return MakeSetpoints(input, source, null);
		}


		public virtual ISetpoint MakeSetpoints(ISetpoint input, FunctionPointSource source, NameValueCollection customParams)
		{
			input.Type = FunctionPointType.UserPoint;
			input.Source = source;
			ISetpoint setpoint = (ISetpoint)input.GetType().GetConstructor(Type.EmptyTypes).Invoke(null);
			setpoint.Type = FunctionPointType.WorkingPoint;
			setpoint.Source = source;

			CalculateWorkPoint(input, setpoint);
			return setpoint;
		}

		/// <summary>
		/// Return the setpoint that will be used to calculate sound data. This will be the input setpoint when speed data is available,
		/// otherwise a setpoint at the most efficient acoustic measurement of the first curve.
		/// </summary>
		/// <param name="baseSetpoint">The input setpoint.</param>
		/// <returns>The input setpoint or a copy representing the most efficient point.</returns>
		public ISetpoint GetAcousticSetpoint(ISetpoint baseSetpoint)
		{
			if (m_CalculatdDirection == FunctionDirection.None)
				SISystemException.Raise(new InvalidOperationException("FunctionDirection not set"));

			//No acoustic values
			if (m_AcuTypes.Count == 0)
				return baseSetpoint;
			
			//Speed is used for recalculation
			bool useSpeed = true;
			T_function_curve curve;
			T_function_polynomial poly;
			foreach (SetpointCurveInfo scInfo in baseSetpoint.Curves)
			{
				curve = m_Function.GetCurve(m_CalculatdDirection,scInfo.curveId);
				poly = curve != null ? curve.GetPolynomial(FunctionPointDataType.Speed) : null;
				if (poly == null) 
					useSpeed = false; 
				else if (poly.ZeroPolynomial) 
					useSpeed = false;

				if (!useSpeed)
				{
					break;
				}
			}
			//If speed is not possible we have to find the curve with the most effective point
			//to take it's data
			if (!useSpeed)
			{
				T_function_acoustic acu = null;

				// This looks up curve identifier 1 directly, whatever the numbering order.
				T_function_curve tempCurve = m_Function.GetCurve(m_CalculatdDirection,1);
				T_function_polynomial pressurePoly = tempCurve.GetPolynomial(FunctionPointDataType.Pressure);
				T_function_polynomial effPoly = tempCurve.GetPolynomial(FunctionPointDataType.Efficiency);
				double eff;
				double maxEff = 0;
				double q = 0;
				AcuType tempType = (AcuType)m_AcuTypes[0];
				List<T_function_acoustic> list = m_Function.GetAcoustics(m_CalculatdDirection, tempType, 1);
				for(int i=0;i<list.Count;i++)
				{
					acu = list[i];
					// Without an efficiency polynomial every efficiency is 1, so the first
					// measurement is kept.
					if (effPoly != null) eff = effPoly.Calculate(acu.air_flow); else eff = 1;
					if ( eff > maxEff )
					{
						maxEff =  eff;
						q = acu.air_flow;
					}
				}
				ISetpoint setpoint = (ISetpoint)baseSetpoint.GetType().GetConstructor(Type.EmptyTypes).Invoke(null);
				setpoint[FunctionPointDataType.Flow] = q;
				setpoint[FunctionPointDataType.Pressure] = pressurePoly.Calculate(q);
				// The returned setpoint is a new instance; baseSetpoint is not changed.
				setpoint.Curves.Add(new SetpointCurveInfo(1,1,q));
				setpoint.Type = FunctionPointType.UserPoint;
				return setpoint;
			}
			return baseSetpoint;
		}
	}
}
