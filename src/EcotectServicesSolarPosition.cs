/*
 * Wraps a native solar-position object in two managed facades that share one base.
 * SolarPositionBase stores the native pointer, can allocate and construct a fresh object itself,
 * and releases it on Dispose. SolarPosition exposes a float API that casts native results to
 * float. SolarPositionNew exposes the same calculations with double arguments and results, plus
 * property-style getters and setters. Getters such as solar altitude, azimuth, sunrise and sunset
 * pass only the pointer. They therefore read state set earlier through the location, day, year,
 * time, daylight-saving and north-offset setters.
 */
namespace Autodesk.Ecotect.EcotectServices
{
	using System;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;

	public abstract partial class SolarPositionBase : IDisposable
	{
		/// <summary>
		/// Every native call receives this pointer. It stays null if the parameterless
		/// constructor's allocation returned null.
		/// </summary>
		protected unsafe ESolarPosition*	m_pImpl;
		/// <summary>
		/// The parameterless constructor sets this to true; the pointer constructor takes it from
		/// the caller.
		/// </summary>
		private bool						m_bAutoDelete;

		/// <summary>
		/// Adopts a native object created elsewhere without allocating. SolarPositionNew uses this
		/// constructor to wrap an existing pointer.
		/// </summary>
		public unsafe SolarPositionBase(ESolarPosition * ptr, [MarshalAs(UnmanagedType.U1)] Boolean bAutoDelete)
		{
			m_pImpl = ptr;
			m_bAutoDelete = bAutoDelete;
		}
        
        /// <summary>
        /// Allocates raw memory and constructs the native object in it. If ConstructSolarPosition
        /// throws, bConstructed stays false and the finally block frees the memory before the
        /// exception propagates. If allocation returns null, construction is skipped and m_pImpl
        /// ends up null. SolarPosition, which declares no constructor, reaches this path, and so
        /// does SolarPositionNew's parameterless constructor.
        /// </summary>
        public unsafe SolarPositionBase() 
        { 
			ESolarPosition * pObj = (ESolarPosition *)Module1.AllocateMemory(184ul); 
			bool bConstructed = false;
			ESolarPosition * pNew;

			try
			{
				if(pObj != null)
				{
					pNew = Module1.ConstructSolarPosition(pObj); 
				}
				else
				{
					pNew = null;
				}
				bConstructed = true;
			}
			finally
			{
				if(!bConstructed)
				{
					Module1.delete(pObj);
				}
			}
			
			m_pImpl = pNew;
			m_bAutoDelete = true;
		}

        private void DESTRUCTOR()
        {
			ReleaseNative();
		}

		/// <summary>
		/// Returns the very pointer the wrapper uses, not a copy, so native changes made through it
		/// show up in this wrapper and the other way round.
		/// </summary>
		public unsafe ESolarPosition * getNativeType() { return m_pImpl; }

        [HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing) 
			{
				ReleaseNative();
			}
			else 
			{
				ReleaseNative();
			}
		}

