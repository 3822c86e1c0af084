/*
 * Fan selection built on the base selection algorithm. PrepareCandidateList creates the function
 * provider and queries candidate fans that match the user's input. Calculate then loads
 * performance functions for all candidates and, for each one, computes the work point at the
 * requested airflow and pressure, the sound data and a match index. Candidates with no function or
 * no work point are dropped. PostProcessResults releases the provider, so Calculate depends on
 * PrepareCandidateList having run first.
 */
namespace madam.selection.fan {
	using System;
	using System.Collections.Generic;
	using madam.db.proc;
	using System.Data.SqlClient;
	using core.application;
	using db.table;
	using madam.db.proc.result;
	using madam.selection.common;

	public class SelectionAlgorithm : madam.selection.SelectionAlgorithm {
		/// <summary>
		/// Created in PrepareCandidateList, read in Calculate and set back to null in
		/// PostProcessResults.
		/// </summary>
		protected FunctionProvider m_FunctionProvider;

		public SelectionAlgorithm(SelectionSet selectionSet) : base(selectionSet) {
		}

		protected override void PostProcessResults(List<madam.selection.SelectionResult> resultList) {
			m_FunctionProvider = null;
		}

		protected override List<IPreSelectionData> PrepareCandidateList() {
			m_FunctionProvider = new FunctionProvider(m_SelectionSet.ApplicationContext);
			List<IPreSelectionData> list = new List<IPreSelectionData>();
			selection_find_fans finder = new selection_find_fans(m_SelectionSet.ApplicationContext);
			Input selectionInput = (Input)m_SelectionSet.Input;
			List<SelectionFindFans> result = finder.Execute(m_SelectionSet.ApplicationContext.LanguageId,
				m_SelectionSet.ApplicationContext.ProductRangeId,
				selectionInput.Airflow,
				selectionInput.AirPressure,
				selectionInput.Power,
				selectionInput.Voltage,
				selectionInput.Frequency,
				selectionInput.Weight,
				selectionInput.SoundLevel,
				selectionInput.EnclosureClass,
				selectionInput.InsulationClass,
				selectionInput.Types,
				selectionInput.Options
			);
			// The list is copied item by item because a List<SelectionFindFans> cannot be returned
			// as a List<IPreSelectionData>.
			foreach(SelectionFindFans data in result) {
				list.Add(data);
			}
			return list;
		}

		protected virtual CalculationMethod DefaultMethod { get { return CalculationMethod.SystemLine; } }

		protected override List<madam.selection.SelectionResult> Calculate(List<IPreSelectionData> candidateList) {
			
			ResultSet resultSet = new ResultSet(m_SelectionSet as SelectionSet);
			Input selectionInput = (Input)m_SelectionSet.Input;

			// Every item id is registered before the single LoadData call that follows.
			foreach(IPreSelectionData item in candidateList) {
				SelectionFindFans data = (SelectionFindFans)item;
				m_FunctionProvider.AddItem(data.item_id);
			}
			m_FunctionProvider.LoadData(false);

			double airflow;
			double pressure;

			airflow = selectionInput.Airflow;
			pressure = selectionInput.AirPressure;

			// One calculator is reused for all candidates; SetFunction swaps in each candidate's
			// function inside the loop.
			FunctionCalculator calculator = new FunctionCalculator(global::db.table.FunctionDirection.Fan, 10);
			calculator.AddType(FunctionPointDataType.Totalpressure);
			calculator.Method = CalculationMethod.SystemLine;
			
			foreach(IPreSelectionData item in candidateList) {
				SelectionFindFans data = (SelectionFindFans)item;
				T_function function = m_FunctionProvider[data.item_id, data.version_id];
				// Candidates with no function for their item and version are skipped.
				if(function == null) continue;
				SelectionResult result = MakeResult(data);
				// Seeds the result with the requested point; CalculateWorkPoint receives the same
				// object as both input and output.
				result.WorkAirFlow = airflow;
				result.WorkStaticPressure = pressure;
				calculator.SetFunction(function);
				try {
					calculator.CalculateWorkPoint(result, result);
					if(Double.IsNaN(result.WorkAirFlow)) {
						continue;
					}
					calculator.CalculateSound(result);
					CalculateMatch(result, airflow, pressure);					
					resultSet.Add(result);
				} catch(Exception e) {
					core.application.CurrentApplication.Instance.EventLog.Log(e, "selection");
					continue;
				}
			}			

			return resultSet;
		}

		/// <summary>
		/// The index combines the distance between the requested point (q, f) and the work point,
		/// relative to the work point's own magnitude, weighted 0.9, with efficiency weighted 0.1.
		/// A NaN efficiency counts as 0. A lower index means a better match. For example, an exact
		/// hit with 60% efficiency gives 1 − (0.9 + 0.06) = 0.04, while a work point of 900 for a
		/// request of 1000 at equal pressure 200 and efficiency 0 gives about 0.198.
		/// </summary>
		public void CalculateMatch(SelectionResult result, double q, double f) {
			double efficiency = 0;
			if(!Double.IsNaN(result.WorkEfficiency)) efficiency = result.WorkEfficiency/100.0;
			double pointMatch = 1.0 - Math.Sqrt(Math.Pow(q - result.WorkAirFlow, 2) + Math.Pow(f - result.WorkStaticPressure, 2)) / Math.Sqrt(Math.Pow(result.WorkAirFlow, 2) + Math.Pow(result.WorkStaticPressure, 2));
			result.match_index = 1 - (pointMatch*0.9 + efficiency*0.1);
		}

		/// <summary>
		/// Solves with the calculation method from the input and returns only the X coordinate.
		/// </summary>
		public double Solve(SelectionFindFans data, double x, double y) {
			return FunctionCalculator.Solve(((Input)m_SelectionSet.Input).Method, data, x, y, true).X;
		}

		protected SelectionResult MakeResult(SelectionFindFans data) {
			SelectionResult result = new SelectionResult();
			result.itemId = data.item_id;
			result.versionId = data.version_id;
			result.Name = data.name;
			result.Voltage = data.voltage;
			result.Weight = data.weight;
			result.Enclosure = data.enclosure;
			result.Insulation = data.insulation;
			result.Power = data.power;
			result.Current = data.current;
			result.Rpm = data.rpm;
			result.SoundPressureLevel = data.sound_pressure_level;
			result.MaxAirFlow = data.max_air_flow;
			// The candidate's supply_voltage becomes the result's WorkVoltage.
			result.WorkVoltage = data.supply_voltage;
			return result;
		}
	}
}
