/*
 * Selects water heating coils by feeding an external coil calculation through a flat record and
 * reading its results back. Calculate and CalculateCoils check an ICoilInput, pick a set of water
 * inlet/outlet temperature pairs, and call CalculateCoil once per pair. CalculateCoil turns the
 * component's text parameters into integer codes using static tables that Init fills once, fills
 * an RE record and runs Recalc, bisecting the fluid outlet temperature when a power or air target
 * must be met. The chosen Result is copied to the caller's output and adjusted by the component's
 * correction factors. When CacheResults is set, results are stored per CoilParams and reused for
 * equal parameters.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Text.RegularExpressions;
using core.application;
using core.util;
using core.system;
using madam.selection.component.waterCoil;

namespace madam.selection.component.waterCoil
{
	/// <summary>
	/// COIL
	/// </summary>
    [RequiresInitialization]
	public class RoenEstCoilCalculator : ComponentModule, IWaterCoilCalculator, IDisposable
	{
        #region Lookup tables

        /// <summary>
        /// Maps fin material strings from the component parameters to the code sent as IN_FINMAT. A
        /// key that is not present makes CalculateCoil throw FinsMaterialOutOfRange. The table is
        /// also searched in reverse to fill Result.finMaterial.
        /// </summary>
        protected static Dictionary<string, int> FinMat = new Dictionary<string, int>();
        /// <summary>
        /// Tube material codes for IN_ROWSMAT. An unknown key throws RowsMaterialOutOfRange.
        /// </summary>
        protected static Dictionary<string, int> RowsMat = new Dictionary<string, int>();
        /// <summary>
        /// Geometry codes for IN_GEOMETRY. An unknown key throws GeometryOutOfRange.
        /// </summary>
        protected static Dictionary<string, int> Geom = new Dictionary<string, int>();
        /// <summary>
        /// Keyed by double, so the parsed "fins" value must equal a key exactly. For example, 2.0
        /// gives code 3, while 2.05 throws FinsOutOfRange because there is no nearest-match step.
        /// </summary>
        protected static Dictionary<double, int> Fins = new Dictionary<double, int>();
        /// <summary>
        /// Unlike the other tables, a missing header key is not an error: CalculateCoil falls back
        /// to code 13.
        /// </summary>
        protected static Dictionary<string, int> Header = new Dictionary<string, int>();

        /// <summary>
        /// Static, so the switch applies to every instance, while the m_CachedResults list belongs
        /// to each instance. Caching stays off unless a caller sets CacheResults.
        /// </summary>
        protected static Boolean m_CacheResults = false;
        public static Boolean CacheResults
        {
            get { return m_CacheResults; }
            set { m_CacheResults = value; }
        }

        /// <summary>
        /// Set at the end of Init, so later calls to Init return at once instead of rewriting the
        /// tables.
        /// </summary>
        protected static bool m_Init = false;

        protected static void Init()
        {
            if (m_Init) return;
            FinMat["AL-10"] = 1;
            FinMat["AL-11"] = 2;
            FinMat["AL-12"] = 3;
            FinMat["AL-15"] = 4;
            FinMat["AL-18"] = 5;
            FinMat["AP-10"] = 6;
            FinMat["AP-12"] = 7;
            FinMat["AP-15"] = 8;
            FinMat["AI-10"] = 9;
            FinMat["CU-10"] = 10;
            FinMat["CS-10"] = 11;

            RowsMat["CU-28"] = 1;
            RowsMat["CU-30"] = 2;
            RowsMat["CU-35"] = 3;
            RowsMat["CU-50"] = 4;
            RowsMat["CR-33"] = 5;
            RowsMat["CX-36"] = 6;

            Geom["S22-8"] = 1;
            Geom["S22-10"] = 2;
            Geom["S30-12"] = 3;

            Fins[1.6] = 1;
            Fins[1.8] = 2;
            Fins[2.0] = 3;
            Fins[2.1] = 4;
            Fins[2.3] = 5;
            Fins[2.5] = 6;
            Fins[2.8] = 7;
            Fins[3.0] = 8;
            Fins[3.2] = 9;
            Fins[3.6] = 10;
            Fins[4.0] = 11;
            Fins[4.2] = 12;
            Fins[5.0] = 13;
            Fins[5.5] = 14;
            Fins[6.0] = 15;

            Header["5/16\""] = 0;
            Header["3/8\""] = 1;
            Header["1/2\""] = 2;
            Header["3/4\""] = 3;
            Header["1\""] = 4;
            Header["1 1/4\""] = 5;
            Header["1 1/2\""] = 6;
            Header["2\""] = 7;
            Header["2 1/2\""] = 8;
            Header["3\""] = 9;
            Header["4\""] = 10;
            Header["NW125"] = 11;
            Header["NW150"] = 12;
            Header[""] = 13;

            m_Init = true;
        }
        #endregion

        #region Entry point

        /// <summary>
        /// Codes from 16 upward travel as the ActualValue of the ArgumentOutOfRangeException thrown
        /// in CalculateCoil. Calculate casts them back and reports the integer in its
        /// ComponentCalculationResult.
        /// </summary>
        public enum ErrorMessages
        {
            NoError = 0,
            FinsMaterialOutOfRange = 16,
            FinsOutOfRange = 17,
            GeometryOutOfRange = 18,
            RowsMaterialOutOfRange = 19,
            FluidTypeOutOfRange = 20,
            MixtureRatioOutOfRange = 21,
            AirHumidityOutOfRange = 22,
            FluidFlowOutOfRange = 23,
            CoilCapacityTooLow = 24,
            OtherError = 25

        }

        /// <summary>
        /// Record exchanged with the coil calculation. CalculateCoil sets the IN_ fields,
        /// InputArray hands them over by position, and the OutputArray setter writes the OUT_
        /// fields back. Prepare must run before each invocation.
        /// </summary>
        public struct RE
        {
            /// <summary>
            /// Copied into PASSWORD by Prepare. After every run CalculateCoil requires PASSWORD to
            /// read "0" or "1", so the same field also comes back as a status.
            /// </summary>
            public const string Password = "YOUR_ROENEST_PASSWORD";

            public int IN_COIL;
            public int IN_GEOMETRY;
            public int IN_ROWSMAT;
            public int IN_FINSPACING;
            public double IN_FINSPACINGFREE;
            public int IN_FINMAT;
            public int IN_FINOPTION;
            public int IN_FLUID_TYPE;
            public double IN_FLUID_TYPE_TEC_;
            public int IN_HEADERMAT_DE_;
            public int IN_HEADERTYPE_DC_;
            public int IN_TYPEOFCIRCUITS;
            public double IN_FREETUBES;
            public int IN_FLUID_MAXPRESSUREWORK;
            public double IN_AIR_MAXPRESSUREDROP;
            public double IN_SEALEVEL;
            public double IN_FOULINGFACTOR;
            public double IN_SAFETYFACTOR;
            public double IN_AIR_FLOWRATE;
            public double IN_AIR_VELOCITY;
            public double IN_AIR_INLETTEMP;
            public double IN_AIR_HUMIDITYIN;
            public double IN_AIR_OUTLETTEMP;
            public double IN_FLUID_INLETTEMP_TS_;
            public double IN_FLUID_OUTLETTEMP_TS_;
            public double IN_FLUID_FLOWRATE_TC_;
            public double IN_NOMINALCAPACITY;
            public double IN_LENGHT;
            public double IN_HEIGHT;
            public double IN_NUMBEROFROWS;
            public double IN_NUMBEROFCIRCUITS;
            public int IN_HEADERCONF;

            public double OUT_AIR_FLOWRATE;
            public double OUT_AIR_VELOCITY;
            public double OUT_AIR_INLETTEMP;
            public double OUT_AIR_HUMIDITYIN;
            public double OUT_AIR_OUTLETTEMP;
            public double OUT_AIR_HUMIDITYOUT;
            public double OUT_AIR_PRESSUREDROP;
            public double OUT_SHF;
            public double OUT_AIR_CONDENSEDWATER;
            public double OUT_FLUID_INLETTEMP_TS;
            public double OUT_FLUID_OUTLETTEMP_TS;
            public double OUT_FLUID_FLOWRATE;
            public double OUT_FLUID_VELOCITY_TEC_;
            public double OUT_FLUID_PRESSUREDROP;
            public double OUT_NOMINALCAPACITY;
            public double OUT_MAXCAPACITY;
            public double OUT_LENGHT;
            public double OUT_HEIGHT;
            public double OUT_NUMBEROFROWS;
            public double OUT_NUMBEROFCIRCUITS;
            public double OUT_INTSURFACE;
            public double OUT_EXTSURFACE;
            public double OUT_VOLUME;
            public double OUT_WEIGHT;
            public double OUT_AIR_PRESSURE;
            public double OUT_FLUID_HEADERPRESSUREDROP;
            public double OUT_AIR_FLOWRATEKGS;
            public double OUT_FLUID_FLOWRATEKGS;
            public double OUT_AIR_INLETWATER;
            public double OUT_AIR_OUTLETWATER;
            public double OUT_FLUID_INLETVAPORFRACTION;
            public string OUT_CODE;
            public string OUT_FLUID;
            public double OUT_FLUID_PRESSURETEC;
            public double AUXILIARY;
            public string PASSWORD;

            /// <summary>
            /// These fields are in neither InputArray nor OutputArray. Prepare only resets them.
            /// </summary>
            public double AIR__STD;
            public string FLUID__NAME;
            public double FLUID__SPECHEAD;
            public double FLUID__SPECWEIGHT;
            public double FLUID__VISCOSITY;
            public double FLUID__CONDUCTIVITY;

            /// <summary>
            /// Builds a 32-slot array in fixed field order; a consumer reads it by position.
            /// Reordering or inserting a field here shifts every later slot. Int fields are boxed
            /// as int and double fields as double.
            /// </summary>
            public object[] InputArray
            {
                get
                {
                    object[] r = new object[32];
                    int i = 0;

                    r[i++] = this.IN_COIL;
                    r[i++] = this.IN_GEOMETRY;
                    r[i++] = this.IN_ROWSMAT;
                    r[i++] = this.IN_FINSPACING;
                    r[i++] = this.IN_FINSPACINGFREE;
                    r[i++] = this.IN_FINMAT;
                    r[i++] = this.IN_FINOPTION;
                    r[i++] = this.IN_FLUID_TYPE;
                    r[i++] = this.IN_FLUID_TYPE_TEC_;
                    r[i++] = this.IN_HEADERMAT_DE_;
                    r[i++] = this.IN_HEADERTYPE_DC_;
                    r[i++] = this.IN_TYPEOFCIRCUITS;
                    r[i++] = this.IN_FREETUBES;
                    r[i++] = this.IN_FLUID_MAXPRESSUREWORK;
                    r[i++] = this.IN_AIR_MAXPRESSUREDROP;
                    r[i++] = this.IN_SEALEVEL;
                    r[i++] = this.IN_FOULINGFACTOR;
                    r[i++] = this.IN_SAFETYFACTOR;
                    r[i++] = this.IN_AIR_FLOWRATE;
                    r[i++] = this.IN_AIR_VELOCITY;
                    r[i++] = this.IN_AIR_INLETTEMP;
                    r[i++] = this.IN_AIR_HUMIDITYIN;
                    r[i++] = this.IN_AIR_OUTLETTEMP;
                    r[i++] = this.IN_FLUID_INLETTEMP_TS_;
                    r[i++] = this.IN_FLUID_OUTLETTEMP_TS_;
                    r[i++] = this.IN_FLUID_FLOWRATE_TC_;
                    r[i++] = this.IN_NOMINALCAPACITY;
                    r[i++] = this.IN_LENGHT;
                    r[i++] = this.IN_HEIGHT;
                    r[i++] = this.IN_NUMBEROFROWS;
                    r[i++] = this.IN_NUMBEROFCIRCUITS;
                    r[i++] = this.IN_HEADERCONF;
                    return r;
                }
            }

            /// <summary>
            /// Reads 35 positions in fixed order. Each cast unboxes, so a slot must hold exactly
            /// the expected type: a boxed int in a double slot throws InvalidCastException. An
            /// array shorter than 35 throws IndexOutOfRangeException. The two string slots may hold
            /// null.
            /// </summary>
            public object[] OutputArray
            {
                set
                {
                    int i = 0;
                    OUT_AIR_FLOWRATE = (double)value[i++];
                    OUT_AIR_VELOCITY = (double)value[i++];
                    OUT_AIR_INLETTEMP = (double)value[i++];
                    OUT_AIR_HUMIDITYIN = (double)value[i++];
                    OUT_AIR_OUTLETTEMP = (double)value[i++];
                    OUT_AIR_HUMIDITYOUT = (double)value[i++];
                    OUT_AIR_PRESSUREDROP = (double)value[i++];
                    OUT_SHF = (double)value[i++];
                    OUT_AIR_CONDENSEDWATER = (double)value[i++];
                    OUT_FLUID_INLETTEMP_TS = (double)value[i++];
                    OUT_FLUID_OUTLETTEMP_TS = (double)value[i++];
                    OUT_FLUID_FLOWRATE = (double)value[i++];
                    OUT_FLUID_VELOCITY_TEC_ = (double)value[i++];
                    OUT_FLUID_PRESSUREDROP = (double)value[i++];
                    OUT_NOMINALCAPACITY = (double)value[i++];
                    OUT_MAXCAPACITY = (double)value[i++];
                    OUT_LENGHT = (double)value[i++];
                    OUT_HEIGHT = (double)value[i++];
                    OUT_NUMBEROFROWS = (double)value[i++];
                    OUT_NUMBEROFCIRCUITS = (double)value[i++];
                    OUT_INTSURFACE = (double)value[i++];
                    OUT_EXTSURFACE = (double)value[i++];
                    OUT_VOLUME = (double)value[i++];
                    OUT_WEIGHT = (double)value[i++];
                    OUT_AIR_PRESSURE = (double)value[i++];
                    OUT_FLUID_HEADERPRESSUREDROP = (double)value[i++];
                    OUT_AIR_FLOWRATEKGS = (double)value[i++];
                    OUT_FLUID_FLOWRATEKGS = (double)value[i++];
                    OUT_AIR_INLETWATER = (double)value[i++];
                    OUT_AIR_OUTLETWATER = (double)value[i++];
                    OUT_FLUID_INLETVAPORFRACTION = (double)value[i++];
                    OUT_CODE = (string)value[i++];
                    OUT_FLUID = (string)value[i++];
                    OUT_FLUID_PRESSURETEC = (double)value[i++];
                    AUXILIARY = (double)value[i++];
                }
            }

            /// <summary>
            /// CalculateCoil reuses one RE across several Recalc calls. Clearing every output here
            /// stops values from an earlier run from surviving a run that writes fewer of them.
            /// </summary>
            public void Prepare()
            {
                OUT_AIR_FLOWRATE = 0.0;
                OUT_AIR_VELOCITY = 0.0;
                OUT_AIR_INLETTEMP = 0.0;
                OUT_AIR_HUMIDITYIN = 0.0;
                OUT_AIR_OUTLETTEMP = 0.0;
                OUT_AIR_HUMIDITYOUT = 0.0;
                OUT_AIR_PRESSUREDROP = 0.0;
                OUT_SHF = 0.0;
                OUT_AIR_CONDENSEDWATER = 0.0;
                OUT_FLUID_INLETTEMP_TS = 0.0;
                OUT_FLUID_OUTLETTEMP_TS = 0.0;
                OUT_FLUID_FLOWRATE = 0.0;
                OUT_FLUID_VELOCITY_TEC_ = 0.0;
                OUT_FLUID_PRESSUREDROP = 0.0;
                OUT_NOMINALCAPACITY = 0.0;
                OUT_MAXCAPACITY = 0.0;
                OUT_LENGHT = 0.0;
                OUT_HEIGHT = 0.0;
                OUT_NUMBEROFROWS = 0.0;
                OUT_NUMBEROFCIRCUITS = 0.0;
                OUT_INTSURFACE = 0.0;
                OUT_EXTSURFACE = 0.0;
                OUT_VOLUME = 0.0;
                OUT_WEIGHT = 0.0;
                OUT_AIR_PRESSURE = 0.0;
                OUT_FLUID_HEADERPRESSUREDROP = 0.0;
                OUT_AIR_FLOWRATEKGS = 0.0;
                OUT_FLUID_FLOWRATEKGS = 0.0;
                OUT_AIR_INLETWATER = 0.0;
                OUT_AIR_OUTLETWATER = 0.0;
                OUT_FLUID_INLETVAPORFRACTION = 0.0;
                OUT_CODE = null;
                OUT_FLUID = null;
                OUT_FLUID_PRESSURETEC = 0.0;
                AUXILIARY = 0.0;
                AIR__STD = 0.0;
                FLUID__NAME = null;
                FLUID__SPECHEAD = 0.0;
                FLUID__SPECWEIGHT = 0.0;
                FLUID__VISCOSITY = 0.0;
                FLUID__CONDUCTIVITY = 0.0;
                // Restored before each run because the status check after Recalc reads this field.
                PASSWORD = RE.Password;
            }
        }

        /// <summary>
        /// Holds the coil data configured for one component and serves as the cache key. Numeric
        /// fields stay 0 and strings stay empty until AddParameter sets them.
        /// </summary>
        protected class CoilParams : Component
        {
            public int Length;
            public int Height;
            public int Rows;
            public double Fins;
            public int Circuits;
            public int FinOption;
            public string Geometry = string.Empty;
            public string RowsMaterial = string.Empty;
            public string FinsMaterial = string.Empty;
            public string Header = string.Empty;

            internal readonly CorrectionFactorSet CorrectionFactors = new CorrectionFactorSet();

            public CoilParams(int id, string code)
                :
                base(id, code)
            {
            }

            /// <summary>
            /// Compares the ten coil fields only, leaving out CorrectionFactors and the id/code
            /// passed to the base. Two components with the same coil data therefore share cache
            /// entries, while each still applies its own correction factors after a hit.
            /// </summary>
            public override bool Equals(object obj)
            {
                CoilParams p = (CoilParams)obj;
                return
                    p.Circuits == Circuits &&
                    p.Fins == Fins &&
                    p.FinsMaterial == FinsMaterial &&
                    p.Geometry == Geometry &&
                    p.Height == Height &&
                    p.Length == Length &&
                    p.Rows == Rows &&
                    p.RowsMaterial == RowsMaterial &&
                    p.FinOption == FinOption &&
                    p.Header == Header;
            }

            /// <summary>
            /// Names are matched case-insensitively through ToLower. Length, height, rows, circuits
            /// and finoption go through int.Parse, so a value like "12.5" throws FormatException.
            /// Any unrecognised name is passed on as a correction factor.
            /// </summary>
            public override void AddParameter(string name, string value)
            {
                switch (name.ToLower())
                {
                    case "geometry":
                        Geometry = value;
                        break;
                    case "rowsmaterial":
                        RowsMaterial = value;
                        break;
                    case "finsmaterial":
                        FinsMaterial = value;
                        break;
                    case "length":
                        Length = int.Parse(value);
                        break;
                    case "height":
                        Height = int.Parse(value);
                        break;
                    case "rows":
                        Rows = int.Parse(value);
                        break;
                    case "fins":
                        Fins = core.util.StringFormat.ParseDouble(value);
                        break;
                    case "circuits":
                        Circuits = int.Parse(value);
                        break;
                    case "finoption":
                        FinOption = int.Parse(value);
                        break;
                    case "header":
                        Header = value;
                        break;
                    default:
                        WaterCoilModule.ReadCorrectionFactors(CorrectionFactors, name, value);
                        break;
                }
            }
        }


        /// <summary>
        /// Searched front to back with Params.Equals, and only ever appended to.
        /// </summary>
        protected List<CachedResult> m_CachedResults = new List<CachedResult>();
        /// <summary>
        /// One cache entry. Equality looks only at Params, never at the stored Results.
        /// </summary>
        protected class CachedResult
        {
            public CoilParams Params;
            public override bool Equals(object obj)
            {
                return Params.Equals((obj as CachedResult).Params);
            }
            public List<Result> Results = new List<Result>();
        }

        /// <summary>
        /// Outcome of one coil evaluation in the units the output expects. CalculateCoil converts
        /// power, water pressure drop and water flow by a factor of 1000 when filling it.
        /// </summary>
        protected class Result
        {
            public double power;// kW
            public double airTemperature;
            public double airVelocity;
            public double airPressureDrop;
            public string waterTemperature;
            public double waterTemepratureIn; // C
            public double waterTemepratureOut; // C
            public double waterFlow;// l/s
            public double waterVelocity;
            public double waterPressureDrop; // kPa
            public double airHumidity; // kg/kg
            public double coilVolume;
            public string connectionDiameter;
            public string tubeMaterial;
            public string finMaterial;
            public double finSpacing;
            public double numberOfRows;
            public string coilCode;

            /// <summary>
            /// Stays NoError unless CalculateCoil sets CoilCapacityTooLow. Calculate turns any
            /// other value into a Warning status.
            /// </summary>
            public ErrorMessages warning = 0;
            /// <summary>
            /// Copies every field except warning into the output object.
            /// </summary>
            public void CopyResult(ICoilOutput result)
            {
                result.AirHumidity = airHumidity;
                result.CoilAirPressureDrop = airPressureDrop;
                result.AirTemperature = airTemperature;
                result.AirVelocity = airVelocity;
                result.PowerOutput = power;
                result.WaterFlow = waterFlow;
                result.WaterTemepratureIn = waterTemepratureIn;
                result.WaterTemepratureOut = waterTemepratureOut;
                result.WaterPressureDrop = waterPressureDrop;
                result.WaterTemperature = waterTemperature;
                result.WaterVelocity = waterVelocity;
                result.CoilVolume = this.coilVolume;
                result.CoilConnectionDiameter = this.connectionDiameter;
                result.CoilTubeMaterial = this.tubeMaterial;
                result.CoilFinMaterial = this.finMaterial;
                result.CoilFinSpacing = this.finSpacing;
                result.CoilNumberOfRows = this.numberOfRows;
                result.CoilCode = this.coilCode;
            }
        }

        /// <summary>
        /// Asks the provider for a fresh output for each stored Result and adds it to results. An
        /// entry with no Results adds nothing.
        /// </summary>
        protected void CopyChached(CachedResult cachedResult, ICoilOutputProvider selection,
            ICollection<ICoilOutput> results)
        {
            foreach (Result r in cachedResult.Results)
            {
                ICoilOutput result = selection.GetNextCoilOutput();
                r.CopyResult(result);
                results.Add(result);
            }
        }

        /// <summary>
        /// Validates the input, consults the cache, evaluates each water temperature pair, then
        /// writes the best Result into output. Returns ItemNotSupported, InputError, Ok, a Warning
        /// carrying the code, or an Error with the last error caught.
        /// </summary>
        public ComponentCalculationResult Calculate(int itemId, int versionId, ICoilInput input, ICoilOutput output)
        {
            ItemComponent itemComponent = GetComponent(itemId, versionId);
            if (itemComponent == null) return ComponentCalculationResult.ItemNotSupported;
            if (input == null) return ComponentCalculationResult.InputError;
            // A target air outlet temperature must be at least 1 degree above the air inlet and 1
            // degree below the water inlet. With air in at 10 and water in at 70, only 11 to 69
            // passes.
            if (!double.IsNaN(input.AirTemperatureOut) && (input.AirTemperatureOut < input.AirTemperatureIn + 1.0 || input.AirTemperatureOut > input.WaterTempIn - 1.0))
                return ComponentCalculationResult.InputError;
            // A positive water outlet must be at least 1 degree below the inlet. A zero or
            // negative outlet skips this check.
            if (input.WaterTempOut > input.WaterTempIn - 1.0 && input.WaterTempOut > 0.0)
                return ComponentCalculationResult.InputError;
            // The air inlet must be at least 1 degree below the water outlet, unless the outlet is
            // 0.
            if (input.AirTemperatureIn > input.WaterTempOut - 1.0 && input.WaterTempOut != 0.0)
                return ComponentCalculationResult.InputError;
            // && binds tighter than ||. The input is rejected when WaterTempIn is 0, or when
            // outlet temperature and flow are both 0 and neither an air target nor a power target
            // is given, leaving nothing to solve for.
            if (input.WaterTempIn == 0.0 || input.WaterTempOut == 0.0 && input.CoilFluidFlow == 0.0 && double.IsNaN(input.AirTemperatureOut) && double.IsNaN(input.CoilPowerOutput))
                return ComponentCalculationResult.InputError;

            // Scaled by 1000 before it becomes IN_AIR_FLOWRATE.
            var airFlow = input.AirFlow / 1000.0;
            var info = (CoilParams)itemComponent.Component;

            // A hit copies only the first stored Result and returns Ok, whatever warning that
            // Result carried.
            if (m_CacheResults)
            {
                foreach (CachedResult cachedResult in m_CachedResults)
                {
                    if (cachedResult.Params.Equals(info) && cachedResult.Results.Count > 0)
                    {
                        cachedResult.Results[0].CopyResult(output);
                        WaterCoilModule.ApplyCorrectionFactors(info.CorrectionFactors, output);
                        return ComponentCalculationResult.Ok;
                    }
                }
            }

            WaterTempPairSet waterTempPairSet = null;
            // WaterTempIn 0 was already rejected above, so only a NaN inlet reaches the default
            // pair set.
            if (input.WaterTempIn != 0.0 && !double.IsNaN(input.WaterTempIn))
            {
                waterTempPairSet = new WaterTempPairSet(input.WaterTempIn,
                                                                    input.WaterTempOut);
            }
            else
            {
                waterTempPairSet = WaterCoilDefinitions.HeatingCoilTemperatures;
            }


            var coilResults = new List<Result>();
            // Picks one quantity to solve for. Fluid flow is used only when the water outlet is 0;
            // the air target only when no flow is used; power only when neither applies. For
            // example, outlet 50 gives flow 0, then air target 35 gives power 0.
            var fluidFlow = input.WaterTempOut == 0.0 ? input.CoilFluidFlow : 0.0;
            var airTempOut = fluidFlow == 0.0 ? input.AirTemperatureOut : 0.0;
            // Zero is the "not given" marker that CalculateCoil tests with airTempOut > 0.0.
            if (double.IsNaN(airTempOut)) airTempOut = 0.0;
            var powerOutput = airTempOut == 0.0 ? input.CoilPowerOutput : 0.0;

            var errMsg = ErrorMessages.NoError;
            var errText = "";
            // Each pair gets its own try block, so one failing pair does not stop the others. Only
            // the last error code and text are kept.
            foreach (WaterTempPair conditionIt in waterTempPairSet)
            {
                var r = new Result();
                bool coilCalculated = false;
                try
                {
                    coilCalculated = CalculateCoil(airFlow,
                        input.AirTemperatureIn,
                        airTempOut,
                        conditionIt.In,
                        conditionIt.Out,
                        fluidFlow,
                        powerOutput,
                        input.CoilFluidType,
                        input.CoilMixtureRatio,
                        input.AirHumidity / 100.0,
                        info,
                        r);

                    if (coilCalculated) coilResults.Add(r);
                    else
                        errMsg = ErrorMessages.OtherError;
                }
                catch (ArgumentOutOfRangeException aoore)
                {
                    // ActualValue is the ErrorMessages value passed as the exception's second
                    // argument in CalculateCoil.
                    errMsg = (ErrorMessages)aoore.ActualValue;
                    errText = "Roenest error: " + errMsg;
                }
                catch (Exception e)
                {
                    errMsg = ErrorMessages.OtherError;
                    errText = e.Message;
                }
                // Without an air target only the first pair is evaluated.
                if (double.IsNaN(input.AirTemperatureOut))
                {
                    break;
                }
            }

            // With caching on, an entry is stored even when no pair succeeded. The hit test above
            // requires Results.Count > 0, so such an entry never answers a later call.
            CachedResult cr = null;
            if (m_CacheResults)
            {
                cr = new CachedResult();
                cr.Params = info;
            }
            Result result = null;
            if (coilResults.Count > 0)
            {
                // With an air target, the Result whose outlet air temperature is nearest the
                // target wins, and ties keep the earlier one. For a target of 30 and results 28,
                // 31.5 and 29, the differences are 2, 1.5 and 1, so 29 is chosen.
                result = coilResults[0];
                if (!double.IsNaN(input.AirTemperatureOut))
                {
                    for (int i = 1; i < coilResults.Count; ++i)
                    {
                        var r1 = coilResults[i];
                        var diffR1 = Math.Abs(r1.airTemperature - input.AirTemperatureOut);
                        var diffResult = Math.Abs(result.airTemperature - input.AirTemperatureOut);
                        if (diffR1 < diffResult) result = r1;
                    }
                }
                if (m_CacheResults) cr.Results.Add(result);
            }
            if (m_CacheResults) m_CachedResults.Add(cr);
            if (result != null)
            {
                result.CopyResult(output);
                WaterCoilModule.ApplyCorrectionFactors(info.CorrectionFactors, output);
            }
			
            // If no pair produced a Result and none threw, the error is OtherError with empty
            // text.
            return result != null ? 
                (result.warning == ErrorMessages.NoError ? 
                    ComponentCalculationResult.Ok : 
                    new ComponentCalculationResult(ComponentCalculationStatus.Warning, "", (int)result.warning)) : 
                new ComponentCalculationResult(ComponentCalculationStatus.Error, errText, (int)errMsg);
        }

        /// <summary>
        /// Same flow as Calculate, but with fewer input checks and no power or flow targets. It has
        /// no try block, so exceptions from CalculateCoil reach the caller. Each cache entry holds
        /// at most one Result, so at most one output is returned.
        /// </summary>
        public ICollection<ICoilOutput> CalculateCoils(int itemId,
                                                       int versionId,
                                                       ICoilInput input,
                                                       ICoilOutputProvider selection)
        {
            List<ICoilOutput> results = new List<ICoilOutput>();
            // An empty collection signals null input, an unsupported item, or an air target below
            // the air inlet.
            if (input == null || !IsItemSupported(itemId)) return results;
            if (!double.IsNaN(input.AirTemperatureOut) && input.AirTemperatureOut < input.AirTemperatureIn)
                return results;


            var airFlow = input.AirFlow / 1000.0;
            var itemComponent = GetComponent(itemId, versionId);
            if (itemComponent == null) return results;
            var info = (CoilParams)itemComponent.Component;

            // As in Calculate, the cache is only read and filled when CacheResults is set.
            foreach (CachedResult c in m_CachedResults)
            {
                if (m_CacheResults && c.Params.Equals(info))
                {
                    CopyChached(c, selection, results);
                    return results;
                }
            }

            WaterTempPairSet waterTempPairSet = null;


            // Only a zero inlet selects the default pair set here.
            if (input.WaterTempIn != 0.0)
            {
                waterTempPairSet = new WaterTempPairSet(
                    input.WaterTempIn,
                    input.WaterTempOut);
            }
            else
            {
                waterTempPairSet =
                    WaterCoilDefinitions.HeatingCoilTemperatures;
            }

            // NaN becomes 0, the "no target" marker CalculateCoil checks.
            double airOut = input.AirTemperatureOut;
            if (double.IsNaN(airOut)) airOut = 0.0;

            var coilResults = new List<Result>();
            foreach (WaterTempPair conditionIt in waterTempPairSet)
            {
                var r = new Result();
                // Passing 0 for flow and power means CalculateCoil bisects toward airOut only when
                // the pair's outlet is 0. Otherwise it makes a single direct run.
                bool coilCalculated = CalculateCoil(airFlow,
                    input.AirTemperatureIn,
                    airOut,
                    conditionIt.In,
                    conditionIt.Out,
                    0.0,
                    0.0,
                    input.CoilFluidType,
                    input.CoilMixtureRatio,
                    input.AirHumidity / 100.0,

                    info,
                    r);

                if (coilCalculated) coilResults.Add(r);
                if (double.IsNaN(input.AirTemperatureOut))
                {
                    break;
                }
            }
            // Built even when caching is off so that CopyChached can produce the returned output.
            // It is stored only when caching is on.
            var cr = new CachedResult();
            cr.Params = info;

            Result result = null;
            if (coilResults.Count > 0)
            {
                result = coilResults[0];
                if ((!double.IsNaN(input.AirTemperatureOut)))
                {
                    for (int i = 1; i < coilResults.Count; ++i)
                    {
                        var r1 = coilResults[i];
                        var diffR1 = Math.Abs(r1.airTemperature - input.AirTemperatureOut);
                        var diffResult = Math.Abs(result.airTemperature - input.AirTemperatureOut);
                        if (diffR1 < diffResult) result = r1;
                    }
                }
                cr.Results.Add(result);
            }

            if (m_CacheResults) m_CachedResults.Add(cr);
            CopyChached(cr, selection, results);

            return results;
        }
        #endregion

        #region Privates

		/// <summary>
		/// Maps the component parameters to codes, checks the ranges, fills the RE record and runs
		/// the calculation. With no fluid outlet temperature and no flow, it bisects the fluid
		/// outlet temperature toward the air or power target. Returns false if a run fails. Throws
		/// ArgumentOutOfRangeException carrying an ErrorMessages value for bad input, or Exception
		/// when the status checks fail. On success it fills result.
		/// </summary>
		protected bool CalculateCoil(
			double airFlow,
			double airTempIn,
			double airTempOut,
			double fluidTempIn,
			double fluidTempOut,
			double fluidFlow,
			double powerOutput,
			int fluidType,
			double mixtureRatio,
			double airHumidity,
			CoilParams p,
			Result result
			)
		{
			// Reused as the out variable for each table lookup.
			int code;

			if (!FinMat.TryGetValue(p.FinsMaterial, out code))
				throw
					new ArgumentOutOfRangeException("finMat",
					ErrorMessages.FinsMaterialOutOfRange,
					"Invalid argument");
			int IN_FINMAT = code;

			if (!Fins.TryGetValue(p.Fins, out code))
				throw
					new ArgumentOutOfRangeException("fins",
					ErrorMessages.FinsOutOfRange,
					"Invalid argument");
			int IN_FINSPACING = code;


			if (!Geom.TryGetValue(p.Geometry, out code))
				throw
					new ArgumentOutOfRangeException("geom",
					ErrorMessages.GeometryOutOfRange,
					"Invalid argument");
			int IN_GEOMETRY = code;

			if (!RowsMat.TryGetValue(p.RowsMaterial, out code))
				throw
					new ArgumentOutOfRangeException("rowsMat",
					ErrorMessages.RowsMaterialOutOfRange,
					"Invalid argument");
			int IN_ROWSMAT = code;

			// Fluid type must be 1 to 10. Every type except 1 also needs a mixture ratio from 10
			// to 60, so type 2 with a ratio of 5 throws MixtureRatioOutOfRange.
			if (fluidType < 1 || fluidType > 10)
				throw new ArgumentOutOfRangeException("fluidType",
					ErrorMessages.FluidTypeOutOfRange,
					"Invalid argument");

			if (fluidType != 1 && (mixtureRatio < 10.0 || mixtureRatio > 60.0))
				throw new ArgumentOutOfRangeException("mixtureRatio",
					ErrorMessages.MixtureRatioOutOfRange,
					"Invalid argument");

			// Written as negated comparisons so that NaN, for which every comparison is false, is
			// rejected too. Humidity is a fraction, since Calculate divides the percentage by 100.
			if (!(airHumidity >= 0) || !(airHumidity <= 1.0))
				throw new ArgumentOutOfRangeException("airHumidity",
					ErrorMessages.AirHumidityOutOfRange,
					"Invalid argument");


			if (!Header.TryGetValue(p.Header, out code)) code = 13;//none
			int IN_HEADERTYPE_DC_ = code;

			// Bisection bounds for the fluid outlet temperature: 1 degree above the air inlet, up
			// to the fluid inlet.
			double minWaterTemperature = airTempIn + 1;
			double maxWaterTemperature = fluidTempIn;
			// True when neither outlet temperature nor flow is known, so the outlet temperature
			// has to be searched.
			bool powerInput = fluidTempOut == 0.0 && fluidFlow == 0.0;
			// The search starts at the rounded midpoint. With air in at 20 and fluid in at 80, the
			// bounds are 21 and 80 and the midpoint is 50.5; Math.Round uses banker's rounding, so
			// the start is 50.
			double fluidTempPass = powerInput ? Math.Round(minWaterTemperature + (maxWaterTemperature - minWaterTemperature)/2) : fluidTempOut;
			int runCount = 0;

			// Scaled to the record's units. The results are scaled back by the same factor of 1000
			// when result is filled.
			fluidFlow /= 1000;
			powerOutput *= 1000;
			bool success = false;
			// The coil type, header material and circuit type are fixed at 1, 2 and 3.
			// IN_AIR_OUTLETTEMP is 0, and any field not named here keeps its default of 0.
			var p1 = new RE {

            // streams
            IN_COIL = 1,
            IN_GEOMETRY = IN_GEOMETRY,
            IN_ROWSMAT = IN_ROWSMAT,
            IN_FINSPACING = IN_FINSPACING,
            IN_FINMAT = IN_FINMAT,
            IN_FINOPTION = p.FinOption,
            IN_FLUID_TYPE = fluidType,
            IN_FLUID_TYPE_TEC_ = mixtureRatio,
            IN_HEADERMAT_DE_ = 2,
            IN_HEADERTYPE_DC_ = IN_HEADERTYPE_DC_,


				// Constructive parameters
            IN_TYPEOFCIRCUITS = 3, // n° of Available Circuit = Maximunm Number of Circuits That can be done

            // Air Stream
            IN_AIR_FLOWRATE = airFlow,
            IN_AIR_INLETTEMP = airTempIn,
            IN_AIR_HUMIDITYIN = airHumidity,
            IN_AIR_OUTLETTEMP = 0,

            IN_FLUID_INLETTEMP_TS_ = fluidTempIn,
            IN_FLUID_FLOWRATE_TC_ = fluidFlow,

            // Leng, Height and Rows for dual lenght benches
            IN_LENGHT = p.Length, // number of pipes in a row
            IN_HEIGHT = p.Height,  // Distance between Headers
            IN_NUMBEROFROWS = p.Rows, //and number of Circuits for van de bord coils
            IN_NUMBEROFCIRCUITS = p.Circuits,
			};

			// A requested flow is first bracketed by two runs with the flow left at 0 and the
			// outlet fixed. The flow must not exceed the flow reported at outlet fluidTempIn-1,
			// nor fall below the flow reported at outlet airTempIn+1. Otherwise
			// FluidFlowOutOfRange is thrown.
			if (fluidFlow > 0.0)
			{
				p1.IN_FLUID_FLOWRATE_TC_ = 0;
				p1.IN_FLUID_OUTLETTEMP_TS_ = fluidTempIn - 1;
				if (!Recalc(ref p1))
				{
					// Errore non recuperabile
					return false;
				}
				if (fluidFlow > p1.OUT_FLUID_FLOWRATE)
					throw new ArgumentOutOfRangeException("fluidFlow",
							ErrorMessages.FluidFlowOutOfRange,
							"Invalid argument");

				p1.IN_FLUID_OUTLETTEMP_TS_ = airTempIn + 1;
				if (!Recalc(ref p1))
				{
					// Errore non recuperabile
					return false;
				}
				if (fluidFlow < p1.OUT_FLUID_FLOWRATE)
					throw new ArgumentOutOfRangeException("fluidFlow",
							ErrorMessages.FluidFlowOutOfRange,
							"Invalid argument");

				// Clears the probe outlet; the loop below sets it to fluidTempPass before the run
				// that uses the requested flow.
				p1.IN_FLUID_OUTLETTEMP_TS_ = 0;				
				// a questo punto va settata la portata
				p1.IN_FLUID_FLOWRATE_TC_ = fluidFlow;
			}

			// Power counts as matched within 1.5%. A 10000 W target accepts 9850 to 10150 W.
			double accuracyFactor = 0.015;
			while (true)
			{
				p1.IN_FLUID_OUTLETTEMP_TS_ = fluidTempPass;

				success = Recalc(ref p1);
				// Failed runs, and runs that return a nonzero AUXILIARY, are written to the event
				// log as a call-like line of the main inputs followed by AUXILIARY.
				if (!success || p1.AUXILIARY != 0)
				{
					string logLine = "Input("
						+ "1, "
						+ IN_GEOMETRY + ", "
						+ IN_ROWSMAT + ", "
						+ IN_FINSPACING + ", "
						+ IN_FINMAT + ", "
						+ p.FinOption + ", "
						+ fluidType + ", "
						+ mixtureRatio + ", "
						+ "13, "
						+ "3, "
						+ airFlow.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + ", "
						+ airTempIn.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + ", "
						+ (0.5).ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + ", 0, "
						+ fluidTempIn + ", "
						+ fluidTempPass + ", "
						+ p.Length.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + ", "
						+ p.Height.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + ", "
						+ p.Rows.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + ", "
						+ p.Circuits.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + ");";
					logLine += "\n" + p1.AUXILIARY;
					CurrentApplication.Instance.EventLog.Log(logLine, "roenest_input");
				}
				// A false result becomes OtherError in Calculate. The thrown Exception is caught
				// there as OtherError with its message.
				if (!success) return false;
				if (p1.AUXILIARY != 0 || p1.PASSWORD != "0" && p1.PASSWORD != "1")
					throw new
						Exception("Roenest internal error: " + p1.AUXILIARY + p1.PASSWORD);
				// With a known outlet temperature or flow, one run is enough.
				if (!powerInput) break;
				
				// The loop stops when the air outlet is within 0.5 of a positive target, when the
				// pass has reached the cap fluidTempIn-1, or when power is within the accuracy
				// factor.
				double tempDiff = p1.OUT_AIR_OUTLETTEMP - airTempOut;
				double powerDiff = p1.OUT_NOMINALCAPACITY - powerOutput;
				if (Math.Abs(tempDiff) < 0.5 && airTempOut > 0.0 
					|| fluidTempPass == fluidTempIn - 1 
					|| Math.Abs(powerDiff) < powerOutput * accuracyFactor)
				{
					break;
				}

				// Too much heat or power lowers the upper bound to the current pass; too little
				// raises the lower bound. Continuing the example with bounds 21 and 80 and pass
				// 50: if the air comes out too hot, the upper bound becomes 50 and the next pass
				// is 21 + 29/2 = 35.5, with no rounding after the first pass.
				if((tempDiff > 0.0 && airTempOut > 0.0) || (powerDiff > 0.0 && powerOutput > 0.0))
					maxWaterTemperature = fluidTempPass;
				else
					minWaterTemperature = fluidTempPass;
				fluidTempPass = Math.Min(fluidTempIn - 1, minWaterTemperature + (maxWaterTemperature - minWaterTemperature) / 2);
				++runCount;
				// Allows at most 10 bisection steps after the first run, so up to 11 runs. The
				// last computed values are kept.
				if (runCount == 10)
				{
					// expected result out of range. last calculated value.
					break;
				}
			}
			// If the air ends more than 0.5 below its target, or power more than 1.5% below its
			// target, the result carries CoilCapacityTooLow. Otherwise the reported value is set
			// to the exact target. For example, 9900 W against 10000 W is above 9850, so 10000 is
			// reported.
			if (powerInput)
			{
				if (p1.OUT_AIR_OUTLETTEMP < airTempOut - 0.5 && airTempOut > 0.0
					|| p1.OUT_NOMINALCAPACITY < powerOutput * (1.0 - accuracyFactor))
					result.warning = ErrorMessages.CoilCapacityTooLow;
				else
				{
					if (airTempOut != 0.0)
						p1.OUT_AIR_OUTLETTEMP = airTempOut;
					else
						p1.OUT_NOMINALCAPACITY = powerOutput;
				}
			}

			// Power and water pressure drop are divided by 1000, and water flow is multiplied by
			// 1000.
			result.power = p1.OUT_NOMINALCAPACITY/1000;
			result.airTemperature = p1.OUT_AIR_OUTLETTEMP;
			result.airPressureDrop = p1.OUT_AIR_PRESSUREDROP;
			result.airVelocity = p1.OUT_AIR_VELOCITY;
			result.waterPressureDrop = p1.OUT_FLUID_PRESSUREDROP/1000;//kPa
			result.waterVelocity = p1.OUT_FLUID_VELOCITY_TEC_;
			result.waterFlow = p1.OUT_FLUID_FLOWRATE*1000;
			// Text such as "70/50" for an inlet of 70 and an outlet of 49.6. Only the outlet is
			// rounded.
			result.waterTemperature = fluidTempIn + "/" + Math.Round(p1.OUT_FLUID_OUTLETTEMP_TS);
			result.waterTemepratureIn = fluidTempIn;
			result.waterTemepratureOut = p1.OUT_FLUID_OUTLETTEMP_TS;
			result.coilVolume = p1.OUT_VOLUME;
			
			// The codes within each table are distinct, so each reverse search finds exactly the
			// key that was sent.
			foreach(KeyValuePair<string, int> it in RowsMat)
			{
				if (p1.IN_ROWSMAT.Equals(it.Value))
					result.tubeMaterial = it.Key;
			}
			
			foreach(KeyValuePair<string, int> it in FinMat)
			{
				if (p1.IN_FINMAT.Equals(it.Value))
					result.finMaterial = it.Key;
			}
			
			foreach(KeyValuePair<double, int> it in Fins)
				if (p1.IN_FINSPACING.Equals(it.Value))
					result.finSpacing = it.Key;

			// Reports the configured row count, not the returned OUT_NUMBEROFROWS.
			result.numberOfRows = p1.IN_NUMBEROFROWS;
			result.coilCode = p1.OUT_CODE;
			// A missing code is reported as OtherError through the same exception path as invalid
			// input.
			if (p1.OUT_CODE != null)
			{
				// Matches the first space followed by digits, slashes, quotes and spaces, then
				// trims the result. For "X 1 1/2\" Y" this gives 1 1/2". If an earlier space is
				// followed by a letter, the match is a lone space and the diameter comes out
				// empty.
				var reg = new Regex(@" [0-9/\"" ]*");
				result.connectionDiameter =
					reg.Match(p1.OUT_CODE).ToString().TrimEnd(null).TrimStart(null);
                
			}
			else
				throw
					new ArgumentOutOfRangeException("coilCodeNull",
					ErrorMessages.OtherError,
					"Invalid argument");
			return true;
		}

		/// <summary>
		/// Clears the outputs, then runs the invoker on the record by reference so that its outputs
		/// land in the caller's record. Returns the invoker's success flag.
		/// </summary>
		protected bool Recalc(ref RE data)
		{
			data.Prepare();
			var simu = new RoenEstFailSafeInvoker();
			bool success=false;
			success = simu.Invoke(ref data);
			return success;
		}
		#endregion

		#region ComponentModule members

        /// <summary>
        /// The casts to CoilParams in Calculate and CalculateCoils depend on components of this
        /// module being created here.
        /// </summary>
        public override Component CreateComponent(int id, string code)
        {
            return new CoilParams(id, code);
        }

        public override string CalculationModule
        {
            get { return "RoenEst"; }
        }

        public override string Type
        {
            get { return "water coil"; }
        }

		#endregion

		/// <summary>
		/// Default ctor
		/// </summary>
		protected RoenEstCoilCalculator()
		{
            
            Init();
		}
        /// <summary>
        /// The static tables are set up by their field initializers before this body runs. Creating
        /// an instance here then calls Init, filling the tables before any calculation reads them.
        /// </summary>
        static RoenEstCoilCalculator() 
        {       
            new RoenEstCoilCalculator();
        }
		#region IDisposable Members

		public void Dispose()
		{
		}

		#endregion
	}
}
