/*
 * Selects one heat recovery unit, given by item number and version, and exposes the result to
 * outside callers. The constructor resolves the item id once. PrepareCandidateList turns that id
 * into at most one candidate, filled from the item's groups and nominal electric data.
 * GetHeatRecoveryUnit copies an HRU_INPUT into a shared SelectionSet and calls SelectionSearch
 * once for winter, once for summer, or once as a fallback. Each SelectionSearch call writes its
 * climate into that set, runs Search and copies the first result into the same HRU_OUTPUT, so a
 * later run overwrites the fields both runs fill. GetHeatRecoveryUnitNominalData reads the nominal
 * table directly, without running a search.
 */
using System;
using System.Collections.Generic;
using madam.selection;
using madam.selection.heatRecoveryUnit;
using madam.db.table;
using madam.db.proc.result;
using core.res;
using madam.db;
using DalneZa.selection_dll;
using core;
using DalneZa.selection_dll.errors;
using madam.selection.common;
using System.Diagnostics;
using core.application;

namespace DalneZa.heatRecoveryUnit
{
    /// <summary>
    /// Limits the inherited heat recovery unit search to the single item given to the constructor,
    /// through the candidate list built in PrepareCandidateList.
    /// </summary>
    public class SelectionAlgorithm : madam.selection.heatRecoveryUnit.SelectionAlgorithm
    {
        /// <summary>
        /// Set once in the constructor from item_number and item_version, and only read after that.
        /// </summary>
        private int item_id;
        private string item_number;
        private int item_version;

        /// <summary>
        /// Resolves the item id before any search can run. Of the results of Helpers.ItemID, only
        /// -1 and -2 are turned into exceptions here.
        /// </summary>
        public SelectionAlgorithm(string item_number, int item_version, madam.selection.SelectionSet selectionSet)
            : base(selectionSet)
        {
            OverSizeTolerance = int.MaxValue;
            UnderSizeTolerance = 100;

            this.item_number = item_number;
            this.item_version = item_version;
            // Any value other than -1 or -2 is kept, 0 included; with 0, PrepareCandidateList
            // returns an empty list.
            item_id = Helpers.ItemID(item_number, item_version);

            if (item_id == -1)
                throw new CustomSqliteException("Item does not exist in database!", SqliteErrorNum.Empty);

            if (item_id == -2)
                throw new CustomSqliteException("Couldn't open database file in: " + Helpers.GetExecutingAssemblyPath + "\\", SqliteErrorNum.CantOpen);
        }

        /// <summary>
        /// Builds the candidate list for the search: one SelectionFindHeatRecoveryUnit for the
        /// stored item, or an empty list when item_id is 0. A new FunctionProvider replaces
        /// m_FunctionProvider on each call.
        /// </summary>
        protected override List<IPreSelectionData> PrepareCandidateList()
        {
            m_FunctionProvider = new FunctionProvider(m_SelectionSet.ApplicationContext);
            var preSelectionDataList = new List<IPreSelectionData>();

            var preSelectionData = new SelectionFindHeatRecoveryUnit();

            preSelectionData.item_id = item_id;
            preSelectionData.item_number = item_number;

            if (preSelectionData.item_id != 0)
            {
                preSelectionData.version_id = item_version;

                // Rows stored under version 0 apply to every version, so version 0 is queried next
                // to the item's own version; item_version 3, for example, gives IN(0,3).
                var rows = m_SelectionSet.ApplicationContext.DB.GetReaderData(string.Format("SELECT itemgroup_id FROM item_itemgroup WHERE item_id={0} AND version_id IN(0,{1})", preSelectionData.item_id, preSelectionData.version_id));

                List<int> itemgroup_ids = new List<int>();
                foreach (var row in rows)
                {
                    // An unboxing cast, so the column value must be a boxed int; any other boxed
                    // type throws InvalidCastException.
                    itemgroup_ids.Add((int)row[0]);
                }

                // electronic is only ever set to true here; an item outside this group keeps the
                // default of the new object.
                if (itemgroup_ids.Contains(T_itemgroup.ConstantId.HeatRecoveryUnitElectronicRegulated))
                    preSelectionData.electronic = true;

                // The hot water case sets only heatingType, so heatingName keeps its default; only
                // the electric case below also sets a name.
                if (itemgroup_ids.Contains(T_itemgroup.ConstantId.HeatRecoveryUnitHeatingTypeWaterCoil))
                    preSelectionData.heatingType = T_itemgroup.ConstantId.HeatRecoveryUnitHeatingTypeWaterCoil;

                // This check runs after the hot water one, so an item in both groups ends up with
                // the electric heating type.
                if (itemgroup_ids.Contains(T_itemgroup.ConstantId.HeatRecoveryUnitHeatingTypeElectric))
                {
                    preSelectionData.heatingType = T_itemgroup.ConstantId.HeatRecoveryUnitHeatingTypeElectric;
                    preSelectionData.heatingName = "Electric";
                }

                // Version 0 rows count for every version, as for the groups above; when no row
                // exists the electric fields keep their defaults.
                rows = m_SelectionSet.ApplicationContext.DB.GetReaderData(string.Format("SELECT electric_heating_power, voltage, phase FROM nominalData WHERE item_id={0} AND version_id IN(0,{1})", preSelectionData.item_id, preSelectionData.version_id));

                // The query has no ORDER BY, so when rows exist for both version 0 and the given
                // version, which of them is read is left to the database.
                if (rows.Count > 0)
                {
                    var row = rows[0];
                    preSelectionData.electric_heating_power = Helpers.ToDouble(row[0]);
                    preSelectionData.voltage = Helpers.ToDouble(row[1]);
                    // A null phase becomes an empty string, so later code reading phase gets a
                    // string.
                    preSelectionData.phase = Helpers.ToString(row[2]) ?? string.Empty;
                }

                preSelectionDataList.Add(preSelectionData);
            }

            return preSelectionDataList;
        }

