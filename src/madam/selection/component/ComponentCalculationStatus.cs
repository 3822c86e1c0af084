using System.ComponentModel;

namespace madam.selection.component
{
    /// <summary>
    /// Reports a status of the calculation.
    /// </summary>
    public enum ComponentCalculationStatus
    {
        /// <summary>
        /// No errors - output set was succesfully calculated.
        /// </summary>
        Ok,
        /// <summary>
        /// Component calculation failed because it does not support the product.
        /// </summary>
        ItemNotSupported,
        /// <summary>
        /// Calculation failed due to invalid input data.
        /// </summary>
        InputError,
        /// <summary>
        /// Non-fatal errors occured (calculation succeeded, output is valid).
        /// </summary>
        Warning,
        /// <summary>
        /// Calculation failed due to internal error.
        /// </summary>
        Error
    }

    
}
