namespace Example
{
	using System;
	using System.Globalization;
	using Autodesk.Ecotect.EcotectServices;

	/// <summary>
	/// The sun at a place, day and time, as a caller of the library finds it:
	/// dotnet run --project example -- LAT LON MONTH DAY HOUR
	/// (latitude and longitude in degrees, month 0..11, day of the month, hour of the clock 0..24).
	/// </summary>
	public static class Program
	{
		public static void Main(string[] args)
		{
			double[] values = Array.ConvertAll(args, arg => double.Parse(arg, CultureInfo.InvariantCulture));
			int month = (int)values[2];

			using (SolarPositionNew sun = new SolarPositionNew())
			{
				if (!sun.isValidMonth(month))
				{
					Console.WriteLine("Month " + month + " is not a month: give 0 (January) to 11 (December).");
					return;
				}
				sun.setLocation(values[0] * Math.PI / 180.0, values[1] * Math.PI / 180.0);
				sun.setDayOfTheYear(sun.getDayOfTheYear(month, (int)values[3]), values[4]);

				Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
					"{0} {1}, {2:0.00} h: sun altitude {3:0.0} deg, azimuth {4:0.0} deg; sunrise {5:0.00} h, sunset {6:0.00} h, {7:0.00} daylight hours",
					sun.getMonthName(month), values[3], values[4], sun.getSolarAltitudeInDegrees(), sun.getSolarAzimuthInDegrees(),
					sun.getSunriseTime(), sun.getSunsetTime(), sun.getDaylightHours()));
			}
		}
	}
}
