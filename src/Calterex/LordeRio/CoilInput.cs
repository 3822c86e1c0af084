/*
 * Holds a flat, mutable set of input values, grouped by name prefix into air, fluid, coil geometry
 * and material, fan, error-handling, language and password members. Each public property reads and
 * writes its private backing field directly, with no validation, conversion or derived values, so
 * the object is only as consistent as the code that fills it. Callers set the members they need
 * and read them back unchanged, and members never set keep the language defaults. Copy produces a
 * separate snapshot, so one set of inputs can be varied without altering the original.
 */
namespace Calterex.LordeRio
{
    /// <summary>
    /// Every member is its own field and property pair, and setting one never updates another.
    /// Members that look like the same quantity in different forms, such as AirMassFlowInlet,
    /// AirVolumetricFlowInlet and AirDensityInlet, are not derived from each other here.
    /// </summary>
    public class CoilInput
    {
        #region parameters

        /// <summary>
        /// The backing fields have no initializers, so a new instance reads 0 for every double and
        /// int, and null for Password, until a setter runs.
        /// </summary>
        double airDensityTemperature;
        /// <summary>
        /// Get and set pass the value straight through, so NaN, infinity and negative numbers are
        /// stored and returned exactly as given.
        /// </summary>
        public double AirDensityTemperature
        {
            get { return airDensityTemperature; }
            set { airDensityTemperature = value; }
        }

        double airHumidityInlet;
        public double AirHumidityInlet
        {
            get { return airHumidityInlet; }
            set { airHumidityInlet = value; }
        }

        /// <summary>
        /// Inlet and outlet values are held separately, and nothing requires the outlet to differ
        /// from the inlet or to be ordered relative to it.
        /// </summary>
        double airHumidityOutlet;
        public double AirHumidityOutlet
        {
            get { return airHumidityOutlet; }
            set { airHumidityOutlet = value; }
        }

        double airMassFlowInlet;
        public double AirMassFlowInlet
        {
            get { return airMassFlowInlet; }
            set { airMassFlowInlet = value; }
        }

        double airTemperatureInlet;
        public double AirTemperatureInlet
        {
            get { return airTemperatureInlet; }
            set { airTemperatureInlet = value; }
        }

        double airTemperatureOutlet;
        public double AirTemperatureOutlet
        {
            get { return airTemperatureOutlet; }
            set { airTemperatureOutlet = value; }
        }

        /// <summary>
        /// This is independent of AirHumidityInlet, so either one can be set without the other.
        /// </summary>
        double airTemperatureWetbulbInlet;
        public double AirTemperatureWetbulbInlet
        {
            get { return airTemperatureWetbulbInlet; }
            set { airTemperatureWetbulbInlet = value; }
        }

        double airVelocity;
        public double AirVelocity
        {
            get { return airVelocity; }
            set { airVelocity = value; }
        }

        double airVolumetricFlowInlet;
        public double AirVolumetricFlowInlet
        {
            get { return airVolumetricFlowInlet; }
            set { airVolumetricFlowInlet = value; }
        }

        double airAltitude;
        public double AirAltitude
        {
            get { return airAltitude; }
            set { airAltitude = value; }
        }

        double airDensityInlet;
        public double AirDensityInlet
        {
            get { return airDensityInlet; }
            set { airDensityInlet = value; }
        }

        double airAtmosphericPressure;
        public double AirAtmosphericPressure
        {
            get { return airAtmosphericPressure; }
            set { airAtmosphericPressure = value; }
        }

        /// <summary>
        /// The Mode members are plain ints rather than an enum, so any int value, including one no
        /// caller recognises, is accepted and returned unchanged.
        /// </summary>
        int modeAirFlow;
        public int ModeAirFlow
        {
            get { return modeAirFlow; }
            set { modeAirFlow = value; }
        }

        int modeAirMoistureInlet;
        public int ModeAirMoistureInlet
        {
            get { return modeAirMoistureInlet; }
            set { modeAirMoistureInlet = value; }
        }

        int modeAirInletDensity;
        public int ModeAirInletDensity
        {
            get { return modeAirInletDensity; }
            set { modeAirInletDensity = value; }
        }

        int modeAtmosphericPressure;
        public int ModeAtmosphericPressure
        {
            get { return modeAtmosphericPressure; }
            set { modeAtmosphericPressure = value; }
        }

        int modeCalculateAirPressureDropDry;
        public int ModeCalculateAirPressureDropDry
        {
            get { return modeCalculateAirPressureDropDry; }
            set { modeCalculateAirPressureDropDry = value; }
        }


