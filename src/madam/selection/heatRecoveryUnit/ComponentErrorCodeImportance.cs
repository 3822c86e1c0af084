using System;
using System.Collections.Generic;
using System.Linq;

namespace madam.selection.heatRecoveryUnit
{
    /// <summary> Common error codes for all components</summary>
    /// <remarks>
    /// Most of the error codes are used for heating and cooling coils but HeatRecovery is
    /// treated within this dll and also might give some of the following error codes.
    /// For explenations of the error codes see the definition of
    /// DalneZa.coil.AddCalculationResult.ComponentErrorCode
    /// </remarks>
    public class ComponentErrorCodeImportance
    {
        /// <summary>protected constructor to avoid instatniation of this class, it have only static methods and variables.</summary>
        protected ComponentErrorCodeImportance()
        {
        }

        /// <summary>
        /// Check error codes given from HeatExchanger and other component to find out wich one is the most important to report back
        /// </summary>
        /// <param name="codes">Errorcodes to compare between</param>
        /// <returns>The code that we found that is the most important </returns>
        /// <remarks>
        /// In example ChilledWaterTemperatureTooLow and ChilledWaterTemperatureTooHigh may exist at the same time and
        /// they are the same importance level. We need to select one of them and then we omit the other one to simplify for
        /// cutomer and program that use this code.
        /// 
        /// The error codes thar are not problemetical, but needs to be reported are. ElectricHeaterPowerTooLow (selected power might be higher)
        /// </remarks>
        public static ComponentErrorCode GetMostImportant(params ComponentErrorCode[] codes)
        {
            // Copied so IndexOf can rank codes by their position in the importance table. A lower
            // index means more important.
            List<ComponentErrorCode> importanceList = new List<ComponentErrorCode>(codeImportance);
            // Starts past every valid index, so the first listed code found always replaces the
            // default.
            int retIndex = importanceList.Count + 1;
            // Fallback when no code is in the table. An empty array throws here, and so does a
            // null array, so callers must pass at least one code.
            ComponentErrorCode retCode = codes[0];

            foreach (ComponentErrorCode code in codes)
            {
                int index = importanceList.IndexOf(code);

                // Codes missing from the table (index -1) are never chosen over a listed one. The
                // strict comparison keeps the earliest of two equal codes. Example: {Ok,
                // FluidFlowOutOfRange, InvalidInput} gives InvalidInput, at index 1.
                if (index >= 0 && index < retIndex)
                {
                    retIndex = index;
                    retCode = code;
                }
            }
            // Returns one of the given codes, never a code that was not passed in.
            return retCode;
        }

        /// <summary>Importance of the error code from most important to less. </summary>
        /// <remarks> Note that we need to place InternalError first even if it not exists in useful code order. </remarks>
        protected static ComponentErrorCode[] codeImportance = { ComponentErrorCode.InternalError,
                                                               ComponentErrorCode.InvalidInput,
                                                               ComponentErrorCode.ProductUnsupported,
                                                               ComponentErrorCode.ElectricHeaterPowerTooLow,
                                                               ComponentErrorCode.FluidFlowOutOfRange,
                                                               ComponentErrorCode.CoilCapacityTooLow,
                                                               ComponentErrorCode.FluidPressureDropTooHigh,
                                                               ComponentErrorCode.Ok
                                                             };
    }
}
