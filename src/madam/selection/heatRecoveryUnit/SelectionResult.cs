/*
 * Holds one row of a heat recovery unit selection result and serves it to the heat exchanger, coil
 * and setpoint calculations through several interfaces. Report values live in the inherited m_Data
 * array at the slots named in Columns, while most exchanger, filter and coil figures are plain
 * auto-properties outside that array. Setpoint values go to a report column when the result
 * descriptor has a matching one, and otherwise to a per-direction hashtree. The single-key
 * setpoint and acoustic accessors and Curves act on m_Direction, so callers set
 * CalculatedDirection before using them.
 */
using System;
using System.Collections.Generic;
using core.res;
using core.util;
using db.table;
using madam.db.table;
using madam.item;
using madam.selection.component.heatExchanger;
using madam.selection.component.waterCoil;

namespace madam.selection.heatRecoveryUnit {
    public class SelectionResult : selection.SelectionResult, ICoilOutput, IAHUSetpoint, ISetpoint, IExchangerInput, IExchangerOutput {
        /// <summary>
        /// Slot indices into m_Data, running from 0 to 24, which is why the constructor allocates
        /// 25 entries. Adding a column means adding a constant here and enlarging that array.
        /// </summary>
        protected class Columns {
            public const int Name = 0;
            public const int Voltage = 1;
            public const int HeatingType = 2;
            public const int HeatingPower = 3;
            public const int FanPower = 4;
            public const int Fuse = 5;
            public const int Weight = 6;
            public const int WorkSupplyAirFlow = 7;
            public const int WorkExtractAirFlow = 8;
            public const int WorkSupplyPressure = 9;
            public const int WorkExtractPressure = 10;
            public const int WorkSupplyPower = 11;
            public const int WorkExtractPower = 12;
            public const int WorkSFP = 13;
            public const int SoundSupply = 14;
            public const int SoundExtract = 15;
            public const int SoundSurrounding = 16;
            public const int RecoveryEfficiency = 17;
            public const int RecoveryAirTemp = 18;
            public const int SupplyAirTemp = 19;
            public const int MissingHeatingPower = 20;
            public const int WaterTemperature = 21;
            public const int WaterFlow = 22;
            public const int WaterVelocity = 23;
            public const int WaterPressureDrop = 24;
        }
		
		/// <summary>
		/// Backs Errors. The constructor starts it with a CRLF separator, so each appended message
		/// lands on its own line.
		/// </summary>
		protected SeparatedStringBuilder m_Errors;

        public SelectionResult() {
            m_Data = new object[25];
            Errors = new SeparatedStringBuilder("\r\n");
        }

        #region Result columns
        public string Name { get { return GetString(Columns.Name); } set { m_Data[Columns.Name] = value; } }
        public string Voltage { get { return GetString(Columns.Voltage); } set { m_Data[Columns.Voltage] = value; } }
        public string HeatingType { get { return GetString(Columns.HeatingType); } set { m_Data[Columns.HeatingType] = value; } }
        public double HeatingPower { get { return GetDouble(Columns.HeatingPower); } set { m_Data[Columns.HeatingPower] = value; } }
        public string FanPower { get { return GetString(Columns.FanPower); } set { m_Data[Columns.FanPower] = value; } }
        public string Fuse { get { return GetString(Columns.Fuse); } set { m_Data[Columns.Fuse] = value; } }
        public double Weight { get { return GetDouble(Columns.Weight); } set { m_Data[Columns.Weight] = value; } }
        public double WorkSupplyAirFlow { get { return GetDouble(Columns.WorkSupplyAirFlow); } set { m_Data[Columns.WorkSupplyAirFlow] = value; } }
        public double WorkExtractAirFlow { get { return GetDouble(Columns.WorkExtractAirFlow); } set { m_Data[Columns.WorkExtractAirFlow] = value; } }
        public double WorkSupplyPressure { get { return GetDouble(Columns.WorkSupplyPressure); } set { m_Data[Columns.WorkSupplyPressure] = value; } }
        public double WorkExtractPressure { get { return GetDouble(Columns.WorkExtractPressure); } set { m_Data[Columns.WorkExtractPressure] = value; } }
        public double WorkSupplyPower { get { return GetDouble(Columns.WorkSupplyPower); } set { m_Data[Columns.WorkSupplyPower] = value; } }
        public double WorkExtractPower { get { return GetDouble(Columns.WorkExtractPower); } set { m_Data[Columns.WorkExtractPower] = value; } }
        public double WorkSFP { get { return GetDouble(Columns.WorkSFP); } set { m_Data[Columns.WorkSFP] = value; } }
        public double MissingHeatingPower { get { return GetDouble(Columns.MissingHeatingPower); } set { m_Data[Columns.MissingHeatingPower] = value; } }
        public string WaterTemperature { get { return GetString(Columns.WaterTemperature); } set { m_Data[Columns.WaterTemperature] = value; } }
        public double WaterFlow { get { return GetDouble(Columns.WaterFlow); } set { m_Data[Columns.WaterFlow] = value; } }
        public double WaterVelocity { get { return GetDouble(Columns.WaterVelocity); } set { m_Data[Columns.WaterVelocity] = value; } }
        public double WaterPressureDrop { get { return GetDouble(Columns.WaterPressureDrop); } set { m_Data[Columns.WaterPressureDrop] = value; } }
        #endregion