        /// <summary>
        /// The calculation method the base algorithm uses when none is chosen.
        /// </summary>
        protected override CalculationMethod DefaultMethod
        {
            get { return CalculationMethod.FixedFlow; }
        }

        /// <summary>
        /// Entry point for external callers. The return value is an ErrorCode cast to int. The
        /// strings in output are set first so the caller never gets a null string back, even on an
        /// early return.
        /// </summary>
        [ExportW32(Name = "HeatRecoveryUnitWorkingPointData")]
        public static int GetHeatRecoveryUnit(HRU_INPUT input, ref HRU_OUTPUT output)
        {
            // clean potential non-initialized strings
            output.FilterSizeSupply = string.Empty;
            output.FilterSizeExtract = string.Empty;
            output.CoilConnectionDiameter = string.Empty;
            output.CoilTubeMaterial = string.Empty;
            output.CoilFinMaterial = string.Empty;
            output.CoilCode = string.Empty;
            output.InnerErrorMessage = string.Empty;

            // Runs on every call, before the application instance is read on the next line.
            Selection.Init();

            // This cast and the SelectionSet constructor run before the try, so an exception from
            // them is not caught by the handlers below and reaches the caller.
            var selectionApplication = (SelectionApplication)CurrentApplication.Instance;
            var selectionSet = new madam.selection.heatRecoveryUnit.SelectionSet(selectionApplication);
            // Stays ALL_OK unless a search fails, warnings are collected, or an exception is
            // caught.
            DalneZa.ErrorCode errorCode = DalneZa.ErrorCode.ALL_OK;
            output.InnerErrorMessage = "";

            try
            {
                // May throw CustomSqliteException for an unknown item or an unreadable database;
                // the second catch below maps those cases.
                var hruSelection = new SelectionAlgorithm(input.ItemNumber, input.ItemVersion, selectionSet);

                selectionSet.Input.ExternalPressure = input.ExternalPressure;
                selectionSet.Input.AirFlowSupply = input.AirflowSupply;
                selectionSet.Input.AirFlowExtract = input.AirflowExtract;

                selectionSet.Input.AirPressureSupply = input.AirPressureSupply;
                selectionSet.Input.AirPressureExtract = input.AirPressureExtract;

                // In this and the other guarded inputs, -999 is turned into NaN and every other
                // value is passed on unchanged; the supply air temperature is taken from the
                // electric heater outlet temperature field.
                selectionSet.Input.AirTemperatureSupply = input.ElectricHeaterAirTemperatureOut == -999 ? double.NaN : input.ElectricHeaterAirTemperatureOut;

                selectionSet.Input.CoilMaximumFluidPressureDrop = input.CoilMaximumFluidPressureDrop;
                selectionSet.Input.CoilFluidType = input.CoilFluidType;
                selectionSet.Input.CoilMixtureRatio = input.CoilMixtureRatio;
                selectionSet.Input.WaterTempIn = input.CoilFluidTemperatureIn;
                selectionSet.Input.WaterTempOut = input.CoilFluidTemperatureOut;
                selectionSet.Input.CoilFluidFlow = input.CoilFluidFlow;

                // Coil inputs use the same -999 rule as the supply temperature above.
                selectionSet.Input.CoilAirTemperatureIn = input.CoilAirTemperatureIn == -999 ? double.NaN : input.CoilAirTemperatureIn;
                selectionSet.Input.CoilAirTemperatureOut = input.CoilAirTemperatureOut == -999 ? double.NaN : input.CoilAirTemperatureOut;
                selectionSet.Input.CoilPowerOutput = input.CoilPowerOutput == -999 ? double.NaN : input.CoilPowerOutput;

                selectionSet.Input.ElectricHeaterAirTemperatureIn = input.ElectricHeaterAirTemperatureIn == -999 ? double.NaN : input.ElectricHeaterAirTemperatureIn;

                // SoundWeightingFilter must be 0, 1 or 2; any other value, or input the selection
                // set rejects, returns INVALID_INPUT before any search is run.
                if (!selectionSet.Input.IsValid || (input.SoundWeightingFilter < 0 || input.SoundWeightingFilter > 2))
                {
                    output.InnerErrorMessage = "Invalid input parameters!";
                    return (int)ErrorCode.INVALID_INPUT;
                }

                string errorMessage = string.Empty;
                int errCode = 0;
                // Winter runs before summer. Both runs write the shared output fields, so
                // airflows, pressures, fan speeds, filter and sound data end up from the summer
                // run, while the fields filled only in winter keep their winter values.
                if (input.IsWinterTemperatureValid)
                {
                    errCode = SelectionSearch(hruSelection, selectionSet, input, ref output, true);
                    // SelectionSearch never returns OK_WITH_WARNINGS, so these message branches
                    // do not fire.
                    if (errCode == (int)ErrorCode.OK_WITH_WARNINGS)
                        errorMessage += "Winter: " + output.InnerErrorMessage;
                    // A winter failure is copied into errorCode at once, so a summer run that
                    // later returns ALL_OK does not clear it.
                    if (errCode == (int)ErrorCode.ITEM_OUT_OF_WORKING_RANGE)
                        errorCode = ErrorCode.ITEM_OUT_OF_WORKING_RANGE;
                    if (errCode == (int)ErrorCode.OTHER_ERROR)
                        errorCode = ErrorCode.OTHER_ERROR;
                }
                // A summer OTHER_ERROR is not copied here; the final checks below pick it up from
                // errCode, because the summer run is then the last search.
                if (input.IsSummerTemperatureValid)
                {
                    errCode = SelectionSearch(hruSelection, selectionSet, input, ref output, false);
                    if (errCode == (int)ErrorCode.OK_WITH_WARNINGS)
                        errorMessage += (errorMessage.Length > 0 ? "\r\n" : "") + "Summer: " + output.InnerErrorMessage;
                    if (errCode == (int)ErrorCode.ITEM_OUT_OF_WORKING_RANGE)
                        errorCode = ErrorCode.ITEM_OUT_OF_WORKING_RANGE;
                }
                // When neither climate is valid, the search still runs once, using the summer
                // fields. The added message always turns the result into OK_WITH_WARNINGS, and an
                // out of range message is appended after it, separated by a line break.
                if (!input.IsSummerTemperatureValid && !input.IsWinterTemperatureValid)
                {
                    errorMessage += "Invalid input (temperatures)";
                    errCode = SelectionSearch(hruSelection, selectionSet, input, ref output, false);
                    if (errCode == (int)ErrorCode.OK_WITH_WARNINGS || errCode == (int)ErrorCode.ITEM_OUT_OF_WORKING_RANGE)
                        errorMessage += (errorMessage.Length > 0 ? "\r\n" : "") + output.InnerErrorMessage;
                }

                // Any collected message turns the result into OK_WITH_WARNINGS; a last search that
                // found no working point or ended in a component failure still reports its error.
                if (errorMessage.Length > 0)
                {
                    // Example: an invalid climate set whose search returns
                    // ITEM_OUT_OF_WORKING_RANGE gives the message "Invalid input (temperatures)"
                    // plus the out of range text; the check below then sets the code back to
                    // ITEM_OUT_OF_WORKING_RANGE.
                    output.InnerErrorMessage = errorMessage;
                    errorCode = ErrorCode.OK_WITH_WARNINGS;
                }

                // The winter codes were taken above, so a summer search that succeeds does not hide
                // a winter failure; here the last search's own failure is taken.
                if (errCode == (int)ErrorCode.ITEM_OUT_OF_WORKING_RANGE)
                    errorCode = ErrorCode.ITEM_OUT_OF_WORKING_RANGE;
                if (errCode == (int)ErrorCode.OTHER_ERROR)
                    errorCode = ErrorCode.OTHER_ERROR;

            }
            catch (core.SIException ex)
            {
                // SIException handling: the type comparison matches CustomSqliteException exactly,
                // so a subclass of it falls into the OTHER_ERROR branch.
                System.Diagnostics.Debug.WriteLine(ex.Message + " " + ex.InnerException);

                if (ex.InnerException != null && ex.InnerException.GetType() == typeof(CustomSqliteException))
                {
                    errorCode = ErrorCode.DATABASE_ERROR;

                    if (ex.InnerException != null)
                        output.InnerErrorMessage = ex.InnerException.Message;
                    else
                        output.InnerErrorMessage = ex.Message.ToString();
                }
                else
                {
                    errorCode = ErrorCode.OTHER_ERROR;

                    if (ex.InnerException != null)
                        output.InnerErrorMessage = ex.InnerException.Message;
                    else
                        output.InnerErrorMessage = ex.Message.ToString();
                }
            }
            catch (CustomSqliteException ex)
            {
                // Raised by the constructor: -1 as Empty (ITEM_NOT_FOUND), -2 as CantOpen
                // (DATABASE_ERROR).
                if (ex.ErrorNum == SqliteErrorNum.Empty)
                    errorCode = ErrorCode.ITEM_NOT_FOUND;

                if (ex.ErrorNum == SqliteErrorNum.CantOpen)
                    errorCode = ErrorCode.DATABASE_ERROR;

                // The constructor message is returned as it is, including the database path in the
                // CantOpen case.
                output.InnerErrorMessage = ex.Message;
            }

            // protection from null in interop
            if (output.InnerErrorMessage == null) { output.InnerErrorMessage = ""; }
            if (output.FilterSizeSupply == null) { output.FilterSizeSupply = ""; }
            if (output.FilterSizeExtract == null) { output.FilterSizeExtract = ""; }
            if (output.CoilConnectionDiameter == null) { output.CoilConnectionDiameter = ""; }
            if (output.CoilCode == null) { output.CoilCode = ""; }
            if (output.CoilFinMaterial == null) { output.CoilFinMaterial = ""; }
            if (output.CoilTubeMaterial == null) { output.CoilTubeMaterial = ""; }
            // Eight entries, matching the eight octave bands SetAcuData copies into these arrays.
            if (output.SoundOctaveBandsSurrounding == null) { output.SoundOctaveBandsSurrounding = new double[8]; }
            if (output.SoundOctaveBandsExhaust == null) { output.SoundOctaveBandsExhaust = new double[8]; }
            if (output.SoundOctaveBandsExtract == null) { output.SoundOctaveBandsExtract = new double[8]; }
            if (output.SoundOctaveBandsFresh == null) { output.SoundOctaveBandsFresh = new double[8]; }
            if (output.SoundOctaveBandsSupply == null) { output.SoundOctaveBandsSupply = new double[8]; }


            // Forces a full garbage collection on every return path, including error paths.
            GC.Collect();
            return (int)errorCode;
        }

