/*
 * Heat exchanger types, where None (0) is the default.
 */
using madam.util;
using DalneZa;

namespace madam.selection.component.heatExchanger
{
    /// <summary>
    /// The format data builds names as {enum}_{value}, upper-cased and split at camel-case humps,
    /// so by that pattern Rotary reads EXCHANGER_TYPE_ROTARY.
    /// </summary>
    [ExportW32(Data = "<format type=\"enum\" pattern=\"{enum}_{value}\" case=\"upper\"><enum match=\"([a-z])([A-Z][a-z]*)\" replace=\"$1_$2\"/><value match=\"([a-z])([A-Z][a-z]*)\" replace=\"$1_$2\"/></format>")]
    [System.ComponentModel.Description("Heat exchanger types")]
    public enum ExchangerType
    {
        None = 0,
        Rotary = 1,
        Plate = 2,
    }
}