        #region ICoilOutput
        /// <summary>
        /// Reads from the owning set's input cast with as. If m_Set.Owner.Input is not this
        /// namespace's Input, the cast gives null and the member access throws.
        /// </summary>
        public double ExternalPressure { get { return (m_Set.Owner.Input as Input).ExternalPressure; } }

        /// <summary>
        /// Lazily computed and cached. Once the slot holds a value, later changes to m_AcuData are
        /// not picked up, and that includes a NaN stored when no data was present.
        /// </summary>
        public double SoundSupply {
            get { if (m_Data[Columns.SoundSupply] == null) m_Data[Columns.SoundSupply] =  GetSoundTotal(global::db.table.FunctionDirection.AhuSupply, AcuType.Outlet); return GetDouble(Columns.SoundSupply); }
        }
        public double SoundExtract {
            get { if (m_Data[Columns.SoundExtract] == null) m_Data[Columns.SoundExtract] = GetSoundTotal(global::db.table.FunctionDirection.AhuExhaust, AcuType.Inlet); return GetDouble(Columns.SoundExtract); }
        }
        public double SoundSurrounding {
            get { if (m_Data[Columns.SoundSurrounding] == null) m_Data[Columns.SoundSurrounding] = GetSoundTotal(global::db.table.FunctionDirection.AhuSupply, AcuType.Surrounding); return GetDouble(Columns.SoundSurrounding); }
        }

        /// <summary>
        /// Returns NaN when no acoustic record exists for the direction and type. Otherwise it
        /// returns the value at index 8 of the A-filtered octave band array, with both trailing
        /// flags passed as true.
        /// </summary>
        protected double GetSoundTotal(global::db.table.FunctionDirection dir, AcuType type) {
            double sumTotal = double.NaN;
            var data = m_AcuData[dir, type];
            if (data != null) {
                sumTotal = data.FrequencyBands(madam.db.table.AcousticFilter.A, AcousticBands.Octave, true, true)[8];
            }
            return sumTotal;
        }

        /// <summary>
        /// Coil output temperature is recorded as the supply air temperature, which is column 19.
        /// </summary>
        public double AirTemperature { set { SupplyAirTemp = value; }}
        
        /// <summary>
        /// Velocity and humidity from the coil are accepted and discarded, since this result has no
        /// column or field for them.
        /// </summary>
        public double AirVelocity { set { } }
        public double AirHumidity { set { } }

        #region AHU Setpoint data

        /// <summary>
        /// Default direction used by the single-key indexers and Curves until CalculatedDirection
        /// is changed.
        /// </summary>
        protected global::db.table.FunctionDirection m_Direction = global::db.table.FunctionDirection.AhuSupply;

		/// <summary>
		/// Fallback store for setpoint values that have no matching report column, keyed by
		/// direction and data type.
		/// </summary>
		protected Hashtree<global::db.table.FunctionDirection, FunctionPointDataType, double> m_SetpointData = new Hashtree<global::db.table.FunctionDirection, FunctionPointDataType, double>();
		/// <summary>
		/// Acoustic records keyed by direction and acoustic type. They are written only through the
		/// single-key indexer below, so they always land under the current m_Direction.
		/// </summary>
		protected Hashtree<global::db.table.FunctionDirection, AcuType, madam.db.table.T_function_acoustic> m_AcuData = new Hashtree<global::db.table.FunctionDirection, AcuType, madam.db.table.T_function_acoustic>();

        public global::db.table.FunctionDirection CalculatedDirection { get { return m_Direction; } set { m_Direction = value; } }

        /// <summary>
        /// Builds a new two-element array of supply then exhaust on every read.
        /// </summary>
        public System.Collections.Generic.ICollection<global::db.table.FunctionDirection> Directions { get { return new global::db.table.FunctionDirection[] { global::db.table.FunctionDirection.AhuSupply, global::db.table.FunctionDirection.AhuExhaust }; } }

