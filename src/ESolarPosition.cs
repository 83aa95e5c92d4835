/*
 * Keeps a place, a zero-based day number and a clock time in one native record, and derives the
 * sun's declination, equation of time, solar time, altitude, azimuth, sunrise and sunset from
 * them. Every setter of an input except setLimitToDayTimeOnly stores the value and then calls
 * Recompute, so the derived fields match the inputs once a setter returns, and the getters only
 * read. Angles are held in radians and times in hours, and c_fHours turns radians of longitude or
 * hour angle into hours at 15 degrees an hour. The calendar helpers turn a month and day into the
 * day number Recompute uses, and the year only enters leap days and weekdays.
 */
namespace Autodesk.Ecotect.EcotectServices
{
	using System;
	using System.Globalization;
	using System.Runtime.InteropServices;

	/// <summary>
	/// The native solar position: a place, a day and a clock time, and the sun derived from them.
	/// The name comes first, as SolarPosition.getName reads it at offset 0. 176 of the 184 bytes
	/// the wrapper allocates.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct ESolarPosition
	{
		/// <summary>
		/// A fixed 64-byte name: setLocation with another record copies all 64 bytes, and getName
		/// returns a pointer into this record, usable only while the record lives.
		/// </summary>
		public fixed sbyte	m_szName[64];
		/// <summary>
		/// Latitude and longitude in radians; a longitude east of the reference longitude puts
		/// solar time ahead of the clock at 15 degrees an hour.
		/// </summary>
		public double		m_fLatitude;
		public double		m_fLongitude;
		/// <summary>
		/// The meridian of the clock's zone in radians; getTimeZone reads -75 degrees as -5 hours.
		/// </summary>
		public double		m_fReferenceLongitude;
		/// <summary>
		/// Radians used only by the trig-angle conversions; Recompute does not read it, so the
		/// stored azimuth is measured clockwise from north without it.
		/// </summary>
		public double		m_fNorthOffset;
		/// <summary>
		/// Zero-based: 0 is the first of January, as getDayOfTheYear(month, day) counts.
		/// </summary>
		public int			m_nDayOfTheYear;
		/// <summary>
		/// Only month lengths and weekdays read the year; Recompute's series divides by 365 in
		/// every year.
		/// </summary>
		public int			m_nYear;
		/// <summary>
		/// Any nonzero value takes one hour off solar time in SolarTimeOffset.
		/// </summary>
		public int			m_nDaylightSaving;
		/// <summary>
		/// Read only by setTime; changing it neither recomputes nor clamps the time already set.
		/// </summary>
		public bool			m_bLimitToDayTimeOnly;
		public double		m_fLocalTime;
		// Derived, recomputed after every change.
		public double		m_fDeclination;
		/// <summary>
		/// In hours, like the solar time, sunrise and sunset below it.
		/// </summary>
		public double		m_fEquationOfTime;
		public double		m_fSolarTime;
		/// <summary>
		/// Radians clockwise from north in 0 up to 2pi, so 180 degrees is due south.
		/// </summary>
		public double		m_fAzimuth;
		public double		m_fAltitude;
		public double		m_fSunrise;
		public double		m_fSunset;
	}

	internal static unsafe partial class Module1
	{
		private const double c_fDegrees = 180.0 / Math.PI;
		/// <summary>
		/// Pi radians of hour angle or longitude is 12 hours, so 15 degrees is one hour.
		/// </summary>
		private const double c_fHours = 12.0 / Math.PI;
		/// <summary>
		/// February gets a 29th day in leap years in getMonthDayCount.
		/// </summary>
		private static readonly int[] s_monthDays = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
		// Twelve names and, last, an empty one for a month out of range.
		private static readonly IntPtr[] s_monthNames = Array.ConvertAll(CultureInfo.InvariantCulture.DateTimeFormat.MonthNames, Marshal.StringToHGlobalAnsi);

