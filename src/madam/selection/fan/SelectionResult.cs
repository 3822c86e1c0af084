/*
 * A fan selection row that also serves as an `ISetpoint`. Twenty-two fixed columns live in
 * `m_Data`, and each property reads or writes one of them by index. Two lazily built static maps
 * translate `FunctionPointDataType` and `AcuType` keys to column indexes, so a calculator writing
 * through the setpoint indexers fills the Work* and Sound* columns. `Type` and `Source` always
 * report a working point from selection and ignore sets.
 */
using System;
using System.Collections.Generic;
using db;
using db.table;
using madam.db;
using madam.db.table;

namespace madam.selection.fan {
	public class SelectionResult : madam.selection.SelectionResult, ISetpoint {

		/// <summary>
		/// Every index must stay below 22, the array size set in the constructor.
		/// </summary>
		protected class Columns {
			public const int Name					= 0;
			public const int Voltage				= 1;
			public const int Power					= 2;
			public const int Current				= 3;
			public const int Rpm					= 4;
			public const int MaxAirFlow				= 5;
			public const int SoundPressureLevel		= 6;
			public const int Insulation				= 7;
			public const int Enclosure				= 8;
			public const int Weight					= 9;
			public const int WorkAirFlow			= 10;
			public const int WorkStaticPressure		= 11;
			public const int WorkTotalPressure		= 12;
			public const int WorkPower				= 13;
			public const int WorkCurrent			= 14;
			public const int WorkRpm				= 15;
			public const int WorkEfficiency			= 16;
			public const int WorkVoltage			= 17;
			public const int WorkSFP				= 18;
			public const int SoundInlet				= 19;
			public const int SoundOutlet			= 20;
			public const int SoundSurrounding		= 21;
		}

		/// <summary>
		/// Static, so every instance shares the same two maps. Each is built on first access.
		/// </summary>
		protected static System.Collections.Hashtable m_SetpointMap;
		protected static System.Collections.Hashtable m_AcousticMap;

		public SelectionResult()
			: base() {
			// One slot per column, 0 to 21. Unset cells stay null and read back as NaN or "".
			m_Data = new object[22];
		}

		public string Name {
			get { return GetString(Columns.Name); }
			set { m_Data[Columns.Name] = value;  }
		}

		public double Voltage {
			get { return GetDouble(Columns.Voltage); }
			set { m_Data[Columns.Voltage] = value; }
		}

		public double Power {
			get { return GetDouble(Columns.Power); }
			set { m_Data[Columns.Power] = value; }
		}

		public double Current {
			get { return GetDouble(Columns.Current); }
			set { m_Data[Columns.Current] = value; }
		}

		public double Rpm {
			get { return GetDouble(Columns.Rpm); }
			set { m_Data[Columns.Rpm] = value; }
		}

		public double MaxAirFlow {
			get { return GetDouble(Columns.MaxAirFlow); }
			set { m_Data[Columns.MaxAirFlow] = value; }
		}

		public double SoundPressureLevel {
			get { return GetDouble(Columns.SoundPressureLevel); }
			set { m_Data[Columns.SoundPressureLevel] = value; }
		}

		public string Insulation {
			get { return GetString(Columns.Insulation); }
			set { m_Data[Columns.Insulation] = value; }
		}

		public string Enclosure {
			get { return GetString(Columns.Enclosure); }
			set { m_Data[Columns.Enclosure] = value; }
		}

		public double Weight {
			get { return GetDouble(Columns.Weight); }
			set { m_Data[Columns.Weight] = value; }
		}

		public double WorkAirFlow {
			get { return GetDouble(Columns.WorkAirFlow); }
			set { m_Data[Columns.WorkAirFlow] = value; }
		}

		public double WorkStaticPressure {
			get { return GetDouble(Columns.WorkStaticPressure); }
			set { m_Data[Columns.WorkStaticPressure] = value; }
		}

		public double WorkTotalPressure {
			get { return GetDouble(Columns.WorkTotalPressure); }
			set { m_Data[Columns.WorkTotalPressure] = value;}
		}

		public double WorkPower {
			get { return GetDouble(Columns.WorkPower); }
			set { m_Data[Columns.WorkPower] = value;  }
		}

		public double WorkCurrent {
			get { return GetDouble(Columns.WorkCurrent);}
			set { m_Data[Columns.WorkCurrent] = value; }
		}

		public double WorkRpm {
			get { return GetDouble(Columns.WorkRpm); }
			set { m_Data[Columns.WorkRpm] = value;}
		}

		public double WorkEfficiency {
			get { return GetDouble(Columns.WorkEfficiency);}
			set { m_Data[Columns.WorkEfficiency] = value; }
		}

		public double WorkVoltage {
			get { return GetDouble(Columns.WorkVoltage); }
			set { m_Data[Columns.WorkVoltage] = value;}
		}

		public double WorkSFP {
			get { return GetDouble(Columns.WorkSFP); }
			set { m_Data[Columns.WorkSFP] = value; }
		}

		public double SoundInlet {
			get { return GetDouble(Columns.SoundInlet); }
			set { m_Data[Columns.SoundInlet] = value; }
		}

