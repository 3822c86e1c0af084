using System;
using System.Globalization;

namespace madam.selection.component.filter
{
	/// <summary>
	/// Air filter of a unit. Its pressure drop grows with the square of the air flow from the
	/// filter's reference point; the dimensioning drop lies between the initial and the terminal
	/// drop, at the share its module gives (0.5: their mean).
	/// </summary>
	public abstract class Filter : ComponentModule, IFilter
	{
		protected Filter()
		{
		}

		public override string CalculationModule
		{
			get { return "SI"; }
		}

		public ComponentCalculationResult Calculate(int itemId, double airFlow, out FilterOutput output)
		{
			output = new FilterOutput();

			ItemComponent item = GetComponent(itemId, 0);
			if (item == null) return ComponentCalculationResult.ItemNotSupported;

			if (airFlow < 0) return ComponentCalculationResult.InputError;

			FilterData filter = (FilterData)item.Component;
			// l/s to m³/s, the unit of the reference air flow; sizes are in mm.
			airFlow /= 1000d;
			output.Width = filter.Width;
			output.Height = filter.Height;
			output.Depth = filter.Depth;
			output.AirVelocity = airFlow / (filter.Width / 1000d * filter.Height / 1000d);
			output.AirPressureDropStarting = filter.Pressure / Math.Pow(filter.Airflow, 2) * Math.Pow(airFlow, 2);
			output.AirPressureDropTerminal = filter.Terminal;
			output.AirPressureDropDesign = output.AirPressureDropStarting + filter.DesignShare * (filter.Terminal - output.AirPressureDropStarting);

			return ComponentCalculationResult.Ok;
		}

		public class FilterData : Component
		{
			public readonly double DesignShare;
			public double Width = 0;
			public double Height = 0;
			public double Depth = 0;
			public double Airflow = 0;
			public double Pressure = 0;
			public double Terminal = 0;

			/// <summary>
			/// designShare places the dimensioning pressure drop between the initial (0) and the
			/// terminal drop (1).
			/// </summary>
			public FilterData(int id, string code, double designShare)
				: base(id, code)
			{
				DesignShare = designShare;
			}

			/// <summary>
			/// Sizes in mm, the reference air flow in m³/s with its initial pressure drop, and the
			/// terminal pressure drop in Pa; other names are ignored.
			/// </summary>
			public override void AddParameter(string name, string value)
			{
				switch (name)
				{
					case "width":
						Width = Parse(value);
						break;
					case "height":
						Height = Parse(value);
						break;
					case "depth":
						Depth = Parse(value);
						break;
					case "airflow":
						Airflow = Parse(value);
						break;
					case "pressure":
						Pressure = Parse(value);
						break;
					case "terminal":
						Terminal = Parse(value);
						break;
				}
			}

			protected static double Parse(string value)
			{
				return double.Parse(value, NumberFormatInfo.InvariantInfo);
			}
		}
	}
}
