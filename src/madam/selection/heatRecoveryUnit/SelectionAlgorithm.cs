/*
 * Selects heat recovery units for a requested supply and extract airflow and pressure.
 * PrepareCandidateList looks up products for the input's exchanger and mounting types, filters
 * them by heating type and creates the FunctionProvider that Calculate fills and reads;
 * PostProcessResults drops it, so the three must run in that order. For each candidate with a
 * function curve, Calculate finds the fan work point, rejects it when the supply flow leaves the
 * tolerance band, then adds filter, casing, exchanger and water coil or electric heater figures to
 * a SelectionResult and sums the fan total pressures. CalculateMatch scores each result by its
 * distance from the asked point and by its SFP.
 */
using System.Collections.Generic;
using System;
using madam.db.proc.result;
using db;
using madam.selection.component;
using madam.selection.component.filter;
using madam.selection.component.casing;
using madam.selection.component.heatExchanger;
using madam.selection.component.waterCoil;
using madam.selection.heatingCoil;
using madam.selection.common;
using madam.db.proc;
using madam.db.table;
using db.table;


namespace madam.selection.heatRecoveryUnit
{
	public class SelectionAlgorithm : madam.selection.SelectionAlgorithm, ICoilOutputProvider
	{
        /// <summary>
        /// Both tolerances are percentages around the requested supply flow; they are static, so a
        /// change reaches every instance.
        /// </summary>
        protected static int OverSizeTolerance = 15;
        protected static int UnderSizeTolerance = 0;
        /// <summary>
        /// Overwritten for each candidate that reaches the filter steps, so after Calculate it
        /// holds the supply SFP of the last such candidate.
        /// </summary>
        public double CleanSFP = 0;

		/// <summary>
		/// Lives from PrepareCandidateList to PostProcessResults; Calculate dereferences it, so
		/// Calculate must run between the two.
		/// </summary>
		protected FunctionProvider m_FunctionProvider;

		public SelectionAlgorithm
			(
				madam.selection.SelectionSet selectionSet
			)
			: base(selectionSet)
		{
		}

        protected override void PostProcessResults(List<madam.selection.SelectionResult> resultList)
        {
            m_FunctionProvider = null;
        }

		protected override List<IPreSelectionData> PrepareCandidateList()
		{
			m_FunctionProvider = new FunctionProvider(m_SelectionSet.ApplicationContext);

			List<IPreSelectionData> candidateList = new List<IPreSelectionData>();

			selection_find_heat_recovery_unit lookup = new selection_find_heat_recovery_unit(m_SelectionSet.ApplicationContext);
			// m_SelectionSet.Input must be this namespace's Input type, or the cast throws
			// InvalidCastException.
			Input input = (Input)m_SelectionSet.Input;

			List<SelectionFindHeatRecoveryUnit> prods = lookup.Execute(m_SelectionSet.ApplicationContext.LanguageId, m_SelectionSet.ApplicationContext.ProductRangeId
				, input.ExchangerType, input.MountingType);

			foreach (SelectionFindHeatRecoveryUnit p in prods)
			{
				// A HeatingType of zero or less accepts every candidate; a positive value keeps
				// only candidates with that same heating type.
				if (input.HeatingType > 0 && input.HeatingType != p.heatingType)
					continue;

				candidateList.Add(p);
			}

			return candidateList;
		}

		/// <summary>
		/// Virtual so a derived selection can use another calculation method; it is read once,
		/// before the candidate loop.
		/// </summary>
		protected virtual CalculationMethod DefaultMethod { get { return CalculationMethod.SystemLine; } }