		public void Dispose()
		{
			// Releases the native object first, then tells the runtime no finalization is needed.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Declares no constructor, so new SolarPosition() runs the base's parameterless constructor
	/// and wraps a freshly allocated native object. Values passed to native calls are floats, and
	/// returned values are cast to float.
	/// </summary>
	public sealed class SolarPosition : SolarPositionBase
	{
		/// <summary>
		/// Passes only latitude and longitude, both in radians. The overload below also passes a
		/// reference longitude.
		/// </summary>
		public unsafe void setLocation(float latitudeInRadians, float longitudeInRadians)
		{
			Module1.ESolarPosition_setLocation(m_pImpl,
										latitudeInRadians,
										longitudeInRadians);
		}

		public unsafe void setLocation(float latitudeInRadians, float longitudeInRadians, float referenceInRadians)
		{
			Module1.ESolarPosition_setLocation(m_pImpl,
										latitudeInRadians,
										longitudeInRadians,
										referenceInRadians);
		}

		/// <summary>
		/// Copies the location from solPos. solPos stays the caller's, who may go on using it.
		/// </summary>
		public unsafe void setLocation(SolarPosition solPos)
		{
			// If solPos is null, reading its m_pImpl throws; the finally block still runs and the
			// exception then propagates.
			try
			{
				Module1.ESolarPosition_setLocation(m_pImpl,
											solPos.m_pImpl);

			}
			finally
			{
				// Setting the parameter to null only clears this method's local copy. The caller's
				// reference and its native object are unchanged.
				if(solPos != null)
				{
					solPos = null;
				}
			}

		}

        public unsafe string getName()
        {
			return (new string ( (sbyte *)m_pImpl ));
		}

        /// <summary>
        /// Stores the daylight-only flag before applying the time, so the flag is already in place
        /// when the time is set. The one-argument overload below leaves the flag as it was.
        /// </summary>
        public unsafe void setTime(float timeOfDay, [MarshalAs(UnmanagedType.U1)] Boolean limitToDaytime)
        {
			Module1.ESolarPosition_setLimitToDayTimeOnly(m_pImpl, limitToDaytime);
			Module1.ESolarPosition_setTime(m_pImpl, timeOfDay);
		}

        public unsafe void setTime(float timeOfDay)
        { 
			Module1.ESolarPosition_setTime(m_pImpl, timeOfDay);
		}

        /// <summary>
        /// Reads the native local time and casts it to float, matching the float timeOfDay that
        /// setTime accepts.
        /// </summary>
        public unsafe float getTime()
        {
			return (float)Module1.ESolarPosition_getLocalTime(m_pImpl);
		}

        /// <summary>
        /// Unlike most getters in this class, sunrise and sunset are returned as double without a
        /// float cast.
        /// </summary>
        public unsafe double getSunriseTime()
        {
			return Module1.ESolarPosition_getSunriseTime(m_pImpl); 
		}

        public unsafe double getSunsetTime()
        {
			return Module1.ESolarPosition_getSunsetTime(m_pImpl); 
		}

        public unsafe int getYear()
        {
			return Module1.ESolarPosition_getYear(m_pImpl); 
		}

        public unsafe void setYear(int year)
        {
			Module1.ESolarPosition_setYear(m_pImpl, year); 
		}

        /// <summary>
        /// Both weekday helpers take an explicit day-of-year number rather than reading the stored
        /// day.
        /// </summary>
        public unsafe int getDayOfTheWeek(int dayOfTheYear)
        {
			return Module1.ESolarPosition_getGenericDayOfTheWeek(m_pImpl, dayOfTheYear); 
		}

        /// <summary>
        /// Turns the native Boolean into 1 for true and 0 for false, so callers receive an int.
        /// </summary>
        public unsafe int isWeekDay(int dayOfTheYear)
        {
			return Module1.ESolarPosition_isGenericWeekDay(m_pImpl, dayOfTheYear) ?1:0; 
		}

        /// <summary>
        /// Sets day and time in one native call. The one-argument overload below sets only the day.
        /// </summary>
        public unsafe void setDayOfTheYear(int dayOfTheYear, float timeOfDay)
        {
			Module1.ESolarPosition_setDayOfTheYear(m_pImpl, dayOfTheYear, timeOfDay); 
		}

        public unsafe void setDayOfTheYear(int dayOfTheYear)
        {
			Module1.ESolarPosition_setDayOfTheYear(m_pImpl, dayOfTheYear); 
		}

        /// <summary>
        /// Both time conversions cast the native double-width result to float.
        /// </summary>
        public unsafe float localTimeToSolarTime(float localTime)
        {
			return (float)Module1.ESolarPosition_convertLocalToSolarTime(m_pImpl, localTime); 
		}

        public unsafe float solarTimeToLocalTime(float solarTime)
        {
			return (float)Module1.ESolarPosition_convertSolarToLocalTime(m_pImpl, solarTime); 
		}

        public unsafe float getDaylightHours()
        {
			return (float)Module1.ESolarPosition_getDaylightHours(m_pImpl); 
		}

        /// <summary>
        /// Same 1-or-0 mapping as isWeekDay.
        /// </summary>
        public unsafe int isSouthernHemisphere()
        {
			return Module1.ESolarPosition_isSouthernHemisphere(m_pImpl) ?1:0; 
		}

        public unsafe void setDaylightSaving(Int32 state)
        {
			Module1.ESolarPosition_setDaylightSaving(m_pImpl, state); 
		}

        /// <summary>
        /// Changes daylight saving as a side effect before setting the north offset. The
        /// one-argument overload leaves daylight saving untouched.
        /// </summary>
        public unsafe void setNorthOffset(float angleInRadians, int daylightSaving)
        {
			Module1.ESolarPosition_setDaylightSaving(m_pImpl, daylightSaving);
			Module1.ESolarPosition_setNorthOffset(m_pImpl, angleInRadians);
		}

        public unsafe void setNorthOffset(float angleInRadians)
        { 
			Module1.ESolarPosition_setNorthOffset(m_pImpl, angleInRadians);
		}

        public unsafe float getNorthOffset()
        {
			return (float)Module1.ESolarPosition_getNorthOffset(m_pImpl);
		}

        /// <summary>
        /// Altitude and azimuth come back in radians, cast to float. SolarPositionNew also offers
        /// degree versions computed natively.
        /// </summary>
        public unsafe float getSolarAltitude()
        {
			return (float)Module1.ESolarPosition_getSolarAltitudeInRadians(m_pImpl); 
		}

        public unsafe float getSolarAzimuth()
        {
			return (float)Module1.ESolarPosition_getSolarAzimuthInRadians(m_pImpl); 
		}

        public unsafe float getAzimuthInRadians(float trigAngleInRadians)
        {
			return (float)Module1.ESolarPosition_convertTrigAngleToAzimuthInRadians(m_pImpl, trigAngleInRadians); 
		}

        /// <summary>
        /// Converts the native radian result to degrees here as value / π × 180. A native result of
        /// π/2 (about 1.5708) gives 90.
        /// </summary>
        public unsafe float getAzimuthInDegrees(float trigAngleInRadians)
        {
			return (float)(Module1.ESolarPosition_convertTrigAngleToAzimuthInRadians(m_pImpl, trigAngleInRadians)/MathF.PI*180.0); 
		}

        public unsafe float getTrigAngleInRadians(float azimuthInRadians)
        {
			return (float)Module1.ESolarPosition_convertAzimuthToTrigAngleInRadians(m_pImpl, azimuthInRadians); 
		}

        /// <summary>
        /// Applies the same / π × 180 step to the trig angle. A native result of π gives 180.
        /// </summary>
        public unsafe float getTrigAngleInDegrees(float azimuthInRadians)
        {
			return (float)(Module1.ESolarPosition_convertAzimuthToTrigAngleInRadians(m_pImpl, azimuthInRadians)/MathF.PI*180.0); 
		}

        public unsafe float getDistanceFrom(float latitudeInRadians, float longitudeInRadians)
        {
			return (float)Module1.ESolarPosition_calculateDistanceFrom(m_pImpl, latitudeInRadians, longitudeInRadians); 
		}

        public unsafe float determineTimeZone(float latitudeInRadians, float longitudeInRadians)
        {
			return (float)Module1.ESolarPosition_determineTimeZone(m_pImpl, latitudeInRadians, longitudeInRadians); 
		}

        public unsafe float determineReferenceLongitudeInRadians(float latitudeInRadians, float longitudeInRadians)
        {
			return (float)Module1.ESolarPosition_determineReferenceLongitudeInRadians(m_pImpl, latitudeInRadians, longitudeInRadians); 
		}

        public unsafe float determineReferenceLongitudeInDegrees(float latitudeInRadians, float longitudeInRadians)
        {
			// Unlike the other degree methods in this class, this value comes from a dedicated
			// native degree call rather than from the / π × 180 step done here.
			return (float)Module1.ESolarPosition_determineReferenceLongitudeInDegrees(m_pImpl, latitudeInRadians, longitudeInRadians); 
		}

        /// <summary>
        /// Takes the reference longitude in radians and returns the native list index as it is.
        /// </summary>
        public unsafe int getTimeZoneListIndex(float referenceLongitudeInRadians)
        {
			return Module1.ESolarPosition_getTimeZoneListIndex(m_pImpl, referenceLongitudeInRadians); 
		}

        /// <summary>
        /// Plane altitude and plane horizontal shadow angle are both passed in radians. The degree
        /// variant below scales the same native result by 180/π.
        /// </summary>
        public unsafe float getVerticalShadowAngleInRadians(float planeAltitudeInRadians, float planeHSAInRadians)
        {
			return (float)Module1.ESolarPosition_calculateVerticalShadowAngleInRadians(m_pImpl, planeAltitudeInRadians, planeHSAInRadians); 
		}

        public unsafe float getVerticalShadowAngleInDegrees(float planeAltitudeInRadians, float planeHSAInRadians)
        {
			return (float)(Module1.ESolarPosition_calculateVerticalShadowAngleInRadians(m_pImpl, planeAltitudeInRadians, planeHSAInRadians)/MathF.PI*180.0); 
		}

        public unsafe float getHorizontalShadowAngleInRadians(float planeTrigAngleInRadians)
        {
			return (float)Module1.ESolarPosition_calculateHorizontalShadowAngleInRadians(m_pImpl, planeTrigAngleInRadians); 
		}

        /// <summary>
        /// A native result of π/4 (about 0.7854) comes back as 45.
        /// </summary>
        public unsafe float getHorizontalShadowAngleInDegrees(float planeTrigAngleInRadians)
        {
			return (float)(Module1.ESolarPosition_calculateHorizontalShadowAngleInRadians(m_pImpl, planeTrigAngleInRadians)/MathF.PI*180.0);
		}
	}

	/// <summary>
	/// A double-precision facade over the same native type. Numeric results are returned as the
	/// native calls give them, except for the four degree helpers, which scale a radian result
	/// here.
	/// </summary>
	public sealed class SolarPositionNew : SolarPositionBase
	{
		/// <summary>
		/// Wraps an existing native object, passing bAutoDelete to the base unchanged.
		/// </summary>
		public unsafe SolarPositionNew ( ESolarPosition * pESolarPos, [MarshalAs(UnmanagedType.U1)] Boolean bAutoDelete ) : 
			base(pESolarPos, bAutoDelete) {}

        /// <summary>
        /// The empty body still runs the base's parameterless constructor, which allocates and
        /// constructs a new native object.
        /// </summary>
        public unsafe SolarPositionNew() {}

        /// <summary>
        /// Copies the native name up to its terminating zero into a new managed string. Later
        /// native changes therefore do not alter the returned string.
        /// </summary>
        public unsafe string getName()
        {
			return (new string ( Module1.ESolarPosition_getName(m_pImpl) ));
		}

        public unsafe double getLatitudeInRadians()
        {
			return Module1.ESolarPosition_getLatitudeInRadians(m_pImpl); 
		}

        /// <summary>
        /// Degree getters for latitude and longitude come straight from native calls. Only radian
        /// setters exist, so convert degrees to radians before setting.
        /// </summary>
        public unsafe double getLatitudeInDegrees()
        {
			return Module1.ESolarPosition_getLatitudeInDegrees(m_pImpl); 
		}

        public unsafe void setLatitudeInRadians(double value)
        {
			Module1.ESolarPosition_setLatitudeInRadians(m_pImpl, value); 
		}

        public unsafe double getLongitudeInRadians()
        {
			return Module1.ESolarPosition_getLongitudeInRadians(m_pImpl); 
		}

        public unsafe double getLongitudeInDegrees()
        {
			return Module1.ESolarPosition_getLongitudeInDegrees(m_pImpl); 
		}

        public unsafe void setLongitudeInRadians(double value)
        {
			Module1.ESolarPosition_setLongitudeInRadians(m_pImpl, value); 
		}

        public unsafe double getReferenceLongitudeInRadians()
        {
			return Module1.ESolarPosition_getReferenceLongitudeInRadians(m_pImpl); 
		}

        public unsafe double getReferenceLongitudeInDegrees()
        {
			return Module1.ESolarPosition_getReferenceLongitudeInDegrees(m_pImpl); 
		}

        public unsafe void setReferenceLongitudeInRadians(double value)
        {
			Module1.ESolarPosition_setReferenceLongitudeInRadians(m_pImpl, value); 
		}

        /// <summary>
        /// The time zone can be read and written directly. determineTimeZone below instead returns
        /// a value for a given latitude and longitude in radians.
        /// </summary>
        public unsafe double getTimeZone()
        {
			return Module1.ESolarPosition_getTimeZone(m_pImpl);
		}

        public unsafe void setTimeZone(double value)
        {
			Module1.ESolarPosition_setTimeZone(m_pImpl, value);
		}

        public unsafe double determineTimeZone(double latitudeInRadians, double longitudeInRadians)
        {
			return Module1.ESolarPosition_determineTimeZone(m_pImpl, latitudeInRadians, longitudeInRadians); 
		}

        public unsafe double determineReferenceLongitudeInRadians(double latitudeInRadians, double longitudeInRadians)
        {
			return Module1.ESolarPosition_determineReferenceLongitudeInRadians(m_pImpl, latitudeInRadians, longitudeInRadians); 
		}

        public unsafe double determineReferenceLongitudeInDegrees(double latitudeInRadians, double longitudeInRadians)
        {
			return Module1.ESolarPosition_determineReferenceLongitudeInDegrees(m_pImpl, latitudeInRadians, longitudeInRadians); 
		}

        public unsafe int getTimeZoneListIndex(double referenceLongitudeInRadians)
        {
			return Module1.ESolarPosition_getTimeZoneListIndex(m_pImpl, referenceLongitudeInRadians); 
		}

        /// <summary>
        /// Declination, equation of time and time-zone difference take no arguments. They reflect
        /// whatever day, time and location the native object currently holds.
        /// </summary>
        public unsafe double getDeclination()
        {
			return Module1.ESolarPosition_getDeclination(m_pImpl); 
		}

        public unsafe double getEquationOfTime()
        {
			return Module1.ESolarPosition_getEquationOfTime(m_pImpl); 
		}

        public unsafe double getTimeZoneDifference()
        {
			return Module1.ESolarPosition_getTimeZoneDifference(m_pImpl); 
		}

        public unsafe double getTrigAngleInRadians()
        {
			return Module1.ESolarPosition_getTrigAngleInRadians(m_pImpl); 
		}

        public unsafe double getTrigAngleInDegrees()
        {
			return Module1.ESolarPosition_getTrigAngleInDegrees(m_pImpl); 
		}

        public unsafe double getSolarAzimuthInRadians()
        {
			return Module1.ESolarPosition_getSolarAzimuthInRadians(m_pImpl); 
		}

        public unsafe double getSolarAzimuthInDegrees()
        {
			return Module1.ESolarPosition_getSolarAzimuthInDegrees(m_pImpl); 
		}

        public unsafe double getSolarAltitudeInRadians()
        {
			return Module1.ESolarPosition_getSolarAltitudeInRadians(m_pImpl);
		}

        public unsafe double getSolarAltitudeInDegrees()
        {
			return Module1.ESolarPosition_getSolarAltitudeInDegrees(m_pImpl); 
		}

        public unsafe double getLocalTime()
        {
			return Module1.ESolarPosition_getLocalTime(m_pImpl); 
		}

        /// <summary>
        /// Sets local time alone. setDayOfTheYear(day, time) sets both in one call, and setTime
        /// below uses a separate native setter.
        /// </summary>
        public unsafe void setLocalTime(double value)
        {
			Module1.ESolarPosition_setLocalTime(m_pImpl, value); 
		}

        public unsafe double getSolarTime()
        {
			return Module1.ESolarPosition_getSolarTime(m_pImpl); 
		}

        public unsafe double getNorthOffset()
        {
			return Module1.ESolarPosition_getNorthOffset(m_pImpl); 
		}

        public unsafe void setNorthOffset(double angleInRadians)
        {
			Module1.ESolarPosition_setNorthOffset(m_pImpl, angleInRadians); 
		}

        public unsafe double getSunriseTime()
        {
			return Module1.ESolarPosition_getSunriseTime(m_pImpl);
		}

        public unsafe double getSunsetTime()
        {
			return Module1.ESolarPosition_getSunsetTime(m_pImpl); 
		}

        /// <summary>
        /// The day-time-only flag is read and written here as a plain Boolean. SolarPosition only
        /// sets it together with a time.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean getLimitToDayTimeOnly()
        {
			return Module1.ESolarPosition_getLimitToDayTimeOnly(m_pImpl); 
		}

        public unsafe void setLimitToDayTimeOnly([MarshalAs(UnmanagedType.U1)] Boolean value)
        {
			Module1.ESolarPosition_setLimitToDayTimeOnly(m_pImpl, value); 
		}

        public unsafe int getDaylightSaving()
        {
			return Module1.ESolarPosition_getDaylightSaving(m_pImpl); 
		}

        public unsafe void setDaylightSaving(int value)
        {
			Module1.ESolarPosition_setDaylightSaving(m_pImpl, value);
		}

        /// <summary>
        /// With month and day, returns the native day-of-year number for that date. The overload
        /// without arguments returns the stored day.
        /// </summary>
        public unsafe int getDayOfTheYear(int monthOfYear, int dayOfMonth)
        {
			return Module1.ESolarPosition_getDayOfTheYear(m_pImpl, monthOfYear, dayOfMonth); 
		}

        public unsafe int getDayOfTheYear()
        {
			return Module1.ESolarPosition_getDayOfTheYear(m_pImpl); 
		}

        public unsafe void setDayOfTheYear(int dayOfTheyear)
        {
			Module1.ESolarPosition_setDayOfTheYear(m_pImpl, dayOfTheyear); 
		}

        public unsafe void setDayOfTheYear(int dayOfTheYear, double timeOfDay)
        {
			Module1.ESolarPosition_setDayOfTheYear(m_pImpl, dayOfTheYear, timeOfDay); 
		}

        public unsafe int getYear()
        {
			return Module1.ESolarPosition_getYear(m_pImpl); 
		}

        public unsafe void setYear(int value)
        {
			Module1.ESolarPosition_setYear(m_pImpl, value);
		}

        public unsafe void setLocation(double latitudeInRadians, double longitudeInRadians)
        {
			Module1.ESolarPosition_setLocation(m_pImpl, latitudeInRadians, longitudeInRadians); 
		}

        public unsafe void setLocation(double latitudeInRadians, double longitudeInRadians, double referenceLongInRadians)
        {
			Module1.ESolarPosition_setLocation(m_pImpl, latitudeInRadians, longitudeInRadians, referenceLongInRadians); 
		}

        /// <summary>
        /// Like SolarPosition.setLocation, this overload does not dispose solPos, so the caller
        /// keeps ownership. A null solPos throws when its field is read.
        /// </summary>
        public unsafe void setLocation(SolarPositionNew solPos, int dayOfTheyear, double timeOfDay)
        { 
			Module1.ESolarPosition_setLocation ( m_pImpl, solPos.m_pImpl, dayOfTheyear, timeOfDay ); 
		}

        public unsafe void setTime(double timeOfDay)
        { 
			Module1.ESolarPosition_setTime ( m_pImpl, timeOfDay ); 
		}

        public unsafe int getGenericDayOfTheWeek(int dayOfTheyear)
        {
			return Module1.ESolarPosition_getGenericDayOfTheWeek(m_pImpl, dayOfTheyear); 
		}

        /// <summary>
        /// Returns the native Boolean as is, whereas SolarPosition.isWeekDay maps it to 1 or 0.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean isGenericWeekDay(int dayOfTheyear)
        {
			return Module1.ESolarPosition_isGenericWeekDay(m_pImpl, dayOfTheyear); 
		}

        public unsafe double convertLocalToSolarTime(double localTime)
        {
			return Module1.ESolarPosition_convertLocalToSolarTime(m_pImpl, localTime); 
		}

        public unsafe double convertSolarToLocalTime(double solarTime)
        {
			return Module1.ESolarPosition_convertSolarToLocalTime(m_pImpl, solarTime); 
		}

        public unsafe double getDaylightHours()
        {
			return Module1.ESolarPosition_getDaylightHours(m_pImpl); 
		}

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean isSouthernHemisphere()
        {
			return Module1.ESolarPosition_isSouthernHemisphere(m_pImpl); 
		}

        public unsafe double convertTrigAngleToAzimuthInRadians(double trigAngleInRadians)
        {
			return Module1.ESolarPosition_convertTrigAngleToAzimuthInRadians(m_pImpl, trigAngleInRadians); 
		}

        public unsafe double convertAzimuthToTrigAngleInRadians(double azimuthInRadians)
        {
			return Module1.ESolarPosition_convertAzimuthToTrigAngleInRadians(m_pImpl, azimuthInRadians); 
		}

        /// <summary>
        /// Scales the native radian result by 180/π here. A native result of π (about 3.1416) gives
        /// 180.
        /// </summary>
        public unsafe double convertTrigAngleToAzimuthInDegrees(double trigAngleInRadians)
        {
			return (Module1.ESolarPosition_convertTrigAngleToAzimuthInRadians(m_pImpl, trigAngleInRadians)/MathF.PI*180.0); 
		}

        public unsafe double convertAzimuthToTrigAngleInDegrees(double azimuthInRadians)
        {
			return (Module1.ESolarPosition_convertAzimuthToTrigAngleInRadians(m_pImpl, azimuthInRadians)/MathF.PI*180.0); 
		}

        public unsafe double calculateDistanceFrom(double latitudeInRadians, double longitudeInRadians)
        {
			return Module1.ESolarPosition_calculateDistanceFrom(m_pImpl, latitudeInRadians, longitudeInRadians); 
		}

        public unsafe double calculateVerticalShadowAngleInRadians(double planeAltitudeInRadians, double planeHSAInRadians)
        {
			return Module1.ESolarPosition_calculateVerticalShadowAngleInRadians(m_pImpl, planeAltitudeInRadians, planeHSAInRadians);
		}

        public unsafe double calculateHorizontalShadowAngleInRadians(double planeOrientInRadians)
        {
			return Module1.ESolarPosition_calculateHorizontalShadowAngleInRadians(m_pImpl, planeOrientInRadians); 
		}

        /// <summary>
        /// Applies the same / π × 180 step to the vertical shadow angle. A result of π/6 (about
        /// 0.5236) comes back as 30.
        /// </summary>
        public unsafe double calculateVerticalShadowAngleInDegrees(double planeAltitudeInRadians, double planeHSAInRadians)
        {
			return (Module1.ESolarPosition_calculateVerticalShadowAngleInRadians(m_pImpl, planeAltitudeInRadians, planeHSAInRadians)/MathF.PI*180.0); 
		}

        public unsafe double calculateHorizontalShadowAngleInDegrees(double planeOrientInRadians)
        {
			return (Module1.ESolarPosition_calculateHorizontalShadowAngleInRadians(m_pImpl, planeOrientInRadians)/MathF.PI*180.0); 
		}

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean isValidMonth(int monthOfYear)
        {
			return Module1.ESolarPosition_isValidMonth(m_pImpl, monthOfYear); 
		}

        public unsafe int getMonthDayCount(int monthOfYear)
        {
			return Module1.ESolarPosition_getMonthDayCount(m_pImpl, monthOfYear); 
		}

        /// <summary>
        /// Copies the native month name into a managed string up to its terminating zero.
        /// </summary>
        public unsafe String getMonthName(int monthOfYear)
        {
			return ( new string ( Module1.ESolarPosition_getMonthName(m_pImpl, monthOfYear) ));
		}
	}
}
