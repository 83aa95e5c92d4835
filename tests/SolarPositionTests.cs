/*
 * Checks two sun position wrappers against figures worked out by spherical astronomy.
 * SolarPositionNew takes and returns doubles, while SolarPosition takes floats and reports some
 * flags as 0 or 1 ints. Each test sets a location first, then a day of the year, then a time,
 * before reading angles, daylight, sunrise and sunset. Days count from 0 for 1 January, and months
 * from 0 for January. Several tests run the same case through both wrappers, and one shows that a
 * wrapper built on another's native object shares its state.
 */
namespace Services.Tests
{
	using System;
	using System.Text;
	using Autodesk.Ecotect.EcotectServices;
	using Xunit;

	/// <summary>
	/// Expected figures are worked out by hand or taken from the almanac, never from the library.
	/// </summary>
	public unsafe class SolarPositionTests
	{
		private const double Deg = Math.PI / 180.0;
		/// <summary>
		/// Day index of 21 June counted from 0: the 31 + 28 + 31 + 30 + 31 days through May plus 20
		/// gives 171.
		/// </summary>
		private const int June21 = 171;

		[Fact]
		public void WrapperOnACallersNativeObjectLeavesItUsableAfterDispose()
		{
			using (SolarPositionNew owner = new SolarPositionNew())
			{
				// The false argument makes view a second handle on owner's native object, so the
				// latitude set through view is read back from owner below.
				SolarPositionNew view = new SolarPositionNew(owner.getNativeType(), false);
				view.setLocation(51.5 * Deg, -0.13 * Deg);
				view.Dispose();
				// A second Dispose must be harmless; afterwards the view holds no native pointer,
				// while owner stays usable.
				view.Dispose();

				Assert.True(view.getNativeType() == null);
				Assert.Equal(51.5, owner.getLatitudeInDegrees(), 9);
				owner.setDayOfTheYear(June21, 12.0);
				Assert.True(owner.getSolarAltitudeInDegrees() > 60.0);
			}
		}

		[Fact]
		public void SunAtSolarNoonOnMidsummerDay()
		{
			// 51.5 N on 21 June: altitude 90 - 51.5 + 23.44; cos(sunset hour angle) = -tan 51.5 tan 23.44
			// gives 123.03 degrees, 16.40 hours of daylight.
			using (SolarPositionNew sun = new SolarPositionNew())
			{
				sun.setLocation(51.5 * Deg, 0.0);
				sun.setDayOfTheYear(June21);
				// Local clock time of solar noon, so the sun stands due south.
				sun.setLocalTime(sun.convertSolarToLocalTime(12.0));

				Assert.InRange(sun.getDeclination() / Deg, 23.39, 23.49);
				// 90 - 51.5 + 23.44 = 61.94 degrees.
				Assert.InRange(sun.getSolarAltitudeInDegrees(), 61.89, 61.99);
				Assert.Equal(180.0, sun.getSolarAzimuthInDegrees(), 1);
				Assert.Equal(12.0, sun.getSolarTime(), 6);
				// Daylight is twice the sunset hour angle at 15 degrees an hour: 2 x 123.03 / 15 =
				// 16.40.
				Assert.Equal(16.40, sun.getDaylightHours(), 1);
				// Solar noon lies midway between sunrise and sunset.
				Assert.Equal(sun.getLocalTime(), (sun.getSunriseTime() + sun.getSunsetTime()) / 2.0, 6);
			}
		}

		[Fact]
		public void FloatApiGivesTheSameSun()
		{
			// 51.5 N, 0, 21 June at 16:00 solar time (local clock 16:01.7 with the equation of time
			// near -1.7 min): sin alt = sin 51.5 sin 23.44 + cos 51.5 cos 23.44 cos 60 = 0.598.
			using (SolarPosition sun = new SolarPosition())
			{
				sun.setLocation((float)(51.5 * Deg), 0.0f);
				// The second argument is the local clock time, 16 + 1.7 / 60 = 16.028 hours.
				sun.setDayOfTheYear(June21, 16.0f + 1.7f / 60.0f);

				// asin 0.598 = 36.7 degrees.
				Assert.InRange(sun.getSolarAltitude() / Deg, 36.55, 36.75);
				// east = -cos 23.44 sin 60, north = sin 23.44 cos 51.5 - cos 23.44 sin 51.5 cos 60: 262.0.
				Assert.InRange(sun.getSolarAzimuth() / Deg, 261.8, 262.2);
				Assert.Equal(16.40, sun.getDaylightHours(), 1);
				Assert.Equal(0, sun.isSouthernHemisphere());
			}
		}