		protected override List<madam.selection.SelectionResult> Calculate(List<IPreSelectionData> candidateList)
		{
			ResultSet resultList = new ResultSet(m_SelectionSet as SelectionSet);

			Input input = (Input)m_SelectionSet.Input;

            foreach (SelectionFindHeatRecoveryUnit p in candidateList)
			{
				// Every candidate item is registered first so LoadData can fetch all their
				// functions before any work point is calculated.
				m_FunctionProvider.AddItem(p.item_id);
			}

			m_FunctionProvider.LoadData(false);

			// One coil input is shared by all candidates; per-candidate fields are set again
			// before each coil run, and the outdoor run below puts the user's water settings back.
			madam.selection.heatingCoil.Input coilInput = new madam.selection.heatingCoil.Input(m_SelectionSet);
			coilInput.WaterTemperature = input.WaterTemperature;
			// A NaN supply temperature leaves the coil's outlet temperature at whatever Input gave
			// it.
			if (!double.IsNaN(input.AirTemperatureSupply))
				coilInput.AirTemperatureOut = input.AirTemperatureSupply;
			coilInput.CoilFluidType = input.CoilFluidType;
			coilInput.CoilMixtureRatio = input.CoilMixtureRatio;
			coilInput.ExternalPressure = input.ExternalPressure;

			coilInput.CoilFluidFlow = input.CoilFluidFlow;
			coilInput.WaterTempIn = input.WaterTempIn;
			coilInput.WaterTempOut = input.WaterTempOut;
			coilInput.CoilFluidFlow = input.CoilFluidFlow;

			// Modules are looked up by type name once; for each result the first module that
			// supports the item is used and the loop stops there.
			ICollection<ComponentModule> hrComponentList = ComponentModuleCollection.GetComponentsOfType("heat exchanger");
			ICollection<ComponentModule> waterCoilComponentList = ComponentModuleCollection.GetComponentsOfType("water coil");
			ICollection<ComponentModule> filterComponentList = ComponentModuleCollection.GetComponentsOfType("supply filter");
			ICollection<ComponentModule> extractFilterComponentList = ComponentModuleCollection.GetComponentsOfType("exhaust filter");
			ICollection<ComponentModule> casingComponentList = ComponentModuleCollection.GetComponentsOfType("casing");

			AHUSetpoint setpoint = new AHUSetpoint();
            AHUCalculator calc = new AHUCalculator();

			calc.Method = DefaultMethod;

			// The asked flows and pressures for both directions live in one setpoint that is
			// reused for every candidate.
			setpoint[global::db.table.FunctionDirection.AhuSupply, FunctionPointDataType.Flow] = input.AirFlowSupply;
			setpoint[global::db.table.FunctionDirection.AhuSupply, FunctionPointDataType.Pressure] = input.AirPressureSupply;

			setpoint[global::db.table.FunctionDirection.AhuExhaust, FunctionPointDataType.Flow] = input.AirFlowExtract;
			setpoint[global::db.table.FunctionDirection.AhuExhaust, FunctionPointDataType.Pressure] = input.AirPressureExtract;

			// Current and efficiency are dropped from the calculated types, so work points never
			// carry them.
			calc.CalculatedTypes.Remove(FunctionPointDataType.Current);
			calc.CalculatedTypes.Remove(FunctionPointDataType.Efficiency);

            // With the default tolerances, minFlowRatio is 1.00 and maxFlowRatio is 1.15.
            double minFlowRatio = (100 - UnderSizeTolerance) / 100d;
            double maxFlowRatio = (100d + OverSizeTolerance) / 100d;

			foreach (SelectionFindHeatRecoveryUnit p in candidateList)
			{
				// Candidates without a function for their item and version produce no result.
				T_function func = m_FunctionProvider[p.item_id, p.version_id];
				if (func == null)
					continue;

				calc.SetFunction(func);
                if (p.electronic)
                    calc.Mode = CalculationMode.Stepless;
                else
                    calc.Mode = CalculationMode.Step;
				AHUSetpoint workPoint = new AHUSetpoint();
				calc.CalculateWorkPoint(setpoint, workPoint);
                calc.CalculateSound(workPoint);

				double f1sup = workPoint[global::db.table.FunctionDirection.AhuSupply, FunctionPointDataType.Flow];
				double f2ext = workPoint[global::db.table.FunctionDirection.AhuExhaust, FunctionPointDataType.Flow];

				double p1sup = workPoint[global::db.table.FunctionDirection.AhuSupply, FunctionPointDataType.Pressure];
				double p2ext = workPoint[global::db.table.FunctionDirection.AhuExhaust, FunctionPointDataType.Pressure];

                // Worked example: with 1000 requested and 1100 achieved, flowRatio is 1.10 and
                // the unit is kept. At 980 it drops below 1.00 and is rejected.
                double flowRatio = f1sup / input.AirFlowSupply;

                // A NaN ratio compares false on both sides and passes here; a NaN flow is then
                // caught by the check below. If the asked flow is 0, a nonzero work flow gives an
                // infinite ratio and is rejected.
                if (flowRatio < minFlowRatio || flowRatio > maxFlowRatio)
				{
					continue;
				}

				// Only a work point with all four flow and pressure values becomes a result.
				if (!double.IsNaN(f1sup) && !double.IsNaN(f2ext) && !double.IsNaN(p1sup) && !double.IsNaN(p2ext))
				{
					SelectionResult result = MakeResult(p);

					workPoint.CopyDataTo(result);
					resultList.Add(result);

				    // The score uses this first work point, before any rerun with filter margins
				    // below.
				    CalculateMatch(result, input.AirFlowSupply, input.AirPressureSupply);

					// Starts as unsupported and becomes Ok when either the supply or the extract
					// filter module supports the item, so one supported side is enough for Ok.
					result.FilterErrorCode = ComponentErrorCode.ProductUnsupported;

					foreach (ComponentModule m in filterComponentList)
					{
						if (m.IsItemSupported(result.itemId))
						{
							((IFilter)m).Calculate(result.itemId, result.WorkSupplyAirFlow, out FilterOutput fo);
							result.FilterDimensioningPressureDropSupply = fo.AirPressureDropDesign;
							result.FilterTerminalPressureDropSupply = fo.AirPressureDropTerminal;
							result.FilterInitialPressureDropSupply = fo.AirPressureDropStarting;
							// The size text is the width, an x, then the height.
							result.FilterSizeSupply = fo.Width.ToString() + "x" + fo.Height.ToString();
							result.FilterLengthSupply = fo.Depth;
							result.FaceVelocitySupply = fo.AirVelocity;
							result.FilterErrorCode = ComponentErrorCode.Ok;
							break;
						}
					}

					foreach (ComponentModule m in extractFilterComponentList)
					{
						if (m.IsItemSupported(result.itemId))
						{
							((IFilter)m).Calculate(result.itemId, result.WorkExtractAirFlow, out FilterOutput fo);
							result.FilterDimensioningPressureDropExtract = fo.AirPressureDropDesign;
							result.FilterTerminalPressureDropExtract = fo.AirPressureDropTerminal;
							result.FilterInitialPressureDropExtract = fo.AirPressureDropStarting;
							result.FilterSizeExtract = fo.Width + "x" + fo.Height;
							result.FilterLengthExtract = fo.Depth;
							result.FaceVelocityExhaust = fo.AirVelocity;
							result.FilterErrorCode = ComponentErrorCode.Ok;
							break;
						}
					}

                    //Here we take the SFP
                    CleanSFP = workPoint[global::db.table.FunctionDirection.AhuSupply, FunctionPointDataType.Sfp];

					// calculate new supply and extract pressure if user 
					// have selected higher pressure drop than calculated here 
					// due to chosen components

					double unitSupplyPd = -result.FilterInitialPressureDropSupply + result.FilterDimensioningPressureDropSupply;
					double unitExtractPd = -result.FilterInitialPressureDropExtract + result.FilterDimensioningPressureDropExtract;
					// The rerun happens only when both sides have a positive margin. It rewrites
					// the shared setpoint with the raised pressures for this run only, so the
					// next candidate starts from the asked pressures again.
					if (unitSupplyPd > 0 && unitExtractPd > 0)
					{
						setpoint[global::db.table.FunctionDirection.AhuSupply, FunctionPointDataType.Pressure] = input.AirPressureSupply + unitSupplyPd;
						setpoint[global::db.table.FunctionDirection.AhuExhaust, FunctionPointDataType.Pressure] = input.AirPressureExtract + unitExtractPd;
						workPoint = new AHUSetpoint();
						calc.CalculateWorkPoint(setpoint, workPoint);
						setpoint[global::db.table.FunctionDirection.AhuSupply, FunctionPointDataType.Pressure] = input.AirPressureSupply;
						setpoint[global::db.table.FunctionDirection.AhuExhaust, FunctionPointDataType.Pressure] = input.AirPressureExtract;
						calc.CalculateSound(workPoint);
						p1sup = workPoint[global::db.table.FunctionDirection.AhuSupply, FunctionPointDataType.Pressure];
						p2ext = workPoint[global::db.table.FunctionDirection.AhuExhaust, FunctionPointDataType.Pressure];

						// if work point is changed significally or can not be calculated, remove result
						if (double.IsNaN(p1sup) || double.IsNaN(p2ext) || p1sup - unitSupplyPd < 0 || p2ext - unitExtractPd < 0)
						{
							// The result was added to resultList at the first work point, so it
							// has to be removed before skipping. A pressure that no longer covers
							// the margin also counts as a failed rerun.
							resultList.Remove(result);
							continue;
						}

						// From here the work pressures include the filter margin, and the fan
						// total pressures below add the initial filter drop on top.
						workPoint.CopyDataTo(result);
					}

					// The drops stay 0 when no casing module supports the item; only the supply
					// drop is stored on the result, while the exhaust drop enters the exhaust fan
					// total.
					double casingPdSupply = 0;
					double casingPdExhaust = 0;
					foreach (ComponentModule m in casingComponentList)
					{
						if (m.IsItemSupported(result.itemId))
						{
							((ICasing)m).Calculate(result.itemId, result.WorkSupplyAirFlow, out casingPdSupply);
							((ICasing)m).Calculate(result.itemId, result.WorkExtractAirFlow, out casingPdExhaust);
							break;
						}
					}

					result.CasingPressureDrop = casingPdSupply;

					// Marks whether the coil ran with the user's conditions; if not, water-coil
					// units get the outdoor run further down.
					bool waterCoilCalculated = false;

					// Exchanger, heater and coil are calculated only when both fresh and extract
					// temperatures are given.
					if (!double.IsNaN(input.AirTemperatureFresh) && !double.IsNaN(input.AirTemperatureExtract))
					{
						ComponentCalculationResult calcResult = ComponentCalculationResult.ItemNotSupported;
						foreach (ComponentModule m in hrComponentList)
						{
							if (m.IsItemSupported(result.itemId))
							{
								// The result is passed both as input and as output, so the
								// exchanger reads the work flows and writes its temperatures into
								// the same object.
								calcResult = ((IExchangerCalculator)m).Calculate(result.itemId, result, result);
								break;
							}
						}

						if (calcResult == ComponentCalculationResult.ItemNotSupported)
							result.ExchangerErrorCode = ComponentErrorCode.ProductUnsupported;
						else
							result.ExchangerErrorCode = ProcessComponentResult(result, calcResult, "Heat exchanger");

						// A non-Ok exchanger code keeps the result in the list but skips the
						// heater, coil, fan total pressure and SFP steps below.
						if (result.ExchangerErrorCode != ComponentErrorCode.Ok)
							continue;

						// A NaN exchanger outlet temperature falls back to the fresh air
						// temperature and the supply humidity, with zero efficiency.
						if (calcResult == ComponentCalculationStatus.ItemNotSupported || double.IsNaN(result.ExchangerTempSupply))
						{
							result.ExchangeEfficiencySupply = 0;
							result.ExchangerTempSupply = input.AirTemperatureFresh;
							result.AirRelativeHumiditySupply = input.AirHumiditySupply;
						}
						else
						{
                            // add 15% to the pressure drops of the listed items
                            if (RaisedPressureDropItemList.ItemNumbers.Contains(p.item_number))
                            {
                                result.AirPressureDropSupply *= 1.15;
                                result.AirPressureDropExhaust *= 1.15;
                            }
                        }

						// Heating is calculated only when the fresh air is colder than the extract
						// air.
						if (input.AirTemperatureFresh < input.AirTemperatureExtract)
						{
							if (p.heatingType == T_itemgroup.ConstantId.HeatRecoveryUnitHeatingTypeWaterCoil)
							{
								calcResult = ComponentCalculationResult.ItemNotSupported;

								// The coil inlet is the exchanger outlet temperature unless the
								// user gave a coil inlet temperature.
								coilInput.AirTemperatureIn = result.ExchangerTempSupply;

								if (!double.IsNaN(input.CoilAirTemperatureIn))
									coilInput.AirTemperatureIn = input.CoilAirTemperatureIn;

								// Example: with no coil inlet temperature, a wanted outlet of 18
								// and an exchanger outlet of 17.5, 17.5 is at least 17, so the
								// coil run is skipped.
								bool runWaterCoil = true;

								// if no temperature defined and exchanger temperature is sufficient skip calculation
								if (double.IsNaN(input.CoilAirTemperatureIn) && !double.IsNaN(input.CoilAirTemperatureOut) &&
									result.ExchangerTempSupply >= input.CoilAirTemperatureOut - 1)
									runWaterCoil = false;

								if (runWaterCoil)
								{
									coilInput.AirFlow = result.WorkSupplyAirFlow;
									coilInput.AirHumidity = result.AirRelativeHumiditySupply;
									coilInput.AirTemperatureOut = input.CoilAirTemperatureOut;
									coilInput.CoilPowerOutput = input.CoilPowerOutput;

									foreach (ComponentModule m in waterCoilComponentList)
									{
										if (m.IsItemSupported(result.itemId))
										{
											calcResult = ((IWaterCoilCalculator)m).Calculate(result.itemId, result.versionId, coilInput, result);
											// The water pressure drop from the module is raised by
											// 10%, for example 20 becomes 22, before the
											// maximum-drop check below.
											result.WaterPressureDrop *= 1.1;
											waterCoilCalculated = true;
											break;
										}
									}

									if (calcResult == ComponentCalculationResult.ItemNotSupported)
										result.CoilErrorCode = ComponentErrorCode.ProductUnsupported;
									else
										result.CoilErrorCode = ProcessComponentResult(result, calcResult, "Water coil");

									// Water-coil units mark the electric heater as unsupported.
									result.ElectricHeaterErrorCode = ComponentErrorCode.ProductUnsupported;

									// fluid pressure drop above the allowed maximum
									if (input.CoilMaximumFluidPressureDrop > 0 && input.CoilMaximumFluidPressureDrop < result.WaterPressureDrop)
									{
										// The combined code is whichever of the two
										// GetMostImportant ranks higher, so an earlier, more
										// important coil error is kept.
										result.CoilErrorCode = ComponentErrorCodeImportance.GetMostImportant(
											new ComponentErrorCode[] { result.CoilErrorCode, ComponentErrorCode.FluidPressureDropTooHigh });
									}
								}
							}
							else if (p.heatingType == T_itemgroup.ConstantId.HeatRecoveryUnitHeatingTypeElectric)
							{
								// The heater inlet is the exchanger outlet temperature unless the
								// user gave a heater inlet temperature.
								double calcAirTemp = result.ExchangerTempSupply;
								
								if (!double.IsNaN(input.ElectricHeaterAirTemperatureIn))
									calcAirTemp = input.ElectricHeaterAirTemperatureIn;

								// The air mass flow in kg/s: the airflow divided by 1000 times the
								// density. For 1000 l/s at 1.2 kg/m3 it gives 1.2 kg/s. The density
								// takes the humidity as a fraction.
								double airMassFlow =
									result.WorkSupplyAirFlow / 1000 *
									Thermodynamics.MoistAirDensity(calcAirTemp, input.ExternalPressure, result.AirRelativeHumiditySupply / 100.0);

								// Example: power 6000 with a mass flow of 1.2 gives 6000 / (1.2 ×
								// 1005) ≈ 4.98 of temperature rise.
								double tempRise =
									p.electric_heating_power / (airMassFlow * 1005);

								// With no asked supply temperature the full rise is wanted;
								// otherwise the gap to the asked temperature, never below zero.
								double tempWanted =
									double.IsNaN(input.AirTemperatureSupply) ?
									tempRise :
									Math.Max(0, input.AirTemperatureSupply - calcAirTemp);

								// Example: inlet 15, asked 18 and rise 4.98 give tempWanted 3, so
								// the supply reaches 18, the scale is 3 / 4.98 ≈ 0.60 and the
								// power output is about 3600 of 6000.
								result.SupplyAirTemp =
									calcAirTemp + ( (tempRise > tempWanted) ? tempWanted : tempRise );

								double tempScale = Math.Min(1, tempWanted / tempRise);
								// With zero heating power and nothing wanted, 0 / 0 gives NaN,
								// which becomes 0; a positive want over a zero rise gives
								// infinity, capped at 1.
								tempScale = double.IsNaN(tempScale) ? 0 : tempScale;
								result.PowerOutput = p.electric_heating_power * tempScale;

								if (p.electric_heating_power == 0)
									result.ElectricHeaterErrorCode = ComponentErrorCode.ProductUnsupported;

								result.CoilErrorCode = ComponentErrorCode.ProductUnsupported;

								// A numeric phase text is used as it stands; a non-numeric text
								// containing 3 counts as three-phase; anything else, or null,
								// stays 0.
								int calcPhase = 0;
								if (p.phase != null)
								{
									if (!int.TryParse(p.phase, out calcPhase))
									{
										if (p.phase.Contains("3"))
										{
											calcPhase = 3;
										}
									}
								}

								// The phase is raised to at least 1 under the root; for example
								// 6000 at 400 three-phase gives 6000 / (400 × 1.732) ≈ 8.66. Zero
								// voltage gives 0.
								result.ElectricHeaterCurrent = p.voltage > 0 ? 
									p.electric_heating_power / (p.voltage * Math.Sqrt(Math.Max(1, calcPhase))) :
									0;

								// too weak electric heater, temperature not reached
								if (!double.IsNaN(input.AirTemperatureSupply) && input.AirTemperatureSupply > result.SupplyAirTemp)
								{
									result.ElectricHeaterErrorCode = ComponentErrorCode.ElectricHeaterPowerTooLow;
								}
							}
						}

						if (!double.IsNaN(input.AirTemperatureSupply) && !double.IsNaN(result.SupplyAirTemp))
						{
							// Example: a flow of 1000 short by 2 degrees gives 1 × 1200 × 2 =
							// 2400.
							if (input.AirTemperatureSupply > result.SupplyAirTemp)
								result.MissingHeatingPower = (result.WorkSupplyAirFlow / 1000) * 1200 * (input.AirTemperatureSupply - result.SupplyAirTemp);
						}
					}

					// make calculation with outdoors conditions
					if (!waterCoilCalculated && p.heatingType == T_itemgroup.ConstantId.HeatRecoveryUnitHeatingTypeWaterCoil)
					{
						// Fixed outdoor conditions replace the user's; NaN outlet temperature and
						// power leave both for the coil module to work out.
						coilInput.AirTemperatureIn = -5;
						coilInput.WaterTempIn = 60;
						coilInput.WaterTempOut = 40;
						coilInput.CoilFluidType = 1;
						coilInput.CoilFluidFlow = 0;
						coilInput.AirFlow = result.WorkSupplyAirFlow;
						coilInput.AirHumidity = 50;
						coilInput.AirTemperatureOut = double.NaN;
						coilInput.CoilPowerOutput = double.NaN;

						foreach (ComponentModule m in waterCoilComponentList)
						{
							if (m.IsItemSupported(result.itemId))
							{
								((IWaterCoilCalculator)m).Calculate(result.itemId, result.versionId, coilInput, result);
								break;
							}
						}

						// The next candidate's coil takes the user's water conditions again.
						coilInput.WaterTempIn = input.WaterTempIn;
						coilInput.WaterTempOut = input.WaterTempOut;
						coilInput.CoilFluidType = input.CoilFluidType;
						coilInput.CoilFluidFlow = input.CoilFluidFlow;

						result.WaterFlow = 0;
						result.WaterPressureDrop = 0;
						result.WaterTemepratureIn = 0;
						result.WaterTemepratureOut = 0;
						result.WaterVelocity = 0;
						result.PowerOutput = 0;
						result.AirTemperature = result.ExchangerTempSupply;
						result.MassFlow = 0;
						result.AirHumidity = result.AirRelativeHumiditySupply;
					}

					// The supply fan total adds the work pressure, casing, initial filter, coil
					// air and exchanger drops; the exhaust side has no coil term.
					result.FanTotalPressureSupply = 
						result.WorkSupplyPressure +
						casingPdSupply +
						result.FilterInitialPressureDropSupply +
						result.CoilAirPressureDrop +
						result.AirPressureDropSupply;

					result.FanTotalPressureExhaust =
						result.WorkExtractPressure +
						casingPdExhaust +
						result.FilterInitialPressureDropExtract +
						result.AirPressureDropExhaust;

                    // product does not have sfp value
                    if (p.item_number != null && SelectionConfig.HRUExcludedSFPItems.Contains(p.item_number))
                        result.WorkSFP = double.NaN;
                }

			}



			return resultList;
		}