        /// <summary>
        /// Runs one search with the winter or summer climate and copies the first result into
        /// output. Returns ALL_OK on success, ITEM_OUT_OF_WORKING_RANGE when no working point is
        /// found, and OTHER_ERROR when a component error code is other than Ok and
        /// ProductUnsupported.
        /// </summary>
        private static int SelectionSearch(SelectionAlgorithm hruSelection, madam.selection.heatRecoveryUnit.SelectionSet selectionSet, HRU_INPUT input, ref HRU_OUTPUT output, bool isWinter)
        {
            // The climate values are written into the shared selectionSet.Input, so each call
            // replaces the climate used by the previous search.
            if (isWinter)
            {
                selectionSet.Input.AirTemperatureFresh = input.AirTemperatureWinterFresh;
                selectionSet.Input.AirTemperatureExtract = input.AirTemperatureWinterExtract;
                selectionSet.Input.AirHumiditySupply = input.AirRelativeHumidityWinterFresh;
                selectionSet.Input.AirHumidityExhaust = input.AirRelativeHumidityWinterExtract;

            }
            else
            {
                selectionSet.Input.AirTemperatureFresh = input.AirTemperatureSummerFresh;
                selectionSet.Input.AirTemperatureExtract = input.AirTemperatureSummerExtract;
                selectionSet.Input.AirHumiditySupply = input.AirRelativeHumiditySummerFresh;
                selectionSet.Input.AirHumidityExhaust = input.AirRelativeHumiditySummerExtract;
            }


            // Search fills selectionSet.Results; only the first result is read below.
            hruSelection.Search();

            if (selectionSet.Results.Count > 0)
            {
                var hruResult = selectionSet.Results[0];
                if (hruResult.Errors.Length > 0)
                {
                    // This text is later replaced if the component check or the caller's message
                    // merging writes InnerErrorMessage again.
                    output.InnerErrorMessage = hruResult.Errors.ToString();
                }

                output.AirflowSupply = hruResult.WorkSupplyAirFlow;
                output.AirflowExtract = hruResult.WorkExtractAirFlow;
                output.FaceVelocitySupply = hruResult.FaceVelocitySupply;
                output.FaceVelocityExtract = hruResult.FaceVelocityExhaust;

                output.AirPressureSupplyCompensated = hruResult.WorkSupplyPressure;
                output.AirPressureExtractCompensated = hruResult.WorkExtractPressure;
                output.SFP = hruResult.WorkSFP;
                // Taken from the algorithm, not from the result.
                output.SFPCleanFilters = hruSelection.CleanSFP;
                output.MotorInputPowerSupply = hruResult.WorkSupplyPower;
                output.MotorInputPowerExtract = hruResult.WorkExtractPower;
                // The FC power fields receive the same values as the plain motor input power
                // fields.
                output.MotorInputPowerFCSupply = hruResult.WorkSupplyPower;
                output.MotorInputPowerFCExtract = hruResult.WorkExtractPower;
                output.FanSpeedSupply = hruResult[db.table.FunctionDirection.AhuSupply, FunctionPointDataType.Speed];
                output.FanSpeedExtract = hruResult[db.table.FunctionDirection.AhuExhaust, FunctionPointDataType.Speed];

                output.FilterDimensioningPressureDropExtract = hruResult.FilterDimensioningPressureDropExtract;
                output.FilterDimensioningPressureDropSupply = hruResult.FilterDimensioningPressureDropSupply;

                output.FilterInitialPressureDropExtract = hruResult.FilterInitialPressureDropExtract;
                output.FilterInitialPressureDropSupply = hruResult.FilterInitialPressureDropSupply;

                output.FilterLengthExtract = hruResult.FilterLengthExtract;
                output.FilterLengthSupply = hruResult.FilterLengthSupply;

                output.FilterSizeExtract = hruResult.FilterSizeExtract;
                output.FilterSizeSupply = hruResult.FilterSizeSupply;

                output.FilterTerminalPressureDropExtract = hruResult.FilterTerminalPressureDropExtract;
                output.FilterTerminalPressureDropSupply = hruResult.FilterTerminalPressureDropSupply;

                output.ExchangerType = hruResult.ExchangerType;
                output.CasingPressureDrop = hruResult.CasingPressureDrop;

                if (isWinter)
                {
                    // The static pressure outputs are filled from the result's total pressure
                    // values.
                    output.FanStaticPressureSupply = hruResult.FanTotalPressureSupply;
                    output.FanStaticPressureExtract = hruResult.FanTotalPressureExhaust;

                    output.ExchangerRecoveryEfficiencyWinter = hruResult.ExchangeEfficiencySupply;
                    output.ExchangerRecoveryEfficiencyEN308Winter = hruResult.ExchangeEfficiencySupplyEN308;
                    output.ExchangerTemperatureSupplyWinter = hruResult.ExchangerTempSupply;
                    output.ExchangerTemperatureExtractWinter = hruResult.ExchangerTempExhaust;
                    output.ExchangerPressureDropSupplyWinter = hruResult.AirPressureDropSupply;
                    output.ExchangerPressureDropExtractWinter = hruResult.AirPressureDropExhaust;
                    output.ExchangerAirRelativeHumiditySupplyWinter = hruResult.AirRelativeHumiditySupply;
                    output.ExchangerAirRelativeHumidityExtractWinter = hruResult.AirRelativeHumidityExhaust;
                    output.ExchangerTransferredPowerWinter = hruResult.ExchangerTransferredPower;
                    output.ExchangerCondensateWinter = hruResult.ExchangerCondensate;

                    // Compared with the "Electric" name that PrepareCandidateList sets, so the
                    // heater fields are filled only for electric units and only on the winter run.
                    if (hruResult.HeatingType == "Electric")
                    {
                        output.ElectricHeaterPowerNominal = hruResult.HeatingPower;
                        output.ElectricHeaterPowerOutput = hruResult.PowerOutput;
                        output.ElectricHeaterAirTemperatureOut = hruResult.SupplyAirTemp;
                        output.ElectricHeaterCurrentNominal = hruResult.ElectricHeaterCurrent;
                    }

                    output.CoilErrorCode = (int)hruResult.CoilErrorCode;
                    output.ElectricHeaterErrorCode = (int)hruResult.ElectricHeaterErrorCode;
                }
                else
                {
                    // On the summer run, fan pressure is copied only while the supply value is
                    // still 0, so values from a winter run that ran earlier are kept.
                    if (output.FanStaticPressureSupply == 0)
                    {
                        output.FanStaticPressureSupply = hruResult.FanTotalPressureSupply;
                        output.FanStaticPressureExtract = hruResult.FanTotalPressureExhaust;
                    }

                    output.ExchangerRecoveryEfficiencySummer = hruResult.ExchangeEfficiencySupply;
                    output.ExchangerTemperatureSupplySummer = hruResult.ExchangerTempSupply;
                    output.ExchangerTemperatureExtractSummer = hruResult.ExchangerTempExhaust;
                    output.ExchangerPressureDropSupplySummer = hruResult.AirPressureDropSupply;
                    output.ExchangerPressureDropExtractSummer = hruResult.AirPressureDropExhaust;
                    output.ExchangerAirRelativeHumiditySupplySummer = hruResult.AirRelativeHumiditySupply;
                    output.ExchangerAirRelativeHumidityExtractSummer = hruResult.AirRelativeHumidityExhaust;
                    output.ExchangerTransferredPowerSummer = hruResult.ExchangerTransferredPower;
                    output.ExchangerCondensateSummer = hruResult.ExchangerCondensate;
                }

                // The compensated values are copied back first, so the subtraction below starts
                // fresh on each run and is not applied twice when both winter and summer run.
                output.AirPressureExtract = output.AirPressureExtractCompensated;
                output.AirPressureSupply = output.AirPressureSupplyCompensated;

                // Only the supply filter values are checked, but both sides are adjusted. Example:
                // compensated supply 300 with dimensioning drop 150 and initial drop 50 gives 300
                // - (150 - 50) = 200.
                if (output.FilterInitialPressureDropSupply != 0 && output.FilterDimensioningPressureDropSupply != 0)
                {
                    output.IsPressureCompensated = true;
                    output.AirPressureSupply -= (output.FilterDimensioningPressureDropSupply - output.FilterInitialPressureDropSupply);
                    output.AirPressureExtract -= (output.FilterDimensioningPressureDropExtract - output.FilterInitialPressureDropExtract);
                }

                // Coil data is copied only on the winter run, and only when the result names a
                // coil.
                if (hruResult.CoilCode != null && hruResult.CoilCode != string.Empty && isWinter) // pre-heating coil data
                {
                    // pre-heating coil air inlet data stays same no matter it's coil item is choosen or input, output of exchanger winter
                    output.CoilAirTemperatureIn = output.ExchangerTemperatureSupplyWinter;
                    // pre-heating coil air inlet data can be also set by user
                    if (input.CoilAirTemperatureIn != -999) 
                        output.CoilAirTemperatureIn = input.CoilAirTemperatureIn; 
                    // The remaining coil fields come straight from the result, not from the input.
                    output.CoilAirTemperatureOut = hruResult.SupplyAirTemp;
                    output.CoilFluidTemperatureIn = hruResult.WaterTemepratureIn;
                    output.CoilFluidTemperatureOut = hruResult.WaterTemepratureOut;
                    output.CoilFluidFlow = hruResult.WaterFlow;
                    output.CoilFluidPressureDrop = hruResult.WaterPressureDrop;
                    output.CoilFluidVelocity = hruResult.WaterVelocity;
                    output.CoilAirPressureDrop = hruResult.CoilAirPressureDrop;
                    output.CoilPowerOutput = hruResult.PowerOutput;
               
                    output.CoilVolume = hruResult.CoilVolume;
                    output.CoilConnectionDiameter = hruResult.CoilConnectionDiameter;
                    output.CoilTubeMaterial = hruResult.CoilTubeMaterial;
                    output.CoilFinMaterial = hruResult.CoilFinMaterial;
                    output.CoilFinSpacing = hruResult.CoilFinSpacing;
                    output.CoilNumberOfRows = hruResult.CoilNumberOfRows;
                    output.CoilCode = hruResult.CoilCode;
                }

                // SetAcuData leaves an array and its total unchanged when the acoustic function
                // asked for is null, so values from an earlier run or the defaults stay in place.
                SetAcuData(hruResult[db.table.FunctionDirection.AhuSupply, db.table.AcuType.Outlet], input.AcuFilter, ref output.SoundOctaveBandsSupply, ref output.SoundTotalSupply);
                SetAcuData(hruResult[db.table.FunctionDirection.AhuSupply, db.table.AcuType.Inlet], input.AcuFilter, ref output.SoundOctaveBandsFresh, ref output.SoundTotalFresh);
                SetAcuData(hruResult[db.table.FunctionDirection.AhuExhaust, db.table.AcuType.Inlet], input.AcuFilter, ref output.SoundOctaveBandsExtract, ref output.SoundTotalExtract);
                SetAcuData(hruResult[db.table.FunctionDirection.AhuExhaust, db.table.AcuType.Outlet], input.AcuFilter, ref output.SoundOctaveBandsExhaust, ref output.SoundTotalExhaust);
                SetAcuData(hruResult[db.table.FunctionDirection.None, db.table.AcuType.Surrounding], input.AcuFilter, ref output.SoundOctaveBandsSurrounding, ref output.SoundTotalSurrounding);
                SetAcuData(hruResult[db.table.FunctionDirection.AhuSupply, db.table.AcuType.Surrounding], input.AcuFilter, ref output.SoundOctaveBandsSurroundingSupply, ref output.SoundTotalSurroundingSupply);

                // Filter and exchanger codes are set on every run, while the coil and heater codes
                // are set only on the winter run.
                output.FilterErrorCode = (int)hruResult.FilterErrorCode;
                output.ExchangerErrorCode = (int)hruResult.ExchangerErrorCode;

                // Pressure times flow divided by input power, times 0.1; for example 200 * 1000 /
                // 500 * 0.1 = 40. With a motor power of 0 the double division gives Infinity or
                // NaN.
                output.FanEfficiencySupply = (output.FanStaticPressureSupply * output.AirflowSupply / output.MotorInputPowerSupply) * 0.1;
                output.FanEfficiencyExtract = (output.FanStaticPressureExtract * output.AirflowExtract / output.MotorInputPowerExtract) * 0.1;

                // Component codes Ok and ProductUnsupported count as acceptable; any other code
                // makes the whole search return OTHER_ERROR.
                List<int> allowedErrorCodes = new List<int>() { (int)ComponentErrorCode.Ok, (int)ComponentErrorCode.ProductUnsupported };

                // On a summer-only run, CoilErrorCode and ElectricHeaterErrorCode hold whatever
                // the output had before this call, because only the winter run sets them.
                if (!allowedErrorCodes.Contains(output.CoilErrorCode) ||
                    !allowedErrorCodes.Contains(output.ElectricHeaterErrorCode) ||
                    !allowedErrorCodes.Contains(output.ExchangerErrorCode) ||
                    !allowedErrorCodes.Contains(output.FilterErrorCode))
                {
                    output.InnerErrorMessage = "At least one the component's calculation finished abnormally, please refer to component error codes!";
                    return (int)ErrorCode.OTHER_ERROR;
                }
                else
                    return (int)ErrorCode.ALL_OK;
            }
            else
            {
                // No result means no working point was found for these inputs.
                output.InnerErrorMessage = "Item exists in database, but for specified parameters working point is outside of range!";
                return (int)ErrorCode.ITEM_OUT_OF_WORKING_RANGE;
            }
        }