		[Fact]
		public void PolarDayAndPolarNight()
		{
			using (SolarPositionNew sun = new SolarPositionNew())
			{
				sun.setLocation(80.0 * Deg, 0.0);
				sun.setDayOfTheYear(June21);
				// At 80 N, tan 80 x tan 23.44 is about 2.46, beyond the range of a cosine, so
				// there is no sunset in June and no sunrise on day 354, 21 December.
				Assert.Equal(24.0, sun.getDaylightHours(), 6);
				sun.setDayOfTheYear(354);
				Assert.Equal(0.0, sun.getDaylightHours(), 6);
			}
		}

		[Fact]
		public void EquationOfTimeMatchesTheAlmanac()
		{
			// About +16.4 min on 3 November and -14.2 min on 11 February.
			using (SolarPositionNew sun = new SolarPositionNew())
			{
				sun.setDayOfTheYear(306);
				// getEquationOfTime returns hours, hence the factor 60 to compare minutes. Day 306
				// is 304 days through October plus 2, and day 41 is 31 plus 10.
				Assert.InRange(sun.getEquationOfTime() * 60.0, 16.1, 16.7);
				sun.setDayOfTheYear(41);
				Assert.InRange(sun.getEquationOfTime() * 60.0, -14.5, -13.9);
			}
		}

		[Fact]
		public void LocalAndSolarTimeConvertBothWays()
		{
			// 3 November at 3 W of the Greenwich meridian with daylight saving on: solar time =
			// 13:00 - 1 h - 12 min + 16.4 min = 12.073 h.
			using (SolarPositionNew sun = new SolarPositionNew())
			using (SolarPosition single = new SolarPosition())
			{
				sun.setLocation(51.5 * Deg, -3.0 * Deg, 0.0);
				sun.setDayOfTheYear(306);
				sun.setDaylightSaving(1);
				// The reverse conversion returns 13.0, and the float API below repeats the case
				// under its own method names.
				Assert.Equal(12.073, sun.convertLocalToSolarTime(13.0), 2);
				Assert.Equal(13.0, sun.convertSolarToLocalTime(12.073), 2);

				single.setLocation((float)(51.5 * Deg), (float)(-3.0 * Deg), 0.0f);
				single.setDayOfTheYear(306);
				single.setDaylightSaving(1);
				Assert.Equal(12.073, single.localTimeToSolarTime(13.0f), 2);
				Assert.Equal(13.0, single.solarTimeToLocalTime(12.073f), 2);
			}
		}

		[Fact]
		public void TimeIsHeldWithinDaylightWhenLimited()
		{
			using (SolarPosition sun = new SolarPosition())
			{
				sun.setLocation((float)(51.5 * Deg), 0.0f);
				sun.setDayOfTheYear(June21);
				// With the second argument true, 1:00 falls before sunrise and is moved up to it;
				// sunrise is about 12 - 16.40 / 2 = 3.8 hours.
				sun.setTime(1.0f, true);
				Assert.Equal(sun.getSunriseTime(), sun.getTime(), 5);
				Assert.Equal(3.8, sun.getTime(), 1);
				// Called without the flag, 23:00 is still pulled back to sunset, so the
				// one-argument form limits as well.
				sun.setTime(23.0f);
				Assert.Equal(sun.getSunsetTime(), sun.getTime(), 5);
				// With false, the time is kept even though the sun has set.
				sun.setTime(23.0f, false);
				Assert.Equal(23.0f, sun.getTime());
			}
		}

		[Fact]
		public void CalendarOfTheSetYear()
		{
			using (SolarPositionNew sun = new SolarPositionNew())
			using (SolarPosition single = new SolarPosition())
			{
				sun.setYear(2024);
				// Month 2 is March and day 1 is its first day: the 31 + 29 days before it in leap
				// year 2024 give index 60, and 2023 gives 59.
				Assert.Equal(60, sun.getDayOfTheYear(2, 1));
				Assert.Equal(29, sun.getMonthDayCount(1));
				// 1 January 2024 was a Monday, so weekdays are numbered from Sunday = 0, as the
				// Saturday = 6 below also shows.
				Assert.Equal(1, sun.getGenericDayOfTheWeek(0));
				sun.setYear(2023);
				Assert.Equal(59, sun.getDayOfTheYear(2, 1));
				Assert.Equal(28, sun.getMonthDayCount(1));
				Assert.Equal(31, sun.getMonthDayCount(11));
				// Month 12 lies outside 0..11, so its day count is 0.
				Assert.Equal(0, sun.getMonthDayCount(12));
				Assert.Equal("January", sun.getMonthName(0));
				Assert.Equal("December", sun.getMonthName(11));
				Assert.Equal("", sun.getMonthName(-1));
				Assert.True(sun.isValidMonth(11));
				Assert.False(sun.isValidMonth(12));

				// 4 July 2026 (day 184) is a Saturday, 6 July a Monday.
				single.setYear(2026);
				// Day 184 is the 181 days through June plus 3.
				Assert.Equal(6, single.getDayOfTheWeek(184));
				Assert.Equal(0, single.isWeekDay(184));
				Assert.Equal(1, single.isWeekDay(186));
				// sun still holds 2023, and 1 January 2023 was a Sunday.
				Assert.False(sun.isGenericWeekDay(0));
			}
		}

