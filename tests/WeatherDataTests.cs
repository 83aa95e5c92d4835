/*
 * Checks WeatherData as hourly series indexed by a day from 0 to 364 and an hour from 0 to 23.
 * Setters return false and getters return 0 outside that range. Sub-hourly getters interpolate
 * linearly between an hour and the next, wrapping past midnight and past day 364 into day 0, and
 * wind direction takes the shorter way round. Pre-sub-hourly radiation reads the same curve half
 * an hour later, and averaged radiation sums direct and diffuse over a window of days centred on
 * the given one. The last test reads station data from a zeroed native struct the test fills.
 */
namespace Services.Tests
{
	using System;
	using System.Runtime.InteropServices;
	using System.Text;
	using Autodesk.Ecotect.EcotectServices;
	using Xunit;

	public unsafe class WeatherDataTests
	{
		/// <summary>
		/// Day 100: direct 100 and 200, diffuse 50 and 60, at 12:00 and 13:00.
		/// </summary>
		private static void SetNoonRadiation(WeatherData weather)
		{
			weather.setHourlyDirectRad(100, 12, 100.0f);
			weather.setHourlyDirectRad(100, 13, 200.0f);
			weather.setHourlyDiffuseRad(100, 12, 50.0f);
			weather.setHourlyDiffuseRad(100, 13, 60.0f);
		}

		[Fact]
		public void EachHourlySeriesIsStoredAndReadBack()
		{
			using (WeatherData weather = new WeatherData())
			{
				Assert.True(weather.setHourlyTemp(200, 13, 21.3f));
				Assert.True(weather.setHourlyDiffuseRad(200, 13, 120.5f));
				Assert.True(weather.setHourlyDirectRad(200, 13, 640.0f));
				Assert.True(weather.setHourlyHumidity(200, 13, 55.5f));
				Assert.True(weather.setHourlyWindSpeed(200, 13, 3.6f));
				Assert.True(weather.setHourlyWindDirection(200, 13, 270));
				Assert.True(weather.setHourlyCloud(200, 13, 4.5f));
				Assert.True(weather.setHourlyRain(200, 13, 1.2f));

				Assert.Equal(21.3f, weather.getHourlyTemp(200, 13), 4);
				Assert.Equal(120.5f, weather.getHourlyDiffuseRad(200, 13), 4);
				Assert.Equal(640.0f, weather.getHourlyDirectRad(200, 13), 4);
				Assert.Equal(55.5f, weather.getHourlyHumidity(200, 13), 4);
				Assert.Equal(3.6f, weather.getHourlyWindSpeed(200, 13), 4);
				Assert.Equal(270, weather.getHourlyWindDirection(200, 13));
				Assert.Equal(4.5f, weather.getHourlyCloud(200, 13), 4);
				Assert.Equal(1.2f, weather.getHourlyRain(200, 13), 4);
				// Hour 14 was never set, so it reads as 0.
				Assert.Equal(0.0f, weather.getHourlyTemp(200, 14));

				Assert.False(weather.setHourlyTemp(365, 0, 1.0f));
				Assert.False(weather.setHourlyRain(-1, 0, 1.0f));
				// Day 365 and hour 24 lie past the last index, and -1 lies before the first.
				Assert.False(weather.setHourlyWindDirection(0, 24, 90));
				Assert.Equal(0.0f, weather.getHourlyTemp(365, 13));
				Assert.Equal(0, weather.getHourlyWindDirection(200, -1));
			}
		}

		[Fact]
		public void SubHourlyValuesLieBetweenTheHours()
		{
			using (WeatherData weather = new WeatherData())
			{
				weather.setHourlyTemp(10, 5, 10.0f);
				weather.setHourlyTemp(10, 6, 20.0f);
				// 10 + 0.25 x (20 - 10) = 12.5.
				Assert.Equal(12.5f, weather.getSubHourlyTemperature(10, 5.25f), 4);

				// Across midnight and across the year's end.
				weather.setHourlyHumidity(10, 23, 40.0f);
				weather.setHourlyHumidity(11, 0, 80.0f);
				Assert.Equal(60.0f, weather.getSubHourlyHumidity(10, 23.5f), 4);
				weather.setHourlyRain(364, 23, 2.0f);
				weather.setHourlyRain(0, 0, 6.0f);
				// Day 364 hour 23 runs into day 0 hour 0: 2 + 0.25 x (6 - 2) = 3.
				Assert.Equal(3.0f, weather.getSubHourlyRainfall(364, 23.25f), 4);

				// Total = direct + diffuse: (100 + 200) / 2 + (50 + 60) / 2 at 12:30.
				SetNoonRadiation(weather);
				Assert.Equal(205.0f, weather.getSubHourlyTotalRadiation(100, 12.5f), 3);

				// 350 to 10 degrees goes through north.
				weather.setHourlyWindDirection(50, 3, 350);
				weather.setHourlyWindDirection(50, 4, 10);
				// 350 to 10 is a 20 degree turn through north, so halfway is 360, reported as 0.
				Assert.Equal(0, weather.getSubHourlyWindDirection(50, 3.5f));
				// A quarter of the way is 350 + 5 = 355.
				Assert.Equal(355, weather.getSubHourlyWindDirection(50, 3.25f));

				Assert.Equal(0.0f, weather.getSubHourlyTemperature(365, 5.0f));
			}
		}