		private static double WrapAngle(double angle)
		{
			// Brings any angle into 0 up to but not including 2pi: -pi/2 becomes 3pi/2.
			return angle - 2.0 * Math.PI * Math.Floor(angle / (2.0 * Math.PI));
		}

		private static bool IsLeapYear(int year)
		{
			// Gregorian rule: 2000 is a leap year, while 1900 and 2001 are not.
			return year % 4 == 0 && (year % 100 != 0 || year % 400 == 0);
		}

		/// <summary>
		/// Hours that solar time runs ahead of the local clock.
		/// </summary>
		private static double SolarTimeOffset(ESolarPosition* p)
		{
			// Example: a longitude 2 degrees west of its reference gives -2/15 h, about -8
			// minutes, before the equation of time and the daylight-saving hour are added.
			return (p->m_fLongitude - p->m_fReferenceLongitude) * c_fHours + p->m_fEquationOfTime - (p->m_nDaylightSaving != 0 ? 1.0 : 0.0);
		}

		/// <summary>
		/// Declination and equation of time from Spencer's series, then the sun's position, sunrise
		/// and sunset.
		/// </summary>
		private static void Recompute(ESolarPosition* p)
		{
			// Fractional year angle; the year is taken as 365 days whether or not it is a leap
			// year.
			double g = 2.0 * Math.PI * p->m_nDayOfTheYear / 365.0;
			p->m_fDeclination = 0.006918 - 0.399912 * Math.Cos(g) + 0.070257 * Math.Sin(g) - 0.006758 * Math.Cos(2 * g)
				+ 0.000907 * Math.Sin(2 * g) - 0.002697 * Math.Cos(3 * g) + 0.00148 * Math.Sin(3 * g);
			// Both series give radians; the equation of time is multiplied by c_fHours so it is
			// kept in hours.
			p->m_fEquationOfTime = (0.000075 + 0.001868 * Math.Cos(g) - 0.032077 * Math.Sin(g) - 0.014615 * Math.Cos(2 * g)
				- 0.040849 * Math.Sin(2 * g)) * c_fHours;
			// Has to follow the equation of time, since SolarTimeOffset reads the value just
			// stored.
			p->m_fSolarTime = ESolarPosition_convertLocalToSolarTime(p, p->m_fLocalTime);

			// Hour angle in radians, negative before solar noon.
			double lat = p->m_fLatitude, dec = p->m_fDeclination, hour = (p->m_fSolarTime - 12.0) / c_fHours;
			// East, north and up parts of a unit vector toward the sun. Example: latitude 51
			// degrees, declination 0 and solar noon give east 0, north -sin 51 and up cos 51, so
			// altitude 39 degrees and azimuth 180.
			double east = -Math.Cos(dec) * Math.Sin(hour);
			double north = Math.Sin(dec) * Math.Cos(lat) - Math.Cos(dec) * Math.Sin(lat) * Math.Cos(hour);
			double up = Math.Sin(dec) * Math.Sin(lat) + Math.Cos(dec) * Math.Cos(lat) * Math.Cos(hour);
			p->m_fAltitude = Math.Atan2(up, Math.Sqrt(east * east + north * north));
			// Atan2 returns -pi..pi, and wrapping turns -90 degrees into 270, which is west.
			p->m_fAzimuth = WrapAngle(Math.Atan2(east, north));

			// Half the day length in hours from the sunset hour angle. The clamp makes polar night
			// give 0 and midnight sun give 12; at declination 0 it gives 6, so sunrise is at 6 and
			// sunset at 18 in solar time.
			double sunset = Math.Acos(Math.Clamp(-Math.Tan(lat) * Math.Tan(dec), -1.0, 1.0)) * c_fHours;
			// Converted back to clock time with one shared offset, so sunset minus sunrise stays
			// twice the half day.
			p->m_fSunrise = ESolarPosition_convertSolarToLocalTime(p, 12.0 - sunset);
			p->m_fSunset = ESolarPosition_convertSolarToLocalTime(p, 12.0 + sunset);
		}