        int modeLoad;
        public int ModeLoad
        {
            get { return modeLoad; }
            set { modeLoad = value; }
        }


        /// <summary>
        /// The identifier is held as a bare int, and the class does not check that it refers to
        /// anything.
        /// </summary>
        int fldID;
        public int FldID
        {
            get { return fldID; }
            set { fldID = value; }
        }


        double fldMassFlow;
        public double FldMassFlow
        {
            get { return fldMassFlow; }
            set { fldMassFlow = value; }
        }


        double fldMixtureRatio;
        public double FldMixtureRatio
        {
            get { return fldMixtureRatio; }
            set { fldMixtureRatio = value; }
        }


        double fldTemperatureInlet;
        public double FldTemperatureInlet
        {
            get { return fldTemperatureInlet; }
            set { fldTemperatureInlet = value; }
        }


        double fldTemperatureOutlet;
        public double FldTemperatureOutlet
        {
            get { return fldTemperatureOutlet; }
            set { fldTemperatureOutlet = value; }
        }


        /// <summary>
        /// The evaporation, condensation, superheating and subcooling temperatures are four
        /// independent fields. None of them is computed from the others or from the inlet and
        /// outlet temperatures.
        /// </summary>
        double fldTemperatureEvaporation;
        public double FldTemperatureEvaporation
        {
            get { return fldTemperatureEvaporation; }
            set { fldTemperatureEvaporation = value; }
        }


        double fldTemperatureCondensation;
        public double FldTemperatureCondensation
        {
            get { return fldTemperatureCondensation; }
            set { fldTemperatureCondensation = value; }
        }


        double fldTemperatureSuperHeating;
        public double FldTemperatureSuperHeating
        {
            get { return fldTemperatureSuperHeating; }
            set { fldTemperatureSuperHeating = value; }
        }


        double fldTemperatureSubCooling;
        public double FldTemperatureSubCooling
        {
            get { return fldTemperatureSubCooling; }
            set { fldTemperatureSubCooling = value; }
        }


        double fldVolumetricFlowInlet;
        public double FldVolumetricFlowInlet
        {
            get { return fldVolumetricFlowInlet; }
            set { fldVolumetricFlowInlet = value; }
        }


        int modeFluidFlow;
        public int ModeFluidFlow
        {
            get { return modeFluidFlow; }
            set { modeFluidFlow = value; }
        }


        /// <summary>
        /// CircuitCount is a double, like PassCount, RowCount, TubeCount and FanCount, so a
        /// fractional value such as 2.5 is stored as given. ManifoldSetCount and
        /// ManifoldConnectionPipeCount are ints instead.
        /// </summary>
        double circuitCount;
        public double CircuitCount
        {
            get { return circuitCount; }
            set { circuitCount = value; }
        }


        /// <summary>
        /// CoilType, GeometryID and the MaterialID members store a number only, and the class
        /// leaves its meaning to the code that reads it.
        /// </summary>
        int coilType;
        public int CoilType
        {
            get { return coilType; }
            set { coilType = value; }
        }


        /// <summary>
        /// Dimensions such as FinDistance and FinThickness have no unit or lower bound here, and
        /// zero doubles as the unset value.
        /// </summary>
        double finDistance;
        public double FinDistance
        {
            get { return finDistance; }
            set { finDistance = value; }
        }


        int finMaterialID;
        public int FinMaterialID
        {
            get { return finMaterialID; }
            set { finMaterialID = value; }
        }


        double finThickness;
        public double FinThickness
        {
            get { return finThickness; }
            set { finThickness = value; }
        }


        int geometryID;
        public int GeometryID
        {
            get { return geometryID; }
            set { geometryID = value; }
        }


        double length;
        public double Length
        {
            get { return length; }
            set { length = value; }
        }


        int manifoldMaterialID;
        public int ManifoldMaterialID
        {
            get { return manifoldMaterialID; }
            set { manifoldMaterialID = value; }
        }


        double manifoldInletDiameter;
        public double ManifoldInletDiameter
        {
            get { return manifoldInletDiameter; }
            set { manifoldInletDiameter = value; }
        }


        double manifoldOutletDiameter;
        public double ManifoldOutletDiameter
        {
            get { return manifoldOutletDiameter; }
            set { manifoldOutletDiameter = value; }
        }


        /// <summary>
        /// This is an int count, so a caller holding a double needs an explicit cast, which
        /// truncates: (int)2.9 becomes 2.
        /// </summary>
        int manifoldSetCount;
        public int ManifoldSetCount
        {
            get { return manifoldSetCount; }
            set { manifoldSetCount = value; }
        }


