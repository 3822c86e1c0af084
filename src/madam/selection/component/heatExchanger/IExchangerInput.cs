/*
 * Read-only airflow, temperature and humidity for both the supply and exhaust sides of a heat
 * exchanger, plus external pressure.
 */
namespace madam.selection.component.heatExchanger
{
    public interface IExchangerInput
    {
        double AirFlowSupply { get; }

        double AirFlowExhaust { get; }

        double AirTempSupply { get; }

        double AirTempExhaust { get; }

        double AirHumiditySupply { get; }

        double AirHumidityExhaust { get; }

        double ExternalPressure { get; }


    }
}
