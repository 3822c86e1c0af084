/*
 * Computes heater, cooler, evaporator and condenser coil performance for a catalogue item by
 * filling a Calterex.LordeRio.CoilInput from the item's stored parameters and the caller's
 * ICoilInput, running Calterex.LordeRio.Coil.Compute and mapping its CoilOutput onto ICoilOutput.
 * CoilParams parses each item's named text parameters into numeric ids and dimensions through
 * case-insensitive lookup tables. When neither an outlet water temperature nor a fluid flow is
 * given, Calculate bisects on the outlet water temperature, rerunning the calculation until the
 * leaving air temperature is within 0.1 K of the target. Calculation failures, thrown or reported,
 * become an Error result.
 */
using System;
using System.Collections.Generic;

using madam.selection;
using madam.selection.component;
using madam.selection.component.waterCoil;
using core.system;
using core.util;

namespace madam.selection.component.waterCoil
{
	[RequiresInitialization]
	public class Calterex : ComponentModule, IWaterCoilCalculator
	{
        /// <summary>
        /// Returns ItemNotSupported when the item is unknown or its coil type differs from the
        /// requested one, Error when the calculation fails, and otherwise fills output and returns
        /// Ok.
        /// </summary>
        public ComponentCalculationResult Calculate(int itemId, int versionId, ICoilInput input, ICoilOutput output)
        {
			ItemComponent ic = GetComponent(itemId, versionId);
			if (ic == null) return ComponentCalculationResult.ItemNotSupported;

			CoilParams par = (CoilParams)ic.Component;

			// angalpiak szerinti tipushoz tartozik-e?
			int coilType = CoilParams._coilTypesFromEnum[input.Type];
			// A stored CoilType of 0, meaning no coiltype parameter was read, accepts any
			// requested type.
			if (par.CoilType > 0 && coilType != par.CoilType) return ComponentCalculationResult.ItemNotSupported;

            // sign is +1 for a heater and -1 for every other type; it sets the side of the air
            // inlet the search starts from and flips the bisection comparison below.
            int sign = (input.Type == CoilType.Heater) ? +1 : -1;

            // mintemp and maxtemp bracket the outlet water temperature search, from one kelvin
            // past the air inlet toward the water side up to the water inlet. For a cooler mintemp
            // is numerically above maxtemp; the midpoint step works with the two ends in either
            // order.
            double mintemp = input.AirTemperatureIn + sign;
            // Evaporators have no water inlet temperature to bound the search, so the upper bound
            // is 0 and outletWaterTemp stays 0.
            double maxtemp = (par.CoilType==3 /*evaporator*/ ) ? 0 : input.WaterTempIn;

            // Bisection runs only when the caller fixes neither the outlet water temperature nor
            // the fluid flow; otherwise a single calculation runs with what was given.
            bool uselp = input.WaterTempOut == 0 && input.CoilFluidFlow == 0 && par.CoilType != 3;

            double outletWaterTemp = 0;
            // Example: heater, air in 10 °C, water in 70 °C gives mintemp 11 and maxtemp 70, so
            // the first guess is Math.Round(40.5) = 40, since Math.Round rounds halves to even.
            if (par.CoilType != 3)
                outletWaterTemp = uselp ? Math.Round(mintemp + (maxtemp - mintemp) / 2) : input.WaterTempOut;

            int tryCounter = 0;
            // ci and co are reused across passes; each pass rewrites the inputs, and Compute
            // overwrites the output properties copied into co.
            global::Calterex.LordeRio.CoilInput ci = new global::Calterex.LordeRio.CoilInput();
            var co = new global::Calterex.LordeRio.CoilOutput();
            while (true)
            {
                // 2.3

                // 2.2 261003
                ci.CoilType = par.CoilType;

                // 2.0
                // 261009 162019 fld type legy grey water
                ci.FldID = input.CoilFluidType;

                // 262004 vizhozzaado
                if (input.CoilMixtureRatio > 0)
                    ci.FldMixtureRatio = input.CoilMixtureRatio;

                // 261002
                ci.ModeAtmosphericPressure = 0; // rendi levegonyomas

                ci.AirAtmosphericPressure = input.ExternalPressure; // belsolevgonyomas

                ci.ModeAirFlow = 0; // szamolo terfogat
                // Air flow is multiplied by 3.6 on the way in; fluid flow is scaled the same way,
                // and the returned fluid flow is divided by 3.6, so output flows come back in the
                // caller's unit.
                ci.AirVolumetricFlowInlet = input.AirFlow * 3.6;

                // 2.6
                // 181002
                ci.AirTemperatureInlet = input.AirTemperatureIn;

                // 2.6
                ci.ModeAirMoistureInlet = 0; // relativ paratartalom
                ci.AirHumidityInlet = input.AirHumidity;

                // 150111
                ci.GeometryID = par.GeometryId;

                // 181002
                ci.FinDistance = par.FinSpacing;

                // 150115
                ci.FinThickness = par.FinThickness;

                // 150116
                ci.FinMaterialID = par.FinsMaterial;

                ci.TubeMaterialID = par.TubeMaterial;

                // 150117
                ci.TubeThickness = par.TubeThickness;

                // 240100
                ci.TubeCount = par.NumberOfTubes;

                // 240200
                ci.RowCount = par.Rows;

                // 181002
                ci.Length = par.Length;

                // 280111
                ci.CircuitCount = par.Circuits;
                ci.ModePassOrCircuit = 0; // kor

                // wdloop-on kivul psedig nem lehet 0, de a biztonsag kedveert
                if (par.ConnectionIn != 0 && par.ConnectionOut != 0 && par.ConnectionMaterial != 0)
                {
                    // Manifold data is sent only when all three values are set; ParametersComplete
                    // supplies a default material, so normally the two diameters decide.
                    ci.ModeManifold = 1;
                    ci.ManifoldInletDiameter = par.ConnectionIn;
                    ci.ManifoldOutletDiameter = par.ConnectionOut;
                    ci.ManifoldMaterialID = par.ConnectionMaterial;
                }

                // 181002
                if (par.CoilType == 3) // evaporator
                {
                    // Evaporators take refrigerant temperatures instead of water temperatures, and
                    // with outletWaterTemp left at 0 no water outlet temperature is sent.
                    ci.FldTemperatureEvaporation = input.EvaporationTemperature;
                    ci.FldTemperatureSuperHeating = input.SuperHeatingTemperature;
                    ci.FldTemperatureSubCooling = input.SubCoolingTemperature;
                    ci.FldTemperatureCondensation = input.CondensationTemperature;
                }
                else 
                {
                    ci.FldTemperatureInlet = input.WaterTempIn;

                    // An outletWaterTemp of 0 is read as "no outlet temperature", so the fluid flow
                    // is given instead; a real outlet temperature of exactly 0 cannot be requested.
                    if (outletWaterTemp == 0)
                    {
                        // Mode 1 goes with a given inlet flow and mode 2 with a given outlet
                        // temperature.
                        ci.ModeFluidFlow = 1;
                        ci.FldVolumetricFlowInlet = input.CoilFluidFlow * 3.6;
                    }
                    else
                    {
                        // 2.8.1
                        // 261010
                        ci.ModeFluidFlow = 2;

                        // 241000
                        ci.FldTemperatureOutlet = outletWaterTemp;
                    }
                }

                // 2.4
                // 240302
                ci.Password = "LORDERIO_LICENSE_PASSWORD";

                // A new Coil is created on each pass. Failures inside reflection-invoked code
                // arrive wrapped, for example in TargetInvocationException, so one level is
                // unwrapped to report the inner message.
                try
                {
                    global::Calterex.LordeRio.Coil coil = new global::Calterex.LordeRio.Coil();
                    coil.Compute(ci, co);
                }
                catch (Exception ex)
                {
                    Exception e = ex.InnerException != null ? ex.InnerException : ex;
                    return new ComponentCalculationResult(ComponentCalculationStatus.Error, e.Message, 0);
                }

                // A positive ErrorNumber is a failure the library reports without throwing; its
                // description and number are passed through.
                if (co.ErrorNumber > 0)
                {
                    return new ComponentCalculationResult(ComponentCalculationStatus.Error, co.ErrorDescription, co.ErrorNumber);
                }

                if (!uselp)
                    break;

                // A positive dt means the leaving air is warmer than the target.
                double dt = co.AirTemperatureOutlet - input.AirTemperatureOut;
                // Stops when within 0.1 K of target, or when outletWaterTemp sits exactly 1 K from
                // the water inlet, the clamp limit reached below.
                if (Math.Abs(dt) < 0.1 || Math.Abs(outletWaterTemp - input.WaterTempIn) == 1)
                    break;

                //allitasuk maxot vagy minot                
                if (dt * sign > 0) maxtemp = outletWaterTemp;
                else mintemp = outletWaterTemp;

                // The bound on the side that overshot moves to the current guess, and the next
                // guess is the new midpoint. Continuing the example with a target of 30 °C: a
                // computed 32 °C gives dt 2 with sign +1, so maxtemp becomes 40 and the next guess
                // is 11 + 29 / 2 = 25.5.
                outletWaterTemp = mintemp + (maxtemp - mintemp) / 2;
                // The guess is kept at least 1 K from the water inlet, below it for a heater and
                // above it otherwise; landing exactly on that limit ends the loop on the next
                // pass.
                if (input.Type == CoilType.Heater) outletWaterTemp = Math.Min(input.WaterTempIn - 1, outletWaterTemp);
                else outletWaterTemp = Math.Max(input.WaterTempIn + 1, outletWaterTemp);


                // At most ten Compute runs. After the tenth, the newest guess is never computed,
                // and co keeps the tenth result.
                tryCounter++;
                if (tryCounter == 10)
                    break;
            }

            if (uselp)
            {
                // Within tolerance, the reported air temperature is snapped to the exact target;
                // otherwise the last computed value is reported.
                if (Math.Abs(co.AirTemperatureOutlet - input.AirTemperatureOut) < 0.1)
                    co.AirTemperatureOutlet = input.AirTemperatureOut;
            }

            output.CoilAirPressureDrop = co.AirPressureDrop;
            output.AirTemperature = co.AirTemperatureOutlet;
            output.AirVelocity = co.AirVelocity;
            output.AirHumidity = co.AirHumidityOutlet;

            // Capacity and fluid pressure drop are divided by 1000; for evaporators the manifold
            // pressure drop is reported instead of the tube-side one.
            output.PowerOutput = co.Capacity / 1000;

            output.WaterPressureDrop = par.CoilType == 3 ? co.FldPressureDropManifold / 1000 : co.FldPressureDrop / 1000;
            output.WaterVelocity = co.FldVelocityTubeLiquid;
            output.WaterFlow = co.FldVolumetricFlowInlet / 3.6;
            output.MassFlow = co.FldMassFlow;

            output.WaterTemepratureIn = co.FldTemperatureInlet;
            output.WaterTemepratureOut = co.FldTemperatureOutlet;

            output.CoilVolume = co.TubeInnerVolume;
            output.CoilVolume = co.TubeInnerVolume;
            output.CoilConnectionDiameter = co.ManifoldDiameterOutlet.ToString();
            output.CoilTubeMaterial = par.TubeMaterialName;
            output.CoilFinMaterial = par.FinMaterialName;

            output.CoilFinSpacing = par.FinSpacing;
            output.CoilNumberOfRows = par.Rows;

            output.CoilCode = par.Code;

            // The per-item correction factors read in AddParameter are applied last, to the final
            // output values.
            WaterCoilModule.ApplyCorrectionFactors(par.CorrectionFactors, output);
            return ComponentCalculationResult.Ok;
        }

