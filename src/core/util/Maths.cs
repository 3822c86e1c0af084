/*
 * Linear interpolation over a table of ascending inputs and matching outputs, clamped to the end
 * outputs outside the table's range.
 */
using core.db;

namespace core.util
{
	public class Maths
	{

		public static double Interpolate(double[] inputVector, double[] outputVector, double inputValue)
		{
			if (inputValue <= inputVector[0])
				return outputVector[0];
			else if (inputValue >= inputVector[inputVector.Length - 1])
				return outputVector[inputVector.Length - 1];
			else
			{
				for (int i = 1; i < inputVector.Length; i++)
				{
					if (inputValue <= inputVector[i])
					{
						// Inputs {0,10}, outputs {0,100}, value 4 gives 0 + 100/10*4 = 40.
						return outputVector[i - 1] + (outputVector[i] - outputVector[i - 1]) / (inputVector[i] - inputVector[i - 1]) * (inputValue - inputVector[i - 1]);
					}
				}
				return 0.0;
			}
		}
	}
}
