namespace madam.selection.component.heatExchanger
{
    public interface IExchangerOutput
    {
        /// <summary>
        /// Most members are write-only: the calculator fills them and the caller reads them through
        /// its own type.
        /// </summary>
        double ExchangerTempSupply { set; }

        double ExchangerTempExhaust { set; }

        /// <summary>
        /// Distinct from the EN 308 value below, which follows that standard's definition.
        /// </summary>
        double ExchangeEfficiencySupply { set; }

        /// <summary>
        /// Temperature efficiency defined in EN 308
        /// </summary>
        double ExchangeEfficiencySupplyEN308 { set; }

        /// <summary>
        /// Supply pressure drop in Pa
        /// </summary>
        double AirPressureDropSupply { get; set; }

        /// <summary>
        /// Exhaust pressure drop in Pa
        /// </summary>
        double AirPressureDropExhaust { get; set; }

        double AirRelativeHumiditySupply { set; }

        double AirRelativeHumidityExhaust { set; }

        double ExchangerTransferredPower { set; }

        double ExchangerCondensate { set; }

        /// <summary>
        /// Set by the calculator to report which exchanger kind produced the result.
        /// </summary>
        ExchangerType ExchangerType { set; }
    }
}