        public override Component CreateComponent(int id, string code)
        {
			return new CoilParams(id, code);
		}

		/// <summary>
		/// Creates one instance when the type is first initialized; the Calterex constructor body
		/// is empty, so any effect comes from ComponentModule's constructor or field initializers.
		/// </summary>
		static Calterex() { new Calterex(); }

		protected Calterex() { }

        public override string CalculationModule { get { return "Calterex"; } }
        public override string Type { get { return "water coil"; } }
    
		/// <summary>
		/// Holds one catalogue item's coil data, parsed from name/value text pairs into the
		/// library's ids and dimensions.
		/// </summary>
		protected class CoilParams : Component
		{
			protected static Dictionary<string,int> _geometries;
			protected static Dictionary<string, int> _materials;
			protected static Dictionary<string, int> _coilTypes;
            internal static Dictionary<CoilType, int> _coilTypesFromEnum;

            public int GeometryId;
            public int NumberOfTubes;
            public int HeaderMaterial;
            public int TubeMaterial;
            public string TubeMaterialName;
            public int FinsMaterial;
            public string FinMaterialName;
            public double TubeThickness;
            public double FinThickness;
            public double FinSpacing;
            public int Length;
            public int Rows;
            public int Circuits;
            public int CoilType;
            public int ConnectionMaterial;
            public double ConnectionIn;
            public double ConnectionOut;

