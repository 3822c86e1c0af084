/*
 * Declares the sides on which heat-exchanger condensation can occur, plus helpers for its
 * correction factors, whose only key scales both the supply and the exhaust air pressure drop.
 */
using core.util;

using madam.selection.component;

namespace madam.selection.component.heatExchanger
{
	public enum HeatExchangerCondensation
	{
		None,
		Supply,
		Exhaust,
	}

    public class HeatExchangerModule
    {
        internal static void ReadCorrectionFactors( CorrectionFactorSet set, string param, string value )
        {
            // Tries each known key in turn and stops at the first one the set accepts; a parameter
            // no key accepts is ignored.
            foreach( string tryKey in CorrectionFactors.All )
                if( set.TryRead( null, tryKey, param, value ) )
                    return;
        }
        internal static void ApplyCorrectionFactors( CorrectionFactorSet set, IExchangerOutput result )
        {
            result.AirPressureDropSupply = set.Apply( CorrectionFactors.AirPressureDrop, result.AirPressureDropSupply );
            result.AirPressureDropExhaust = set.Apply( CorrectionFactors.AirPressureDrop, result.AirPressureDropExhaust );
        }

        protected class CorrectionFactors
        {
            public static string[] All = {AirPressureDrop};

            public const string AirPressureDrop = "air-pressure-drop";
        }
    }
}