		/// <summary>
		/// Starts at the equator on longitude and reference 0, on the first of January at noon in
		/// 2001, with no daylight saving, and Recompute fills in the derived fields.
		/// </summary>
		public static ESolarPosition* ConstructSolarPosition(ESolarPosition* p)
		{
			*p = default;
			p->m_nYear = 2001;
			p->m_fLocalTime = 12.0;
			Recompute(p);
			return p;
		}

		public static sbyte* ESolarPosition_getName(ESolarPosition* p)
		{
			return p->m_szName;
		}

		public static void ESolarPosition_setLocation(ESolarPosition* p, double latitude, double longitude)
		{
			// The reference longitude is the longitude rounded to whole hours, so setting a place
			// this way also sets its time zone.
			ESolarPosition_setLocation(p, latitude, longitude, ESolarPosition_determineReferenceLongitudeInRadians(p, latitude, longitude));
		}

		public static void ESolarPosition_setLocation(ESolarPosition* p, double latitude, double longitude, double reference)
		{
			p->m_fLatitude = latitude;
			p->m_fLongitude = longitude;
			p->m_fReferenceLongitude = reference;
			Recompute(p);
		}

		public static void ESolarPosition_setLocation(ESolarPosition* p, ESolarPosition* other)
		{
			// Copies the name and location only; this record keeps its own day, time, year and
			// daylight saving.
			Buffer.MemoryCopy(other->m_szName, p->m_szName, 64, 64);
			ESolarPosition_setLocation(p, other->m_fLatitude, other->m_fLongitude, other->m_fReferenceLongitude);
		}

		public static void ESolarPosition_setLocation(ESolarPosition* p, ESolarPosition* other, int dayOfTheYear, double timeOfDay)
		{
			ESolarPosition_setLocation(p, other);
			// The location comes first, so with the daytime limit on the time is clamped against
			// the new place's sunrise and sunset.
			ESolarPosition_setDayOfTheYear(p, dayOfTheYear, timeOfDay);
		}

		public static double ESolarPosition_getLatitudeInRadians(ESolarPosition* p)
		{
			return p->m_fLatitude;
		}

		public static double ESolarPosition_getLatitudeInDegrees(ESolarPosition* p)
		{
			return p->m_fLatitude * c_fDegrees;
		}

		public static void ESolarPosition_setLatitudeInRadians(ESolarPosition* p, double value)
		{
			p->m_fLatitude = value;
			Recompute(p);
		}

		public static double ESolarPosition_getLongitudeInRadians(ESolarPosition* p)
		{
			return p->m_fLongitude;
		}

		public static double ESolarPosition_getLongitudeInDegrees(ESolarPosition* p)
		{
			return p->m_fLongitude * c_fDegrees;
		}

		public static void ESolarPosition_setLongitudeInRadians(ESolarPosition* p, double value)
		{
			p->m_fLongitude = value;
			Recompute(p);
		}

		public static double ESolarPosition_getReferenceLongitudeInRadians(ESolarPosition* p)
		{
			return p->m_fReferenceLongitude;
		}

		public static double ESolarPosition_getReferenceLongitudeInDegrees(ESolarPosition* p)
		{
			return p->m_fReferenceLongitude * c_fDegrees;
		}

		public static void ESolarPosition_setReferenceLongitudeInRadians(ESolarPosition* p, double value)
		{
			p->m_fReferenceLongitude = value;
			Recompute(p);
		}

		public static double ESolarPosition_getTimeZone(ESolarPosition* p)
		{
			return p->m_fReferenceLongitude * c_fHours;
		}

		public static void ESolarPosition_setTimeZone(ESolarPosition* p, double hours)
		{
			ESolarPosition_setReferenceLongitudeInRadians(p, hours / c_fHours);
		}