            /// <summary>
            /// Equality covers the geometry, tube count, header, tube and fin materials,
            /// thicknesses, fin spacing, length, rows, circuits and connection fields listed here.
            /// </summary>
            public override bool Equals(object obj)
            {
                CoilParams other = (CoilParams)obj;
				return other.GeometryId == GeometryId && other.NumberOfTubes == NumberOfTubes
                && other.HeaderMaterial == HeaderMaterial && other.TubeMaterial == TubeMaterial 
                && other.FinsMaterial == FinsMaterial
                && other.TubeThickness == TubeThickness && other.FinThickness == FinThickness && other.FinSpacing == FinSpacing
                && other.Length == Length && other.Rows == Rows && other.Circuits == Circuits 
                && other.ConnectionIn == ConnectionIn && other.ConnectionOut == ConnectionOut
                && other.ConnectionMaterial == ConnectionMaterial;
            }

            internal readonly CorrectionFactorSet CorrectionFactors = new CorrectionFactorSet();

            /// <summary>
            /// Names are matched case-insensitively and values are trimmed first. Geometry,
            /// material and coil type values must be keys in the static tables, or the dictionary
            /// lookup throws KeyNotFoundException; any unrecognised name is passed to the
            /// correction factor reader.
            /// </summary>
            public override void AddParameter(string name, string value)
			{
				value = value.Trim();
				switch (name.ToLower())
				{
					case "geometry":
						GeometryId = _geometries[ value ];
						break;

					case "tubes":
						NumberOfTubes = int.Parse(value);
						break;

					case "headermaterial":
						HeaderMaterial = _materials[ value ];
						break;

					case "tubematerial":
						TubeMaterial = _materials[ value ];
                        // The entered material text is kept so Calculate can report it in
                        // output.CoilTubeMaterial.
                        TubeMaterialName = value;
						break;

					case "finsmaterial":
						FinsMaterial = _materials[ value ];
                        FinMaterialName = value;
						break;

					case "tubethickness":
                        TubeThickness = StringFormat.ParseDouble( value );
						break;

					case "finthickness":
                        FinThickness = StringFormat.ParseDouble(value);
						break;

					case "finspacing":

						FinSpacing = StringFormat.ParseDouble(value);

						break;

					case "length":
						Length = int.Parse(value);
						break;

					case "rows":
						Rows = int.Parse(value);
						break;

					case "circuits":
						Circuits = int.Parse(value);
						break;

					case "coiltype":
						CoilType = _coilTypes[ value ];
						break;

					case "connectionin":
                        StringFormat.TryParseDouble( value, out ConnectionIn );
						break;

					case "connectionout":
                        StringFormat.TryParseDouble( value, out ConnectionOut );
						break;

					case "connectionmaterial":
						ConnectionMaterial = _materials[value];
						break;

                    default:
                        WaterCoilModule.ReadCorrectionFactors( CorrectionFactors, name, value );
                        break;
				}
			}