        /// <summary>
        /// Reads the nominal electric and weight data of one item without running a search. The
        /// strings are cleared first, so the caller never gets null strings back.
        /// </summary>
        [ExportW32(Name = "HeatRecoveryUnitNominalData")]
        public static int GetHeatRecoveryUnitNominalData(string item_number, int item_version, ref NOMINAL_DATA data)
        {
            data.Voltage = string.Empty;
            data.Phase = string.Empty;
            data.FanMotorPower = string.Empty;
            data.Fuse = string.Empty;
            data.FuseHeater = string.Empty;
            data.InnerErrorMessage = string.Empty;

            Selection.Init();

            var selectionApplication = (SelectionApplication)CurrentApplication.Instance;
            var nominalDataTable = new madam.db.table.T_nominalData(selectionApplication);

            int itemId = 0;
            int itemGroupId = 0;
            DalneZa.ErrorCode errorCode = DalneZa.ErrorCode.ALL_OK;
            data.InnerErrorMessage = "";

            try
            {
                itemId = Helpers.ItemID(item_number, item_version);

                // An itemId of 0 matches neither this branch nor the throws below, so no data is
                // loaded and the method returns ALL_OK with the table's unloaded values.
                if (itemId > 0)
                {
                    // Version 0 rows are included next to the given version, as in
                    // PrepareCandidateList.
                    nominalDataTable.LoadOnWhere("[item_id] = " + itemId +" AND [version_id] IN(0, " + item_version + ");");
                    // Only item groups 124 and 125 are looked for, so itemGroupId can match only
                    // those ids.
                    itemGroupId = selectionApplication.DB.GetDBScalarInteger("SELECT [itemgroup_id] FROM [item_itemgroup] WHERE [item_id] = " + itemId + " AND [version_id] IN(0, " + item_version + ") " + "AND [itemgroup_id] IN (124,125);", true);
                }
                else
                {
                    if (itemId == -1)
                        throw new CustomSqliteException("Item does not exist in database!", SqliteErrorNum.Empty);

                    if (itemId == -2)
                        throw new CustomSqliteException("Couldn't open database file in: " + Helpers.GetExecutingAssemblyPath + "\\", SqliteErrorNum.CantOpen);

                }
            }
            catch (core.SIException ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message + " " + ex.InnerException);

                if (ex.InnerException != null && ex.InnerException.GetType() == typeof(CustomSqliteException))
                {
                    errorCode = ErrorCode.DATABASE_ERROR;


                    if (ex.InnerException != null)
                        data.InnerErrorMessage = ex.InnerException.Message;
                    else
                        data.InnerErrorMessage = ex.Message.ToString();
                }
                else
                {
                    errorCode = DalneZa.ErrorCode.OTHER_ERROR;

                    if (ex.InnerException != null)
                        data.InnerErrorMessage = ex.InnerException.Message;
                    else
                        data.InnerErrorMessage = ex.Message.ToString();
                }
            }
            catch (CustomSqliteException ex)
            {
                if (ex.ErrorNum == SqliteErrorNum.Empty)
                    errorCode = DalneZa.ErrorCode.ITEM_NOT_FOUND;

                if (ex.ErrorNum == SqliteErrorNum.CantOpen)
                    errorCode = DalneZa.ErrorCode.DATABASE_ERROR;

                data.InnerErrorMessage = ex.Message;
            }