		public static double ESolarPosition_getTimeZoneDifference(ESolarPosition* p)
		{
			// Hours that the longitude alone puts solar time ahead of the zone's clock, without
			// the equation of time or daylight saving.
			return (p->m_fLongitude - p->m_fReferenceLongitude) * c_fHours;
		}

		/// <summary>
		/// The time zone of a place in hours: its longitude to the nearest 15 degrees.
		/// </summary>
		public static double ESolarPosition_determineTimeZone(ESolarPosition* p, double latitude, double longitude)
		{
			// Latitude plays no part. Halves round away from zero: 7.5 degrees (0.5 h) gives 1,
			// -7.5 gives -1, and 151.2 degrees (10.08 h) gives 10.
			return Math.Round(longitude * c_fHours, MidpointRounding.AwayFromZero);
		}

		public static double ESolarPosition_determineReferenceLongitudeInRadians(ESolarPosition* p, double latitude, double longitude)
		{
			return ESolarPosition_determineTimeZone(p, latitude, longitude) / c_fHours;
		}

		public static double ESolarPosition_determineReferenceLongitudeInDegrees(ESolarPosition* p, double latitude, double longitude)
		{
			return ESolarPosition_determineTimeZone(p, latitude, longitude) * 15.0;
		}

		public static int ESolarPosition_getTimeZoneListIndex(ESolarPosition* p, double reference)
		{
			// Offsets of -12..+12 hours map to positions 0..24, and 0 hours maps to 12.
			return (int)Math.Round(reference * c_fHours, MidpointRounding.AwayFromZero) + 12;
		}

		public static bool ESolarPosition_isSouthernHemisphere(ESolarPosition* p)
		{
			// The equator counts as northern.
			return p->m_fLatitude < 0.0;
		}

		public static double ESolarPosition_getNorthOffset(ESolarPosition* p)
		{
			return p->m_fNorthOffset;
		}

		public static void ESolarPosition_setNorthOffset(ESolarPosition* p, double angle)
		{
			p->m_fNorthOffset = angle;
			Recompute(p);
		}

		public static double ESolarPosition_convertTrigAngleToAzimuthInRadians(ESolarPosition* p, double trigAngle)
		{
			// Trig angles run anticlockwise from east and azimuths clockwise from north. The map
			// pi/2 - x + offset is its own inverse, so the reverse conversion uses the same
			// formula; with no offset, trig angle 0 (east) is azimuth pi/2.
			return WrapAngle(Math.PI / 2.0 - trigAngle + p->m_fNorthOffset);
		}

		public static double ESolarPosition_convertAzimuthToTrigAngleInRadians(ESolarPosition* p, double azimuth)
		{
			return WrapAngle(Math.PI / 2.0 - azimuth + p->m_fNorthOffset);
		}

		public static double ESolarPosition_getTrigAngleInRadians(ESolarPosition* p)
		{
			return ESolarPosition_convertAzimuthToTrigAngleInRadians(p, p->m_fAzimuth);
		}

		public static double ESolarPosition_getTrigAngleInDegrees(ESolarPosition* p)
		{
			return ESolarPosition_getTrigAngleInRadians(p) * c_fDegrees;
		}

		public static double ESolarPosition_getDeclination(ESolarPosition* p)
		{
			return p->m_fDeclination;
		}

		public static double ESolarPosition_getEquationOfTime(ESolarPosition* p)
		{
			return p->m_fEquationOfTime;
		}

		public static double ESolarPosition_getSolarAzimuthInRadians(ESolarPosition* p)
		{
			return p->m_fAzimuth;
		}

		public static double ESolarPosition_getSolarAzimuthInDegrees(ESolarPosition* p)
		{
			return p->m_fAzimuth * c_fDegrees;
		}

		public static double ESolarPosition_getSolarAltitudeInRadians(ESolarPosition* p)
		{
			return p->m_fAltitude;
		}

		public static double ESolarPosition_getSolarAltitudeInDegrees(ESolarPosition* p)
		{
			return p->m_fAltitude * c_fDegrees;
		}