        /// <summary>
        /// Maps a component status to the error code stored on the result; an Error status also
        /// appends its message to result.Errors.
        /// </summary>
        protected ComponentErrorCode ProcessComponentResult(SelectionResult result, ComponentCalculationResult componentResult, string componentType)
        {
            if (componentResult == ComponentCalculationStatus.Error)
                result.Errors.Append(componentResult.Message);

            if (componentResult == ComponentCalculationStatus.InputError)
            {
                return ComponentErrorCode.InvalidInput;
            }
            else if (componentResult == ComponentCalculationStatus.Warning || componentResult == ComponentCalculationStatus.Error)
            {
                // A warning code is returned only if it matches a defined ComponentErrorCode. An
                // unknown code yields InternalError for errors and Ok for warnings.
                Array values = Enum.GetValues(typeof(ComponentErrorCode));
                foreach (Object value in values)
                    if ((int)value == componentResult.WarningCode)
                        return (ComponentErrorCode)componentResult.WarningCode;

                return (componentResult == ComponentCalculationStatus.Error ? ComponentErrorCode.InternalError : ComponentErrorCode.Ok);
            }
            // Any other status, such as success, counts as Ok.
            return ComponentErrorCode.Ok;
        }

	    /// <summary>
	    /// index is 1 minus the distance from the asked point (q, f) to the work point, divided by
	    /// the work point's length; match_index = 1 - (0.9 × index + 0.1 × e^-SFP), so closer
	    /// points and lower SFP score lower. Example: asked 1000/200, work 1100/200, SFP 1.5: index
	    /// ≈ 1 - 100/1118 ≈ 0.911, giving about 1 - (0.820 + 0.022) ≈ 0.158.
	    /// </summary>
	    public void CalculateMatch(SelectionResult result, double q, double f)
	    {
	        double sfpIndex = Math.Exp(-result.WorkSFP);
	        double index = 1 - (Math.Sqrt(Math.Pow(q - result.WorkSupplyAirFlow, 2) + Math.Pow(f - result.WorkSupplyPressure, 2)) / Math.Sqrt(Math.Pow(result.WorkSupplyAirFlow, 2) + Math.Pow(result.WorkSupplyPressure, 2)));
	        result.match_index = 1 - (index * 0.9 + sfpIndex * 0.1);
	    }

		/// <summary>
		/// Copies only catalogue fields; the work values come later from CopyDataTo.
		/// </summary>
		protected SelectionResult MakeResult(SelectionFindHeatRecoveryUnit data)
		{
			SelectionResult result = new SelectionResult();
			result.itemId = data.item_id;
			result.versionId = data.version_id;
			result.Name = data.name;
			result.Voltage = data.voltageText;
			result.Weight = data.weight;
			result.FanPower = data.fan_motor_power;
			result.HeatingPower = data.electric_heating_power;
			result.Fuse = data.fuse;
			result.HeatingType = data.heatingName;
			return result;
		}

		#region ICoilOutputProvider Members

		/// <summary>
		/// Each call returns a new, empty SelectionResult.
		/// </summary>
		public ICoilOutput GetNextCoilOutput()
		{
			return new SelectionResult();
		}

		#endregion


	}
}
