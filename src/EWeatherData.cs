/*
 * Holds one year of hourly weather for a station in a native record, read and written by series
 * index. Each value is stored as a 16-bit integer in tenths of its unit, so setters round the
 * value times ten and getters divide by ten; wind direction is kept in whole degrees. Whole-hour
 * accessors check the day and hour and return 0 or false when they are out of range. The
 * sub-hourly and averaged readers interpolate or average through Stored, which wraps hour numbers
 * round the year, so the year's last hour is followed by its first.
 */
namespace Autodesk.Ecotect.EcotectServices
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// The native weather data of one year: a station and 365 x 24 hourly records of eight 16-bit
	/// values, each in tenths of its unit but wind direction in whole degrees. 140304 of the 141592
	/// bytes the wrapper allocates.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct EWeatherData
	{
		/// <summary>
		/// There are 365 days only, with no room for a leap day.
		/// </summary>
		public const int DayCount = 365;
		public const int HourCount = 24;
		public const int SeriesCount = 8;

		/// <summary>
		/// Fixed 64-byte strings; getName and getState return pointers into this record.
		/// </summary>
		public fixed sbyte	m_szName[64];
		public fixed sbyte	m_szState[64];
		/// <summary>
		/// In radians, since the degree getters multiply by c_fDegrees.
		/// </summary>
		public float		m_fLatitude;
		public float		m_fLongitude;
		public float		m_fTimeZone;
		public float		m_fAltitude;
		/// <summary>
		/// Record (day * 24 + hour) holds temperature, diffuse and direct radiation, humidity, wind
		/// speed, wind direction, cloud and rain, in that order.
		/// </summary>
		public fixed short	m_nHourly[DayCount * HourCount * SeriesCount];
	}

	internal static unsafe partial class Module1
	{
		/// <summary>
		/// Offsets of each series within one eight-value record, in the order m_nHourly holds them.
		/// </summary>
		private const int c_nTemperature = 0, c_nDiffuse = 1, c_nDirect = 2, c_nHumidity = 3;
		private const int c_nWindSpeed = 4, c_nWindDirection = 5, c_nCloud = 6, c_nRain = 7;

		private static bool IsValidHour(int day, int hour)
		{
			// Accepts days 0..364 and hours 0..23.
			return day >= 0 && day < EWeatherData.DayCount && hour >= 0 && hour < EWeatherData.HourCount;
		}

		/// <summary>
		/// The stored value of one series at an hour counted from the year's start, wrapping round
		/// the year.
		/// </summary>
		private static short Stored(EWeatherData* p, int series, int hourOfYear)
		{
			int hours = EWeatherData.DayCount * EWeatherData.HourCount;
			// The double modulo keeps negative hours in range: -1 becomes 8759, the year's last
			// hour, and 8760 becomes 0.
			return p->m_nHourly[((hourOfYear % hours + hours) % hours) * EWeatherData.SeriesCount + series];
		}

		private static float GetHourly(EWeatherData* p, int series, int day, int hour)
		{
			// Example: a stored 215 reads as 21.5; an hour out of range reads 0, the same as a
			// stored 0.
			return IsValidHour(day, hour) ? Stored(p, series, day * EWeatherData.HourCount + hour) / 10.0f : 0.0f;
		}

		private static bool SetHourly(EWeatherData* p, int series, int day, int hour, short value)
		{
			if (!IsValidHour(day, hour))
			{
				return false;
			}
			// Writes are never wrapped; an invalid day or hour is refused with false.
			p->m_nHourly[(day * EWeatherData.HourCount + hour) * EWeatherData.SeriesCount + series] = value;
			return true;
		}

		private static bool SetHourly(EWeatherData* p, int series, int day, int hour, float value)
		{
			// Math.Round's default sends a midpoint to the even tenth, so 2.25 is stored as 22.
			return SetHourly(p, series, day, hour, (short)Math.Round(value * 10.0f));
		}

		/// <summary>
		/// Linear between the whole hour below and the next, shift hours later; 0 for a day or hour
		/// out of range.
		/// </summary>
		private static float GetSubHourly(EWeatherData* p, int series, int day, float hour, double shift)
		{
			// Only the whole hour below is checked, so hours from 0 up to but not including 24
			// pass; the shift and the next hour may then run into the following day or round the
			// year.
			if (!IsValidHour(day, (int)Math.Floor(hour)))
			{
				return 0.0f;
			}
			double time = day * EWeatherData.HourCount + hour + shift;
			int below = (int)Math.Floor(time);
			double fraction = time - below;
			// Example: a stored 200 at 10:00 and 240 at 11:00 give 21.0 at hour 10.25 with no
			// shift, and 23.0 with the half-hour shift.
			return (float)((Stored(p, series, below) * (1.0 - fraction) + Stored(p, series, below + 1) * fraction) / 10.0);
		}

		public static EWeatherData* ConstructWeatherData(EWeatherData* p)
		{
			// Zeros the name, the station fields and every hourly value.
			NativeMemory.Clear(p, (nuint)sizeof(EWeatherData));
			return p;
		}

		public static sbyte* EWeatherData_getName(EWeatherData* p)
		{
			return p->m_szName;
		}

		public static sbyte* EWeatherData_getState(EWeatherData* p)
		{
			return p->m_szState;
		}

		public static float EWeatherData_getLatitudeInRadians(EWeatherData* p)
		{
			return p->m_fLatitude;
		}

		public static double EWeatherData_getLatitudeInDegrees(EWeatherData* p)
		{
			return p->m_fLatitude * c_fDegrees;
		}

		public static float EWeatherData_getLongitudeInRadians(EWeatherData* p)
		{
			return p->m_fLongitude;
		}

		public static double EWeatherData_getLongitudeInDegrees(EWeatherData* p)
		{
			return p->m_fLongitude * c_fDegrees;
		}

		public static float EWeatherData_getTimeZone(EWeatherData* p)
		{
			return p->m_fTimeZone;
		}

		public static float EWeatherData_getAltitude(EWeatherData* p)
		{
			return p->m_fAltitude;
		}

		public static float EWeatherData_getHourlyTemp(EWeatherData* p, int day, int hour)
		{
			return GetHourly(p, c_nTemperature, day, hour);
		}

		public static bool EWeatherData_setHourlyTemp(EWeatherData* p, int day, int hour, float value)
		{
			return SetHourly(p, c_nTemperature, day, hour, value);
		}

		public static float EWeatherData_getHourlyDiffuseRad(EWeatherData* p, int day, int hour)
		{
			return GetHourly(p, c_nDiffuse, day, hour);
		}

		public static bool EWeatherData_setHourlyDiffuseRad(EWeatherData* p, int day, int hour, float value)
		{
			return SetHourly(p, c_nDiffuse, day, hour, value);
		}

		public static float EWeatherData_getHourlyDirectRad(EWeatherData* p, int day, int hour)
		{
			return GetHourly(p, c_nDirect, day, hour);
		}

		public static bool EWeatherData_setHourlyDirectRad(EWeatherData* p, int day, int hour, float value)
		{
			return SetHourly(p, c_nDirect, day, hour, value);
		}

		public static float EWeatherData_getHourlyHumidity(EWeatherData* p, int day, int hour)
		{
			return GetHourly(p, c_nHumidity, day, hour);
		}

		public static bool EWeatherData_setHourlyHumidity(EWeatherData* p, int day, int hour, float value)
		{
			return SetHourly(p, c_nHumidity, day, hour, value);
		}

		public static float EWeatherData_getHourlyWindSpeed(EWeatherData* p, int day, int hour)
		{
			return GetHourly(p, c_nWindSpeed, day, hour);
		}

		public static bool EWeatherData_setHourlyWindSpeed(EWeatherData* p, int day, int hour, float value)
		{
			return SetHourly(p, c_nWindSpeed, day, hour, value);
		}

		public static int EWeatherData_getHourlyWindDirection(EWeatherData* p, int day, int hour)
		{
			// Whole degrees, not divided by ten.
			return IsValidHour(day, hour) ? Stored(p, c_nWindDirection, day * EWeatherData.HourCount + hour) : 0;
		}

		public static bool EWeatherData_setHourlyWindDirection(EWeatherData* p, int day, int hour, int value)
		{
			// Cast straight to 16 bits, with no rounding and no factor of ten.
			return SetHourly(p, c_nWindDirection, day, hour, (short)value);
		}

		public static float EWeatherData_getHourlyCloud(EWeatherData* p, int day, int hour)
		{
			return GetHourly(p, c_nCloud, day, hour);
		}

		public static bool EWeatherData_setHourlyCloud(EWeatherData* p, int day, int hour, float value)
		{
			return SetHourly(p, c_nCloud, day, hour, value);
		}

		public static float EWeatherData_getHourlyRain(EWeatherData* p, int day, int hour)
		{
			return GetHourly(p, c_nRain, day, hour);
		}

		public static bool EWeatherData_setHourlyRain(EWeatherData* p, int day, int hour, float value)
		{
			return SetHourly(p, c_nRain, day, hour, value);
		}

		public static float EWeatherData_getSubHourlyTemperature(EWeatherData* p, int day, float hour)
		{
			return GetSubHourly(p, c_nTemperature, day, hour, 0.0);
		}

		public static float EWeatherData_getSubHourlyDiffuseRadiation(EWeatherData* p, int day, float hour)
		{
			return GetSubHourly(p, c_nDiffuse, day, hour, 0.0);
		}

		public static float EWeatherData_getSubHourlyDirectRadiation(EWeatherData* p, int day, float hour)
		{
			return GetSubHourly(p, c_nDirect, day, hour, 0.0);
		}

		public static float EWeatherData_getSubHourlyTotalRadiation(EWeatherData* p, int day, float hour)
		{
			// The sum of the two interpolated series; out of range both parts are 0.
			return GetSubHourly(p, c_nDirect, day, hour, 0.0) + GetSubHourly(p, c_nDiffuse, day, hour, 0.0);
		}

		/// <summary>
		/// An hourly radiation value covers the hour that ends at it, so it stands half an hour
		/// earlier: these read the sub-hourly value half an hour later.
		/// </summary>
		public static float EWeatherData_getPreSubHourlyDiffuseRadiation(EWeatherData* p, int day, float hour)
		{
			return GetSubHourly(p, c_nDiffuse, day, hour, 0.5);
		}

		public static float EWeatherData_getPreSubHourlyDirectRadiation(EWeatherData* p, int day, float hour)
		{
			return GetSubHourly(p, c_nDirect, day, hour, 0.5);
		}

		public static float EWeatherData_getPreSubHourlyTotalRadiation(EWeatherData* p, int day, float hour)
		{
			return GetSubHourly(p, c_nDirect, day, hour, 0.5) + GetSubHourly(p, c_nDiffuse, day, hour, 0.5);
		}

		public static float EWeatherData_getSubHourlyHumidity(EWeatherData* p, int day, float hour)
		{
			return GetSubHourly(p, c_nHumidity, day, hour, 0.0);
		}

		public static float EWeatherData_getSubHourlyWindSpeed(EWeatherData* p, int day, float hour)
		{
			return GetSubHourly(p, c_nWindSpeed, day, hour, 0.0);
		}

		/// <summary>
		/// Goes the shorter way round the compass, rounded to whole degrees in 0..359.
		/// </summary>
		public static int EWeatherData_getSubHourlyWindDirection(EWeatherData* p, int day, float hour)
		{
			if (!IsValidHour(day, (int)Math.Floor(hour)))
			{
				return 0;
			}
			int below = day * EWeatherData.HourCount + (int)Math.Floor(hour);
			int from = Stored(p, c_nWindDirection, below);
			// A signed turn in -180..179 degrees to the next hour's direction: 350 then 10 gives
			// +20, 10 then 350 gives -20, and exactly opposite directions give -180.
			int turn = ((Stored(p, c_nWindDirection, below + 1) - from) % 360 + 540) % 360 - 180;
			// No half-hour shift here, and halves round away from zero. Example: from 350 with a
			// turn of +20 at fraction 0.5 this gives 360, which the next line folds to 0.
			int direction = (int)Math.Round(from + turn * (hour - Math.Floor(hour)), MidpointRounding.AwayFromZero);
			return (direction % 360 + 360) % 360;
		}

		public static float EWeatherData_getSubHourlyCloudiness(EWeatherData* p, int day, float hour)
		{
			return GetSubHourly(p, c_nCloud, day, hour, 0.0);
		}

		public static float EWeatherData_getSubHourlyRainfall(EWeatherData* p, int day, float hour)
		{
			return GetSubHourly(p, c_nRain, day, hour, 0.0);
		}

		/// <summary>
		/// Mean total radiation at that hour over daysToAverageOver days, starting half of them
		/// before the day and wrapping round the year; fewer than one day counts as one.
		/// </summary>
		public static float EWeatherData_getAveragedRadiation(EWeatherData* p, int day, int hour, int daysToAverageOver)
		{
			if (!IsValidHour(day, hour))
			{
				return 0.0f;
			}
			// A count of 0 or less averages the single day itself.
			int days = Math.Max(daysToAverageOver, 1);
			double sum = 0.0;
			for (int i = 0; i < days; i++)
			{
				// Example: 5 days from day 10 read days 8 to 12, an even 4 reads days 8 to 11, and
				// 3 days from day 0 read the year's last day, day 0 and day 1 through Stored's
				// wrap.
				int hourOfYear = (day - days / 2 + i) * EWeatherData.HourCount + hour;
				sum += Stored(p, c_nDirect, hourOfYear) + Stored(p, c_nDiffuse, hourOfYear);
			}
			// Raw tenths are summed, so the division by ten comes once, at the end.
			return (float)(sum / days / 10.0);
		}
	}
}