			/// <summary>
			/// If no connection material was given, evaporators default to Cu and every other type
			/// to Fe(Stainless); CoilType must already be set for the evaporator case to be
			/// detected.
			/// </summary>
			public override void ParametersComplete()
			{ 
                base.ParametersComplete(); 
                if( ConnectionMaterial == 0 )
                    ConnectionMaterial = CoilType == _coilTypes[ "Evaporator" ] ? _materials["Cu"] : _materials["Fe(Stainless)"];
			}
            public CoilParams(int id, string code) : base(id, code) { }

			static CoilParams()
			{
                // Every lookup table ignores case, so parameter values match regardless of
                // capitalisation.
                _geometries = new Dictionary<string, int>( StringComparer.OrdinalIgnoreCase );
                _materials = new Dictionary<string, int>( StringComparer.OrdinalIgnoreCase );
                _coilTypes = new Dictionary<string, int>( StringComparer.OrdinalIgnoreCase );
                _coilTypesFromEnum = new Dictionary<CoilType, int>();

				// Geometry names map to ids 1 to 55, which are passed to the library as
				// GeometryID.
				_geometries[ "M 25x19-3/8 C G" ] = 1;
				_geometries[ "M 25x19-3/8 C S" ] = 2;
				_geometries[ "M 25x19-3/8 F G" ] = 3;
				_geometries[ "M 25x19-3/8 F S" ] = 4;

				_geometries[ "F 25x22-3/8 C G" ] = 5;
				_geometries[ "F 25x22-3/8 C S" ] = 6;
				_geometries[ "F 25x22-3/8 F G" ] = 7;
				_geometries[ "F 25x22-3/8 F S" ] = 8;
				_geometries[ "F 25x22-3/8 L G" ] = 9;
				_geometries[ "F 25x22-3/8 L S" ] = 10;

				_geometries[ "F 25x22-5/16 C G" ] = 11;
				_geometries[ "F 25x22-5/16 C S" ] = 12;
				_geometries[ "F 25x22-5/16 F G" ] = 13;
				_geometries[ "F 25x22-5/16 F S" ] = 14;
				_geometries[ "F 25x22-5/16 L G" ] = 15;
				_geometries[ "F 25x22-5/16 L S" ] = 16;

				_geometries[ "M 25x22-3/8 C G" ] = 17;
				_geometries[ "M 25x22-3/8 C S" ] = 18;
				_geometries[ "M 25x22-3/8 F G" ] = 19;
				_geometries[ "M 25x22-3/8 F S" ] = 20;
				_geometries[ "M 25x22-3/8 L G" ] = 21;
				_geometries[ "M 25x22-3/8 L S" ] = 22;

                _geometries[ "M 25x12-3/8 C S" ] = 23;
				_geometries[ "M 25x12-3/8 F G" ] = 24;
				_geometries[ "M 25x12-3/8 F S" ] = 25;
				_geometries[ "M 25x12-3/8 L G" ] = 26;
				_geometries[ "M 25x12-3/8 L S" ] = 27;

				_geometries[ "M 25x25-3/8 C S" ] = 28;
				_geometries[ "M 25x25-3/8 F G" ] = 29;
				_geometries[ "M 25x25-3/8 F S" ] = 30;
				_geometries[ "M 25x25-3/8 L G" ] = 31;
				_geometries[ "M 25x25-3/8 L S" ] = 32;

				_geometries[ "F 32x28-1/2 C G" ] = 33;
				_geometries[ "F 32x28-1/2 C S" ] = 34;
				_geometries[ "F 32x28-1/2 F G" ] = 35;
				_geometries[ "F 32x28-1/2 F S" ] = 36;

				_geometries[ "F 32x28-3/8 C G" ] = 37;
				_geometries[ "F 32x28-3/8 C S" ] = 38;
				_geometries[ "F 32x28-3/8 F G" ] = 39;
				_geometries[ "F 32x28-3/8 F S" ] = 40;

				_geometries[ "F 32x28-1/2 TES G" ] = 41;
				_geometries[ "F 32x28-1/2 TES S" ] = 42;

				_geometries[ "F 38x33-1/2 C G" ] = 43;
				_geometries[ "F 38x33-1/2 C S" ] = 44;
				_geometries[ "F 38x33-1/2 F G" ] = 45;
				_geometries[ "F 38x33-1/2 F S" ] = 46;

				_geometries[ "F 38x33-5/8 C S" ] = 47;
				_geometries[ "F 38x33-5/8 F S" ] = 48;
				_geometries[ "F 38x66-5/8 F S" ] = 49;

				_geometries[ "M 40x35-1/2 C G" ] = 50;
				_geometries[ "M 40x35-1/2 C S" ] = 51;
				_geometries[ "M 40x35-1/2 F G" ] = 52;
				_geometries[ "M 40x35-1/2 F S" ] = 53;

				_geometries[ "M 40x35-5/8 C S" ] = 54;
				_geometries[ "M 40x35-5/8 F S" ] = 55;

				_materials[ "Al" ] = 1;
				_materials[ "Cu" ] = 2;
				_materials[ "Al(Epoxy)" ] = 3;
				_materials[ "Al(Hydrophilic)" ] = 4;
				_materials[ "Fe" ] = 5;
				_materials[ "Fe(Stainless)" ] = 6;
				_materials[ "Fe(Galvanized)" ] = 7;

				// The ids for named coil types and for the CoilType enum agree, so Calculate can
				// compare a requested type with a stored one; 3 is the evaporator id tested there.
				_coilTypes[ "Heater" ] = 1;
				_coilTypes[ "Cooler" ] = 2;
				_coilTypes[ "Evaporator" ] = 3;
				_coilTypes[ "Condenser" ] = 4;

                _coilTypesFromEnum[madam.selection.component.waterCoil.CoilType.Heater] = 1;
                _coilTypesFromEnum[madam.selection.component.waterCoil.CoilType.Cooler] = 2;
                _coilTypesFromEnum[madam.selection.component.waterCoil.CoilType.Evaporator] = 3;
                _coilTypesFromEnum[madam.selection.component.waterCoil.CoilType.Condenser] = 4;
			}
		}
	}
}