		[Fact]
		public void TimeZones()
		{
			// Sydney, 151.21 E: zone +10, meridian 150 E, list index 10 + 12.
			using (SolarPositionNew sun = new SolarPositionNew())
			{
				// 151.21 / 15 = 10.08 hours gives zone 10, whose meridian is 10 x 15 = 150
				// degrees.
				Assert.Equal(10.0, sun.determineTimeZone(-33.87 * Deg, 151.21 * Deg), 9);
				Assert.Equal(150.0, sun.determineReferenceLongitudeInDegrees(-33.87 * Deg, 151.21 * Deg), 9);
				Assert.Equal(150.0 * Deg, sun.determineReferenceLongitudeInRadians(-33.87 * Deg, 151.21 * Deg), 9);
				Assert.Equal(22, sun.getTimeZoneListIndex(150.0 * Deg));
				// -75 degrees is zone -5, giving index -5 + 12 = 7.
				Assert.Equal(7, sun.getTimeZoneListIndex(-75.0 * Deg));

				sun.setLocation(-33.87 * Deg, 151.21 * Deg);
				Assert.Equal(150.0, sun.getReferenceLongitudeInDegrees(), 9);
				Assert.True(sun.isSouthernHemisphere());

				// New York, 73.97 W, on the -5 h zone: 1.03 degrees east of its meridian.
				sun.setLocation(40.78 * Deg, -73.97 * Deg, 0.0);
				// An explicit zone fixes the reference meridian at -5 x 15 = -75 degrees.
				sun.setTimeZone(-5.0);
				Assert.Equal(-75.0, sun.getReferenceLongitudeInDegrees(), 9);
				Assert.Equal(-5.0, sun.getTimeZone(), 9);
				// (-73.97 + 75) / 15 = 0.0687 hours, the location's offset from the zone meridian.
				Assert.Equal(1.03 / 15.0, sun.getTimeZoneDifference(), 6);
			}
		}

		[Fact]
		public void TrigAngleAndAzimuthWithANorthOffset()
		{
			// Offset 30 degrees: azimuth = 90 - trig + 30 and trig = 90 - azimuth + 30, in 0..360.
			using (SolarPositionNew sun = new SolarPositionNew())
			using (SolarPosition single = new SolarPosition())
			{
				sun.setNorthOffset(30.0 * Deg);
				Assert.Equal(120.0, sun.convertTrigAngleToAzimuthInDegrees(0.0), 4);
				// 90 - 200 + 30 = -80, wrapped into 0..360 as 280.
				Assert.Equal(280.0, sun.convertTrigAngleToAzimuthInDegrees(200.0 * Deg), 4);
				// 90 - 120 + 30 = 0.
				Assert.Equal(0.0, sun.convertAzimuthToTrigAngleInRadians(120.0 * Deg), 6);
				Assert.Equal(120.0, sun.convertAzimuthToTrigAngleInDegrees(0.0), 4);

				single.setNorthOffset((float)(30.0 * Deg));
				Assert.Equal(120.0, single.getAzimuthInDegrees(0.0f), 3);
				Assert.Equal(120.0, single.getTrigAngleInDegrees(0.0f), 3);

				// The sun due south at solar noon in the north: trig angle 90 - 180 + 30 = -60, i.e. 300.
				sun.setLocation(51.5 * Deg, 0.0);
				sun.setDayOfTheYear(June21);
				sun.setLocalTime(sun.convertSolarToLocalTime(12.0));
				Assert.Equal(300.0, sun.getTrigAngleInDegrees(), 2);
			}
		}