		public double SoundOutlet {
			get { return GetDouble(Columns.SoundOutlet); }
			set { m_Data[Columns.SoundOutlet] = value; }
		}

		public double SoundSurrounding {
			get { return GetDouble(Columns.SoundSurrounding); }
		    set { m_Data[Columns.SoundSurrounding] = value; }
		}

		/// <summary>
		/// Write-only. The value is only stored.
		/// </summary>
		public int CurveIdentifier {
			set { m_CurveIdentifier = value; }
		}

		protected int m_CurveIdentifier;

		/// <summary>
		/// Only these nine point types have a column. Any other key is absent from the map.
		/// </summary>
		protected System.Collections.Hashtable SetpointMap {
			get {
				if(m_SetpointMap == null) {
					m_SetpointMap = new System.Collections.Hashtable();
					m_SetpointMap[FunctionPointDataType.Flow] = Columns.WorkAirFlow;
					m_SetpointMap[FunctionPointDataType.Pressure] = Columns.WorkStaticPressure;
					m_SetpointMap[FunctionPointDataType.Totalpressure] = Columns.WorkTotalPressure;
					m_SetpointMap[FunctionPointDataType.Power] = Columns.WorkPower;
					m_SetpointMap[FunctionPointDataType.Speed] = Columns.WorkRpm;
					m_SetpointMap[FunctionPointDataType.Sfp] = Columns.WorkSFP;
					m_SetpointMap[FunctionPointDataType.Current] = Columns.WorkCurrent;
					m_SetpointMap[FunctionPointDataType.Efficiency] = Columns.WorkEfficiency;
					m_SetpointMap[FunctionPointDataType.Voltage] = Columns.WorkVoltage;
				}
				return m_SetpointMap;
			}
		}

		protected System.Collections.Hashtable AcousticMap {
			get {
				if(m_AcousticMap == null) {
					m_AcousticMap = new System.Collections.Hashtable();
					m_AcousticMap[AcuType.Inlet] = Columns.SoundInlet;
					m_AcousticMap[AcuType.Outlet] = Columns.SoundOutlet;
					m_AcousticMap[AcuType.Surrounding] = Columns.SoundSurrounding;
				}
				return m_AcousticMap;
			}
		}

		protected ICollection<SetpointCurveInfo> m_Curves = new List<SetpointCurveInfo>();

		/// <summary>
		/// An unmapped type reads as 0.0, while a mapped but unset type reads as NaN. For example,
		/// unset Flow gives NaN, but an unmapped type gives 0.0. Sets for unmapped types are
		/// dropped.
		/// </summary>
		public double this[FunctionPointDataType type] {
			get {
				object column = SetpointMap[type];
				if(column != null) {
					return GetDouble((int)column);
				}
				return 0.0;
			}
			set {
				object column = SetpointMap[type];
				if(column != null) {
					m_Data[(int)column] = value;
				}
			}
		}

		/// <summary>
		/// Reading always returns null, so stored sound values are read with `GetAcu`. A set keeps
		/// only element 8 of the A-weighted octave band array.
		/// </summary>
		public T_function_acoustic this[AcuType type] {
			get {
				return null;
			}
			set {
				object column = AcousticMap[type];
				if(column != null) {
					var bandData = value.FrequencyBands(AcousticFilter.A, AcousticBands.Octave, true, true);
					m_Data[(int)column] = bandData[8];
				}
			}
		}

		/// <summary>
		/// True for every mapped type, even when its cell is still empty.
		/// </summary>
		public bool HasData(FunctionPointDataType type) {
			return SetpointMap.ContainsKey(type);
		}

		/// <summary>
		/// One list serves both directions. `AHUCalculator` clears and refills it.
		/// </summary>
		public ICollection<SetpointCurveInfo> Curves {
			get { return m_Curves; }
		}

		public FunctionPointType Type {
			get { return FunctionPointType.WorkingPoint; }
			set { }
		}

		public FunctionPointSource Source {
			get { return FunctionPointSource.Selection; }
			set { }
		}

		/// <summary>
		/// Unmapped acoustic types read as 0.0.
		/// </summary>
		public double GetAcu(AcuType type) {
			object column = AcousticMap[type];
			if(column != null) {
				return GetDouble((int)column);
			}
			return 0.0;
		}

		/// <summary>
		/// A fresh array on each read, in fixed order: flow, static pressure, power, rpm, current,
		/// inlet sound, surrounding sound. Total pressure and outlet sound are not included.
		/// </summary>
		public object[] WorkingPointData {
			get {
				object[] data = new object[7];
				data[0] = WorkAirFlow;
				data[1] = WorkStaticPressure;
				data[2] = WorkPower;
				data[3] = WorkRpm;
				data[4] = WorkCurrent;
				data[5] = SoundInlet;
				data[6] = SoundSurrounding;
				return data;
			}
		}

		/// <summary>
		/// This result carries no custom data, so `CustomData` and `CustomDataName` are both null.
		/// </summary>
		public ICollection<SetpointCustom> CustomData {
			get { return null; }
		}

		public core.res.IGUIText CustomDataName {
			get { return null; }
		}
	}
}
