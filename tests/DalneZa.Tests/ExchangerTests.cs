using madam.selection.component.heatExchanger;
using Xunit;

namespace DalneZa.Tests
{
	public class ExchangerTests
	{
		/// <summary>
		/// The input of WorkingPointTests with the summer temperatures too.
		/// </summary>
		private static HRU_INPUT Input(string itemNumber)
		{
			HRU_INPUT input = WorkingPointTests.Input(itemNumber);
			input.AirTemperatureSummerFresh = 28;
			input.AirRelativeHumiditySummerFresh = 45;
			input.AirTemperatureSummerExtract = 24;
			input.AirRelativeHumiditySummerExtract = 50;
			return input;
		}

		/// <summary>
		/// Checks what every exchanger module gives in winter and summer.
		/// </summary>
		private static HRU_OUTPUT Exchanger(string itemNumber, ExchangerType type)
		{
			HRU_OUTPUT output;
			Assert.Equal((int)ErrorCode.ALL_OK, WorkingPointTests.Run(Input(itemNumber), out output));
			Assert.Equal(0, output.ExchangerErrorCode);
			Assert.Equal(type, output.ExchangerType);

			Assert.InRange(output.ExchangerRecoveryEfficiencyWinter, 40, 95);
			Assert.InRange(output.ExchangerRecoveryEfficiencyEN308Winter, 40, 95);
			Assert.InRange(output.ExchangerTemperatureSupplyWinter, -10, 22);
			Assert.InRange(output.ExchangerTemperatureExtractWinter, -10, 22);
			Assert.InRange(output.ExchangerAirRelativeHumiditySupplyWinter, 1, 100);
			Assert.InRange(output.ExchangerAirRelativeHumidityExtractWinter, 30, 100);
			Assert.True(output.ExchangerPressureDropSupplyWinter > 0 && output.ExchangerPressureDropExtractWinter > 0);
			Assert.True(output.ExchangerTransferredPowerWinter > 1);

			Assert.InRange(output.ExchangerRecoveryEfficiencySummer, 40, 95);
			Assert.InRange(output.ExchangerTemperatureSupplySummer, 24, 28);
			Assert.InRange(output.ExchangerTemperatureExtractSummer, 24, 28);
			Assert.True(output.ExchangerTransferredPowerSummer < output.ExchangerTransferredPowerWinter);

			// The fans carry the exchanger, casing and clean filter drops on top of the work point.
			Assert.Equal(output.AirPressureSupplyCompensated + output.CasingPressureDrop + output.FilterInitialPressureDropSupply + output.ExchangerPressureDropSupplyWinter,
				output.FanStaticPressureSupply, 6);
			return output;
		}

		/// <summary>
		/// Checks the winter condensate, g/min, against the water that the extract air loses in
		/// the exchanger, within a factor of two.
		/// </summary>
		private static void CondensateIsWaterLostByExtract(HRU_OUTPUT output)
		{
			double inlet = madam.selection.Thermodynamics.RelativeToAbsoluteHumidity(22, 101325, 0.3);
			double outlet = madam.selection.Thermodynamics.RelativeToAbsoluteHumidity(output.ExchangerTemperatureExtractWinter, 101325,
				output.ExchangerAirRelativeHumidityExtractWinter / 100);
			double water = 0.3 * madam.selection.Thermodynamics.MoistAirDensity(22, 101325, 0.3) * (inlet - outlet) * 1000 * 60;
			Assert.InRange(output.ExchangerCondensateWinter, water / 2, water * 2);
		}

		[Fact]
		public void PlateExchanger()
		{
			CondensateIsWaterLostByExtract(Exchanger("4853", ExchangerType.Plate));
		}

		[Fact]
		public void CrossFlowExchanger()
		{
			CondensateIsWaterLostByExtract(Exchanger("HRU-200", ExchangerType.Plate));
		}

		[Fact]
		public void RotaryExchanger()
		{
			Exchanger("HRU-300", ExchangerType.Rotary);
		}

		[Fact]
		public void ColderWinterTransfersMorePower()
		{
			HRU_INPUT input = WorkingPointTests.Input("HRU-200");
			HRU_OUTPUT mild, cold;

			WorkingPointTests.Run(input, out mild);
			input.AirTemperatureWinterFresh = -20;
			WorkingPointTests.Run(input, out cold);

			Assert.True(cold.ExchangerTransferredPowerWinter > mild.ExchangerTransferredPowerWinter + 1);
		}

		[Fact]
		public void TwoExchangersTransferThePowerOfBoth()
		{
			HRU_OUTPUT output;
			WorkingPointTests.Run(WorkingPointTests.Input("HRU-400"), out output);

			// Half the air through each of two exchangers: the power warms all the supply air.
			double supplyHeat = 0.3 * madam.selection.Thermodynamics.MoistAirDensity(-10, 101325, 0.8) * 1.006
				* (output.ExchangerTemperatureSupplyWinter - -10);
			Assert.InRange(output.ExchangerTransferredPowerWinter, supplyHeat * 0.98, supplyHeat * 1.02);
			// The condensate, too, is that of all the extract air.
			CondensateIsWaterLostByExtract(output);
		}

		[Fact]
		public void ListedItemsGetHigherExchangerPressureDrops()
		{
			HRU_OUTPUT listed, other;

			// 4853 is in RaisedPressureDropItemList; HRU-500 has the same exchanger at the same flows.
			WorkingPointTests.Run(WorkingPointTests.Input("4853"), out listed);
			HRU_INPUT input = WorkingPointTests.Input("HRU-500");
			input.ItemVersion = 1;
			WorkingPointTests.Run(input, out other);

			Assert.True(other.ExchangerPressureDropSupplyWinter > 0);
			Assert.Equal(other.ExchangerPressureDropSupplyWinter * 1.15, listed.ExchangerPressureDropSupplyWinter, 6);
			Assert.Equal(other.ExchangerPressureDropExtractWinter * 1.15, listed.ExchangerPressureDropExtractWinter, 6);
		}

		[Fact]
		public void RefusedInputIsAComponentError()
		{
			// Without HRU_INPUT.Init the atmospheric pressure is 0, which every library refuses.
			foreach (string itemNumber in new[] { "4853", "HRU-200", "HRU-300" })
			{
				HRU_INPUT input = WorkingPointTests.Input(itemNumber);
				input.ExternalPressure = 0;
				HRU_OUTPUT output;

				Assert.Equal((int)ErrorCode.OTHER_ERROR, WorkingPointTests.Run(input, out output));
				Assert.Equal((int)madam.selection.heatRecoveryUnit.ComponentErrorCode.InternalError, output.ExchangerErrorCode);
				Assert.StartsWith("At least one the component's calculation finished abnormally", output.InnerErrorMessage);
			}
		}
	}
}