            // These reads run after the try, even when an exception was caught, so on any failure
            // the values come from the table as it stood before loading.
            data.Voltage = Helpers.ToString(nominalDataTable.voltage);
            data.Frequency = Helpers.ToDouble(nominalDataTable.frequency);
            data.Phase = Helpers.ToString(nominalDataTable.phase);
            data.HeatingPower = Helpers.ToDouble(nominalDataTable.electric_heating_power);
            data.FanMotorPower = Helpers.ToString(nominalDataTable.fan_motor_power);
            data.Fuse = Helpers.ToString(nominalDataTable.fuse);
            data.FuseHeater = Helpers.ToString(nominalDataTable.fuse_heater);
            data.Weight = Helpers.ToDouble(nominalDataTable.weight);
            data.HeatingType = 0;

            // The electric group gives HeatingType 1, the hot water group 2, anything else 0.
            switch (itemGroupId)
            {
                case T_itemgroup.ConstantId.HeatRecoveryUnitHeatingTypeElectric:
                    data.HeatingType = 1;
                    break;
                case T_itemgroup.ConstantId.HeatRecoveryUnitHeatingTypeWaterCoil:
                    data.HeatingType = 2;
                    break;
            }

            // protection from null in interop
            if (data.Voltage == null) { data.Voltage = ""; }
            if (data.FanMotorPower == null) { data.FanMotorPower = ""; }
            if (data.Fuse == null) { data.Fuse = ""; }
            if (data.FuseHeater == null) { data.FuseHeater = ""; }
            // Helpers.ToString may hand back null, and these guards replace it with an empty
            // string.
            if (data.InnerErrorMessage == null) { data.InnerErrorMessage = ""; }