		public static double ESolarPosition_getSunriseTime(ESolarPosition* p)
		{
			return p->m_fSunrise;
		}

		public static double ESolarPosition_getSunsetTime(ESolarPosition* p)
		{
			return p->m_fSunset;
		}

		public static double ESolarPosition_getDaylightHours(ESolarPosition* p)
		{
			return p->m_fSunset - p->m_fSunrise;
		}

		public static double ESolarPosition_convertLocalToSolarTime(ESolarPosition* p, double localTime)
		{
			// Reads the equation of time of the day last recomputed, so it gives the right answer
			// only after the day is set.
			return localTime + SolarTimeOffset(p);
		}

		public static double ESolarPosition_convertSolarToLocalTime(ESolarPosition* p, double solarTime)
		{
			return solarTime - SolarTimeOffset(p);
		}

		public static double ESolarPosition_getLocalTime(ESolarPosition* p)
		{
			return p->m_fLocalTime;
		}

		public static double ESolarPosition_getSolarTime(ESolarPosition* p)
		{
			return p->m_fSolarTime;
		}

		/// <summary>
		/// With the limit to daytime on, the time is held within sunrise and sunset.
		/// </summary>
		public static void ESolarPosition_setTime(ESolarPosition* p, double timeOfDay)
		{
			// The clamp uses the sunrise and sunset held before this call; setDayOfTheYear with a
			// time sets the day first so that they belong to the new day.
			p->m_fLocalTime = p->m_bLimitToDayTimeOnly ? Math.Clamp(timeOfDay, p->m_fSunrise, p->m_fSunset) : timeOfDay;
			Recompute(p);
		}

		public static void ESolarPosition_setLocalTime(ESolarPosition* p, double timeOfDay)
		{
			ESolarPosition_setTime(p, timeOfDay);
		}

		public static bool ESolarPosition_getLimitToDayTimeOnly(ESolarPosition* p)
		{
			return p->m_bLimitToDayTimeOnly;
		}

		public static void ESolarPosition_setLimitToDayTimeOnly(ESolarPosition* p, bool value)
		{
			p->m_bLimitToDayTimeOnly = value;
		}

		public static int ESolarPosition_getDaylightSaving(ESolarPosition* p)
		{
			return p->m_nDaylightSaving;
		}

		public static void ESolarPosition_setDaylightSaving(ESolarPosition* p, int state)
		{
			p->m_nDaylightSaving = state;
			Recompute(p);
		}

		public static int ESolarPosition_getYear(ESolarPosition* p)
		{
			return p->m_nYear;
		}

		public static void ESolarPosition_setYear(ESolarPosition* p, int year)
		{
			p->m_nYear = year;
			Recompute(p);
		}

		public static int ESolarPosition_getDayOfTheYear(ESolarPosition* p)
		{
			return p->m_nDayOfTheYear;
		}

		public static int ESolarPosition_getDayOfTheYear(ESolarPosition* p, int monthOfYear, int dayOfMonth)
		{
			if (!ESolarPosition_isValidMonth(p, monthOfYear))
			{
				// An invalid month gives 0, the same as the first of January.
				return 0;
			}
			// Zero-based, and the day of the month is used as given. Example: 1 March in a
			// non-leap year is 0 + 31 + 28 = 59.
			int day = dayOfMonth - 1;
			for (int month = 0; month < monthOfYear; month++)
			{
				// February's length follows the stored year, so the year has to be set before
				// dates are converted.
				day += ESolarPosition_getMonthDayCount(p, month);
			}
			return day;
		}

		public static void ESolarPosition_setDayOfTheYear(ESolarPosition* p, int dayOfTheYear)
		{
			p->m_nDayOfTheYear = dayOfTheYear;
			Recompute(p);
		}