        int manifoldConnectionPipeCount;
        public int ManifoldConnectionPipeCount
        {
            get { return manifoldConnectionPipeCount; }
            set { manifoldConnectionPipeCount = value; }
        }


        double passCount;
        public double PassCount
        {
            get { return passCount; }
            set { passCount = value; }
        }


        double rowCount;
        public double RowCount
        {
            get { return rowCount; }
            set { rowCount = value; }
        }


        double surfaceReserve;
        public double SurfaceReserve
        {
            get { return surfaceReserve; }
            set { surfaceReserve = value; }
        }


        double tubeCount;
        public double TubeCount
        {
            get { return tubeCount; }
            set { tubeCount = value; }
        }


        int tubeMaterialID;
        public int TubeMaterialID
        {
            get { return tubeMaterialID; }
            set { tubeMaterialID = value; }
        }


        double tubeThickness;
        public double TubeThickness
        {
            get { return tubeThickness; }
            set { tubeThickness = value; }
        }


        int modeManifold;
        public int ModeManifold
        {
            get { return modeManifold; }
            set { modeManifold = value; }
        }


        /// <summary>
        /// PassCount and CircuitCount both stay set whatever this mode holds, because nothing here
        /// clears the one that goes unused.
        /// </summary>
        int modePassOrCircuit;
        public int ModePassOrCircuit
        {
            get { return modePassOrCircuit; }
            set { modePassOrCircuit = value; }
        }


        /// <summary>
        /// FanA through FanD are four separate doubles, with no relation enforced between them or
        /// to the fan volumetric flow limits.
        /// </summary>
        double fanA;
        public double FanA
        {
            get { return fanA; }
            set { fanA = value; }
        }


        double fanB;
        public double FanB
        {
            get { return fanB; }
            set { fanB = value; }
        }


        double fanC;
        public double FanC
        {
            get { return fanC; }
            set { fanC = value; }
        }


        double fanCount;
        public double FanCount
        {
            get { return fanCount; }
            set { fanCount = value; }
        }


        double fanD;
        public double FanD
        {
            get { return fanD; }
            set { fanD = value; }
        }


        double fanVolumetricFlowMax;
        public double FanVolumetricFlowMax
        {
            get { return fanVolumetricFlowMax; }
            set { fanVolumetricFlowMax = value; }
        }


        /// <summary>
        /// Nothing checks that FanVolumetricFlowMin is at most FanVolumetricFlowMax, so a swapped
        /// pair is stored unchanged.
        /// </summary>
        double fanVolumetricFlowMin;
        public double FanVolumetricFlowMin
        {
            get { return fanVolumetricFlowMin; }
            set { fanVolumetricFlowMin = value; }
        }


        double fanLossRatio;
        public double FanLossRatio
        {
            get { return fanLossRatio; }
            set { fanLossRatio = value; }
        }


        /// <summary>
        /// ErrorShowDialog and ErrorThrowException are ints, not bools, so any value, not only 0
        /// and 1, can be set and read back.
        /// </summary>
        int errorShowDialog;
        public int ErrorShowDialog
        {
            get { return errorShowDialog; }
            set { errorShowDialog = value; }
        }


        int errorThrowException;
        public int ErrorThrowException
        {
            get { return errorThrowException; }
            set { errorThrowException = value; }
        }


        int languageID;
        public int LanguageID
        {
            get { return languageID; }
            set { languageID = value; }
        }


        /// <summary>
        /// This field is separate from AirTemperatureOutlet, and setting one leaves the other
        /// unchanged.
        /// </summary>
        double partloadAirTemperatureOutlet;
        public double PartloadAirTemperatureOutlet
        {
            get { return partloadAirTemperatureOutlet; }
            set { partloadAirTemperatureOutlet = value; }
        }


        /// <summary>
        /// Password is the only reference-type member. It starts as null and is returned exactly as
        /// it was set.
        /// </summary>
        string password;
        public string Password
        {
            get { return password; }
            set { password = value; }
        } 
       #endregion

        #region methods

        /// <summary>
        /// Returns a shallow copy made with MemberwiseClone. Every field is a double, an int or an
        /// immutable string, so the copy shares no mutable state, and later setter calls on either
        /// instance do not show up on the other. MemberwiseClone keeps the runtime type, so the
        /// as-cast never yields null, and a subclass instance yields a subclass copy.
        /// </summary>
        public CoilInput Copy()
        {
            return this.MemberwiseClone() as CoilInput;
        }

        #endregion
    }
}