            GC.Collect();
            return (int)errorCode;
        }


        /// <summary>
        /// FrequencyBands must return at least nine values: indices 0 to 7 go into a new
        /// eight-entry array and index 8 is the total. The new array replaces the caller's array
        /// reference. A null acoustic function leaves both outputs unchanged.
        /// </summary>
        protected static void SetAcuData(T_function_acoustic acu, AcousticFilter filter, ref double[] octaveData, ref double total)
        {
            if (acu == null)
                return;

            double[] dblSound;
            dblSound = acu.FrequencyBands(filter, AcousticBands.Octave, true, true);
            octaveData = new double[8];
            for (int i = 0; i < 8; i++)
                octaveData[i] = dblSound[i];
            total = dblSound[8];
        }

        /// <summary>
        /// Convenience wrapper that fills only the listed input fields; every other field keeps the
        /// value new HRU_INPUT() gives it. The return code of GetHeatRecoveryUnit is discarded, so
        /// callers see a failure only through the output's message and error code fields.
        /// </summary>
        public static HRU_OUTPUT GetHRU(string itemNumber, double airFlowSupply, double airFlowExtract, double airPressureSupply, double airPressureExtract, int soundWeightingFilter, int speedControlType)
        {
            var input = new HRU_INPUT();
            input.ItemNumber = itemNumber;
            input.AirflowSupply = airFlowSupply;
            input.AirflowExtract = airFlowExtract;
            input.AirPressureSupply = airPressureSupply;
            input.AirPressureExtract = airPressureExtract;
            input.SoundWeightingFilter = soundWeightingFilter;

            var output = new HRU_OUTPUT();

            GetHeatRecoveryUnit(input, ref output);

            return output;
        }

        /// <summary>
        /// Same as the overload above but takes a complete input; the return code is discarded here
        /// too.
        /// </summary>
        public static HRU_OUTPUT GetHRU(HRU_INPUT input)
        {
            var output = new HRU_OUTPUT();


            GetHeatRecoveryUnit(input, ref output);

            return output;
        }

        /// <summary>
        /// Prints whatever the type's ToString returns.
        /// </summary>
        public static void PrintHRU_INPUT(ref HRU_INPUT input)
        {
            Console.WriteLine(input.ToString());
        }

        public static void PrintHRU_OUTPUT(ref HRU_OUTPUT output)
        {
            Console.WriteLine(output.ToString());
        }
    }
}