		public static void ESolarPosition_setDayOfTheYear(ESolarPosition* p, int dayOfTheYear, double timeOfDay)
		{
			ESolarPosition_setDayOfTheYear(p, dayOfTheYear);
			ESolarPosition_setTime(p, timeOfDay);
		}

		/// <summary>
		/// 0 = Sunday. The first of January comes from Gauss's rule for the Gregorian calendar.
		/// </summary>
		public static int ESolarPosition_getGenericDayOfTheWeek(ESolarPosition* p, int dayOfTheYear)
		{
			// Example: year 2001 gives y = 2000, all three remainders are 0, and day 0 comes out
			// as 1, a Monday.
			int y = p->m_nYear - 1;
			return (1 + 5 * (y % 4) + 4 * (y % 100) + 6 * (y % 400) + dayOfTheYear) % 7;
		}

		public static bool ESolarPosition_isGenericWeekDay(ESolarPosition* p, int dayOfTheYear)
		{
			int day = ESolarPosition_getGenericDayOfTheWeek(p, dayOfTheYear);
			// Monday to Friday.
			return day >= 1 && day <= 5;
		}

		public static bool ESolarPosition_isValidMonth(ESolarPosition* p, int monthOfYear)
		{
			return monthOfYear >= 0 && monthOfYear < 12;
		}

		public static int ESolarPosition_getMonthDayCount(ESolarPosition* p, int monthOfYear)
		{
			if (!ESolarPosition_isValidMonth(p, monthOfYear))
			{
				return 0;
			}
			return s_monthDays[monthOfYear] + (monthOfYear == 1 && IsLeapYear(p->m_nYear) ? 1 : 0);
		}

		public static sbyte* ESolarPosition_getMonthName(ESolarPosition* p, int monthOfYear)
		{
			// An invalid month reads entry 12, the empty thirteenth name; every call returns one
			// shared ANSI string allocated once for the process.
			return (sbyte*)s_monthNames[ESolarPosition_isValidMonth(p, monthOfYear) ? monthOfYear : 12];
		}

		/// <summary>
		/// Great-circle distance in km from the set location, on a sphere of radius 6371 km.
		/// </summary>
		public static double ESolarPosition_calculateDistanceFrom(ESolarPosition* p, double latitude, double longitude)
		{
			// Haversine formula on radians; one degree of latitude along a meridian comes out at
			// about 111.2 km.
			double a = Math.Pow(Math.Sin((latitude - p->m_fLatitude) / 2.0), 2.0)
				+ Math.Cos(latitude) * Math.Cos(p->m_fLatitude) * Math.Pow(Math.Sin((longitude - p->m_fLongitude) / 2.0), 2.0);
			return 2.0 * 6371.0 * Math.Asin(Math.Sqrt(a));
		}

		/// <summary>
		/// Vertical shadow angle from the sun's altitude and the horizontal shadow angle.
		/// </summary>
		public static double ESolarPosition_calculateVerticalShadowAngleInRadians(ESolarPosition* p, double altitude, double horizontalShadowAngle)
		{
			// At a horizontal shadow angle of 0 this equals the altitude and it grows toward 90
			// degrees as that angle nears 90; past 90 the cosine turns negative, and so does the
			// result.
			return Math.Atan(Math.Tan(altitude) / Math.Cos(horizontalShadowAngle));
		}

		/// <summary>
		/// Horizontal shadow angle: the sun's azimuth less that of the plane's normal, in -pi..pi.
		/// </summary>
		public static double ESolarPosition_calculateHorizontalShadowAngleInRadians(ESolarPosition* p, double planeTrigAngle)
		{
			// The plane's trig angle becomes an azimuth through the north offset before the
			// subtraction.
			double angle = p->m_fAzimuth - ESolarPosition_convertTrigAngleToAzimuthInRadians(p, planeTrigAngle);
			// Wraps the difference into -pi up to pi: a sun at 350 degrees and a normal at 10 give
			// -20 degrees.
			return WrapAngle(angle + Math.PI) - Math.PI;
		}
	}
}