		[Fact]
		public void ShadowAngles()
		{
			using (SolarPositionNew sun = new SolarPositionNew())
			using (SolarPosition single = new SolarPosition())
			{
				// Sun due south (azimuth 180); a plane facing south-east (azimuth 135, trig -45):
				// 45 degrees; facing 350 (trig 100): -170 degrees.
				sun.setLocation(51.5 * Deg, 0.0);
				sun.setDayOfTheYear(June21);
				sun.setLocalTime(sun.convertSolarToLocalTime(12.0));
				// Sun azimuth minus plane azimuth: 180 - 135 = 45.
				Assert.Equal(45.0, sun.calculateHorizontalShadowAngleInDegrees(-45.0 * Deg), 2);
				Assert.Equal(45.0 * Deg, sun.calculateHorizontalShadowAngleInRadians(-45.0 * Deg), 4);
				// With no offset, the plane at trig angle 100 faces azimuth 90 - 100 = -10, i.e.
				// 350, and 180 - 350 = -170.
				Assert.Equal(-170.0, sun.calculateHorizontalShadowAngleInDegrees(100.0 * Deg), 2);

				// atan(tan 30 / cos 45) = 39.23 degrees.
				Assert.Equal(39.23, sun.calculateVerticalShadowAngleInDegrees(30.0 * Deg, 45.0 * Deg), 2);
				Assert.Equal(39.23 * Deg, sun.calculateVerticalShadowAngleInRadians(30.0 * Deg, 45.0 * Deg), 4);
				Assert.Equal(39.23, single.getVerticalShadowAngleInDegrees((float)(30.0 * Deg), (float)(45.0 * Deg)), 2);

				single.setLocation((float)(51.5 * Deg), 0.0f);
				single.setDayOfTheYear(June21);
				single.setTime(single.solarTimeToLocalTime(12.0f));
				Assert.Equal(45.0, single.getHorizontalShadowAngleInDegrees((float)(-45.0 * Deg)), 2);
			}
		}

		[Fact]
		public void DistanceFromLondonToParis()
		{
			using (SolarPositionNew sun = new SolarPositionNew())
			using (SolarPosition single = new SolarPosition())
			{
				sun.setLocation(51.5074 * Deg, -0.1278 * Deg);
				// The great-circle distance between the two cities is about 344 km, and swapping
				// the ends in the float API gives the same range.
				Assert.InRange(sun.calculateDistanceFrom(48.8566 * Deg, 2.3522 * Deg), 342.0, 346.0);
				single.setLocation((float)(48.8566 * Deg), (float)(2.3522 * Deg));
				Assert.InRange(single.getDistanceFrom((float)(51.5074 * Deg), (float)(-0.1278 * Deg)), 342.0, 346.0);
			}
		}

		[Fact]
		public void LocationIsCopiedFromAnotherSolarPosition()
		{
			using (SolarPositionNew source = new SolarPositionNew())
			using (SolarPositionNew copy = new SolarPositionNew())
			using (SolarPosition single = new SolarPosition())
			{
				source.setLocation(-33.87 * Deg, 151.21 * Deg);
				// The trailing \0 ends the C string written into the native name buffer.
				byte[] name = Encoding.ASCII.GetBytes("Sydney\0");
				for (int i = 0; i < name.Length; i++)
				{
					source.getNativeType()->m_szName[i] = (sbyte)name[i];
				}

				// Copies name, latitude, longitude and reference meridian from source, and also
				// sets day 15 and local time 9.0.
				copy.setLocation(source, 15, 9.0);
				Assert.Equal("Sydney", copy.getName());
				Assert.Equal(-33.87, copy.getLatitudeInDegrees(), 9);
				Assert.Equal(151.21, copy.getLongitudeInDegrees(), 9);
				Assert.Equal(150.0, copy.getReferenceLongitudeInDegrees(), 9);
				Assert.Equal(15, copy.getDayOfTheYear());
				Assert.Equal(9.0, copy.getLocalTime(), 9);

				// The float API's copy leaves its argument to the caller.
				using SolarPosition other = new SolarPosition();
				other.setLocation((float)(51.5 * Deg), 0.0f, 0.0f);
				// Copies 64 bytes of the native name, Sydney plus its terminator, into other
				// without moving its location.
				Buffer.MemoryCopy(source.getNativeType()->m_szName, other.getNativeType()->m_szName, 64, 64);
				single.setLocation(other);
				Assert.Equal("Sydney", single.getName());
				// single took other's position at 51.5 N, not Sydney's.
				Assert.Equal(0, single.isSouthernHemisphere());
				Assert.Equal("Sydney", other.getName());
			}
		}
	}
}