		[Fact]
		public void PreSubHourlyRadiationStandsHalfAnHourEarlier()
		{
			using (WeatherData weather = new WeatherData())
			{
				SetNoonRadiation(weather);
				// The value at 12:00 equals the sub-hourly value at 12:30, midway between 100 and
				// 200.
				Assert.Equal(150.0f, weather.getPreSubHourlyDirectRadiation(100, 12.0f), 3);
				Assert.Equal(55.0f, weather.getPreSubHourlyDiffuseRadiation(100, 12.0f), 3);
				Assert.Equal(205.0f, weather.getPreSubHourlyTotalRadiation(100, 12.0f), 3);
				// Read as 12:45: 100 + 0.75 x 100 = 175.
				Assert.Equal(175.0f, weather.getPreSubHourlyDirectRadiation(100, 12.25f), 3);
			}
		}

		[Fact]
		public void RadiationIsAveragedOverDaysRoundTheYear()
		{
			using (WeatherData weather = new WeatherData())
			{
				// Three days centred on day 0: days 364, 0 and 1.
				weather.setHourlyDirectRad(364, 12, 100.0f);
				weather.setHourlyDirectRad(0, 12, 150.0f);
				weather.setHourlyDiffuseRad(0, 12, 50.0f);
				weather.setHourlyDirectRad(1, 12, 300.0f);
				// The totals of direct plus diffuse are 100, 150 + 50 and 300, averaging 600 / 3 =
				// 200.
				Assert.Equal(200.0f, weather.getAveragedRadiation(0, 12, 3), 3);
				// A count of 0 is expected to give the same 200.
				Assert.Equal(200.0f, weather.getAveragedRadiation(0, 12, 0), 3);

				// Thirty days from day 350 to day 14: day 15 is left out.
				weather.setHourlyDirectRad(350, 12, 300.0f);
				weather.setHourlyDirectRad(15, 12, 3000.0f);
				// The default window covers days 350 to 364 and 0 to 14, 15 days each; the sum 300
				// + 100 + 200 + 300 = 900 divided by 30 gives 30.
				Assert.Equal((100.0f + 200.0f + 300.0f + 300.0f) / 30.0f, weather.getAveragedRadiation(0, 12), 3);
			}
		}

		[Fact]
		public void StationReadFromNativeDataACallerFilled()
		{
			EWeatherData* data = (EWeatherData*)NativeMemory.AllocZeroed((nuint)sizeof(EWeatherData));
			// The zeroed allocation supplies the terminating zero after the ASCII bytes in each
			// 64-byte field.
			Encoding.ASCII.GetBytes("GATWICK", new Span<byte>(data->m_szName, 64));
			Encoding.ASCII.GetBytes("UK", new Span<byte>(data->m_szState, 64));
			data->m_fLatitude = (float)(51.15 * Math.PI / 180.0);
			data->m_fLongitude = (float)(-0.18 * Math.PI / 180.0);
			data->m_fTimeZone = 0.0f;
			data->m_fAltitude = 62.0f;

			using (WeatherData weather = new WeatherData(data, true))
			{
				Assert.Equal("GATWICK", weather.getName());
				Assert.Equal("UK", weather.getState());
				Assert.Equal(51.15f, weather.getLatitudeInDegrees(), 3);
				// 51.15 x pi / 180 = 0.89273 rad.
				Assert.Equal(0.89273f, weather.getLatitudeInRadians(), 4);
				Assert.Equal(-0.18f, weather.getLongitudeInDegrees(), 3);
				// -0.18 x pi / 180 = -0.0031416 rad.
				Assert.Equal(-0.0031416f, weather.getLongitudeInRadians(), 5);
				Assert.Equal(0.0f, weather.getTimeZone());
				Assert.Equal(62.0f, weather.getAltitude());
			}
		}
	}
}