        public T_function_acoustic this[global::db.table.FunctionDirection dir, AcuType type] { get { return m_AcuData[dir, type]; } }
		protected int GetSetpointColumn(FunctionPointDataType type) {
			return GetSetpointColumn(m_Direction, type);
		}

		/// <summary>
		/// Walks the descriptor's columns in order and returns the index of the first one whose
		/// ColumnSetpointData compares equal, via its == operator, to both the type and the
		/// direction. It returns -1 when none matches, and callers use that to fall back to
		/// m_SetpointData.
		/// </summary>
		protected int GetSetpointColumn(global::db.table.FunctionDirection dir, FunctionPointDataType type) {
			for (int i = 0; i < ResultDescriptor.Descriptor.Columns.Count; ++i) {
				ReportColumn column = ResultDescriptor.Descriptor.Columns[i];
				if (column.Data != null && column.Data is ColumnSetpointData) {
					ColumnSetpointData data = (ColumnSetpointData)column.Data;
					if (data == type && data == dir) return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Read-only lookup for any direction. The report column wins when it exists, otherwise the
		/// hashtree value for that direction and type is returned.
		/// </summary>
		public double this[global::db.table.FunctionDirection dir, FunctionPointDataType type] {
			get {
				int col = GetSetpointColumn(dir, type);
				return col >= 0 ? GetDouble(col) : m_SetpointData[dir, type];
			}
		}
				
		/// <summary>
		/// Same lookup pinned to m_Direction. For example, with m_Direction set to AhuExhaust and
		/// no matching column, reading a type returns m_SetpointData[AhuExhaust, type].
		/// </summary>
		public double this[FunctionPointDataType type] {
			get {
				int col = GetSetpointColumn(type);
				return col >= 0 ? GetDouble(col) : m_SetpointData[m_Direction, type];
			}
			set {
				int col = GetSetpointColumn(type);
				// The value goes into m_Data only when the column index is positive, and otherwise
				// into the hashtree under m_Direction.
				if (col > 0) m_Data[col] = value;
				else m_SetpointData[m_Direction, type] = value;
			}
		}

        /// <summary>
        /// Reads and writes acoustic data for the current direction only. The two-key indexer above
        /// is the read path for other directions.
        /// </summary>
        public T_function_acoustic this[AcuType type] {
			get { return m_AcuData[m_Direction, type]; }
			set { m_AcuData[m_Direction, type] = value; }
		}

        /// <summary>
        /// True only when the descriptor has a report column for the type in the current direction.
        /// Values held only in m_SetpointData do not count.
        /// </summary>
        public bool HasData(FunctionPointDataType type) {
			return GetSetpointColumn(type) >= 0;
		}
		

		/// <summary>
		/// One curve list per direction, created on first access.
		/// </summary>
		protected Dictionary<global::db.table.FunctionDirection, List<SetpointCurveInfo>> m_Curves = new Dictionary<global::db.table.FunctionDirection, List<SetpointCurveInfo>>();
		public System.Collections.Generic.ICollection<SetpointCurveInfo> Curves {
			get {
				List<SetpointCurveInfo> data = null;
				// Creates and stores an empty list the first time a direction is asked for. Later
				// calls return that same list, so items callers add to it persist.
				if (!m_Curves.TryGetValue(m_Direction, out data)) m_Curves[m_Direction] = data = new List<SetpointCurveInfo>();
				return data;
			}
		}
		/// <summary>
		/// Always a working point from a selection. The setters ignore assigned values.
		/// </summary>
		public FunctionPointType Type { get { return FunctionPointType.WorkingPoint; } set { } }
		public FunctionPointSource Source { get { return FunctionPointSource.Selection; } set { } }

		/// <summary>
		/// No custom setpoint data is provided, and callers receive null.
		/// </summary>
		public System.Collections.Generic.ICollection<SetpointCustom> CustomData { get { return null; } }
		public IGUIText CustomDataName { get { return new GUIResourceString("selection.tab.heating"); } }
		#endregion
		#endregion

		#region Warning
		public override ICollection<int> GetWarningColumns() {
			// When the water velocity is below 0.2, only the WaterVelocity column is flagged and
			// the base class warnings are not returned.
			if (WaterVelocity < 0.2)
				return new int[] { Columns.WaterVelocity };
			else
				return base.GetWarningColumns();
		}
		public override IGUIText GetWarning(int columnIndex) {
			// Supplies the coil water flow message for the column flagged above and defers every
			// other column to the base class.
			if (columnIndex == Columns.WaterVelocity)
				return new GUIResourceString("selection.warning.coil_water_flow");
			else
				return base.GetWarning(columnIndex);
		}
		#endregion

		#region IExchangerOutput members
		public SeparatedStringBuilder Errors {
			get => m_Errors;
			set => m_Errors = value;
		}
        public double FaceVelocitySupply { get; set; }
        public double FaceVelocityExhaust { get; set; }
        public ExchangerType ExchangerType { get; set; }
        public double AirPressureDropSupply { get; set; }
        public double AirPressureDropExhaust { get; set; }
        public double AirRelativeHumiditySupply { get; set; }
        public double AirRelativeHumidityExhaust { get; set; }
        public double CasingPressureDrop { get; set; }
        public double FanTotalPressureSupply { get; set; }
        public double FanTotalPressureExhaust { get; set; }
        /// <summary>
        /// These three interface values are backed by report columns 17, 18 and 19. The other
        /// exchanger outputs are plain properties that do not appear in m_Data.
        /// </summary>
        public double ExchangeEfficiencySupply { get { return GetDouble(Columns.RecoveryEfficiency); } set { m_Data[Columns.RecoveryEfficiency] = value; } }
        public double ExchangerTempSupply { get { return GetDouble(Columns.RecoveryAirTemp); } set { m_Data[Columns.RecoveryAirTemp] = value; } }
        public double ExchangerTempExhaust { get; set; }
        public double SupplyAirTemp { get { return GetDouble(Columns.SupplyAirTemp); } set { m_Data[Columns.SupplyAirTemp] = value; } }
        public double ExchangerTransferredPower { get; set; }
        #endregion

        #region IFilterOutput Members
        public double FilterDimensioningPressureDropSupply { get; set; }
        public double FilterInitialPressureDropSupply { get; set; }
        public double FilterTerminalPressureDropSupply { get; set; }
        public double FilterLengthSupply { get; set; }
        public string FilterSizeSupply { get; set; }
        public double FilterDimensioningPressureDropExtract { get; set; }
        public double FilterInitialPressureDropExtract { get; set; }
        public double FilterTerminalPressureDropExtract { get; set; }
        public double FilterLengthExtract { get; set; }
        public string FilterSizeExtract { get; set; }
        #endregion

        #region ICoilOutput Members

        public double MassFlow { get; set; }
        public double WaterTemepratureIn { get; set; }
        public double WaterTemepratureOut { get; set; }
        public double CoilAirPressureDrop { get; set; }
        public double PowerOutput { get; set; }
        public double CoilVolume { get; set; }
        public string CoilConnectionDiameter { get; set; }
        public string CoilTubeMaterial { get; set; }
        public string CoilFinMaterial { get; set; }
        public double CoilFinSpacing { get; set; }
        public double CoilNumberOfRows { get; set; }
        public string CoilCode { get; set; }
        public bool CoilExceededMaximumFluidPressureDrop { get; set; }
        public double ElectricHeaterCurrent { get; set; }

        #endregion

        #region IExchangerInput Members

        /// <summary>
        /// Exchanger air flows come from the working supply and extract flow columns, so those must
        /// be set before the exchanger calculation reads them.
        /// </summary>
        double IExchangerInput.AirFlowSupply => WorkSupplyAirFlow;

        double IExchangerInput.AirFlowExhaust => WorkExtractAirFlow;

        /// <summary>
        /// Inlet temperatures and humidities come from the owner's Input, with the same cast
        /// requirement as ExternalPressure.
        /// </summary>
        double IExchangerInput.AirTempSupply => (m_Set.Owner.Input as Input).AirTemperatureFresh;

        double IExchangerInput.AirTempExhaust => (m_Set.Owner.Input as Input).AirTemperatureExtract;

        double IExchangerInput.AirHumiditySupply => (m_Set.Owner.Input as Input).AirHumiditySupply;

        double IExchangerInput.AirHumidityExhaust => (m_Set.Owner.Input as Input).AirHumidityExhaust;

        /// <summary>
        /// Exchanger and component status values written back by the calculations. None of them is
        /// stored in m_Data.
        /// </summary>
        public double ExchangeEfficiencySupplyEN308 { get; set; }
        public double ExchangerCondensate { get; set; }
        public ComponentErrorCode FilterErrorCode { get; set; }
        public ComponentErrorCode ExchangerErrorCode { get; set; }
        public ComponentErrorCode CoilErrorCode { get; set; }
        public ComponentErrorCode ElectricHeaterErrorCode { get; set; }

        #endregion
    }
}
