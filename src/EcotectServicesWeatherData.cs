/*
 * Wraps a native weather-data object in a disposable managed class. WeatherDataBase holds the
 * pointer, either adopting the caller's or allocating and constructing a new object, and releases
 * it on Dispose. WeatherData forwards each call to a native function together with that pointer.
 * It covers site values such as latitude, longitude, time zone, altitude, state and name. It also
 * covers hourly values read and written by integer day of year and hour, sub-hourly values read at
 * a fractional hour, and radiation averaged over a span of days.
 */
namespace Autodesk.Ecotect.EcotectServices
{
	using System;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;

	public abstract partial class WeatherDataBase : IDisposable
	{
		/// <summary>
		/// Every native call receives this pointer. It is null if the parameterless constructor's
		/// allocation returned null.
		/// </summary>
		protected unsafe EWeatherData*	m_pImpl;
		private bool m_bAutoDelete;

		/// <summary>
		/// Adopts an existing native object without allocating. bAutoDelete is stored as given.
		/// </summary>
		public unsafe WeatherDataBase ( EWeatherData * ptr, [MarshalAs(UnmanagedType.U1)] Boolean bAutoDelete)
		{
			m_pImpl = ptr;
			m_bAutoDelete = bAutoDelete;
		}
        
        /// <summary>
        /// Allocates a large raw block and constructs the weather object in place. If
        /// ConstructWeatherData throws, bConstructed is false in the finally block, which frees the
        /// block before the exception continues. A null allocation skips construction and leaves
        /// m_pImpl null. Afterwards m_bAutoDelete is set to true.
        /// </summary>
        public unsafe WeatherDataBase() 
        { 
			EWeatherData * pObj = (EWeatherData *)Module1.AllocateMemory(141592ul); 
			bool bConstructed = false;
			EWeatherData * pNew;

			try
			{
				if(pObj != null)
				{
					pNew = Module1.ConstructWeatherData(pObj); 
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
		/// Returns the wrapper's own pointer, not a copy, so changes made through it are visible
		/// here.
		/// </summary>
		public unsafe EWeatherData* getNativeType()
		{
			return m_pImpl; 
		}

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
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}


	public sealed class WeatherData : WeatherDataBase
	{
		public unsafe WeatherData(EWeatherData * pEWeatherData, [MarshalAs(UnmanagedType.U1)] Boolean bAutoDelete) : base(pEWeatherData, bAutoDelete) {}
        public WeatherData() : base() {}

        /// <summary>
        /// Radian getters return the native float directly, while the degree getters cast their
        /// native results to float.
        /// </summary>
        public unsafe float getLatitudeInRadians()
        {
			return Module1.EWeatherData_getLatitudeInRadians(m_pImpl); 
		}

        public unsafe float getLatitudeInDegrees()
        {
			return (float)Module1.EWeatherData_getLatitudeInDegrees(m_pImpl); 
		}

        public unsafe float getLongitudeInRadians()
        {
			return Module1.EWeatherData_getLongitudeInRadians(m_pImpl); 
		}

        public unsafe float getLongitudeInDegrees()
        {
			return (float)Module1.EWeatherData_getLongitudeInDegrees(m_pImpl); 
		}

        public unsafe float getTimeZone()
        {
			return Module1.EWeatherData_getTimeZone(m_pImpl); 
		}

        public unsafe float getAltitude()
        {
			return Module1.EWeatherData_getAltitude(m_pImpl); 
		}

        /// <summary>
        /// Both strings are copied from native character data up to the terminating zero.
        /// </summary>
        public unsafe string getState()
        { 
			return  new string (  Module1.EWeatherData_getState(m_pImpl));
		}

        public unsafe string getName()
        {
            return (new string(Module1.EWeatherData_getName(m_pImpl)));
		}

        /// <summary>
        /// Hourly values are addressed by an integer day of year and an integer hour. Each matching
        /// setter returns the native call's Boolean result, marshaled as one byte.
        /// </summary>
        public unsafe float getHourlyTemp(int dayOfYear, int hourOfDay)
        {
			return Module1.EWeatherData_getHourlyTemp(m_pImpl, dayOfYear, hourOfDay); 
		}

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean setHourlyTemp(int dayOfYear, int hourOfDay, float fValue)
        {
			return Module1.EWeatherData_setHourlyTemp(m_pImpl, dayOfYear, hourOfDay, fValue); 
		}

        public unsafe float getHourlyDiffuseRad(int dayOfYear, int hourOfDay)
        {
			return Module1.EWeatherData_getHourlyDiffuseRad(m_pImpl, dayOfYear, hourOfDay); 
		}

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean setHourlyDiffuseRad(int dayOfYear, int hourOfDay, float fValue)
        {
			return Module1.EWeatherData_setHourlyDiffuseRad(m_pImpl, dayOfYear, hourOfDay, fValue); 
		}

        public unsafe float getHourlyDirectRad(int dayOfYear, int hourOfDay)
        {
			return Module1.EWeatherData_getHourlyDirectRad(m_pImpl, dayOfYear, hourOfDay);
		}

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean setHourlyDirectRad(int dayOfYear, int hourOfDay, float fValue)
        {
			return Module1.EWeatherData_setHourlyDirectRad(m_pImpl, dayOfYear, hourOfDay, fValue); 
		}

        public unsafe float getHourlyHumidity(int dayOfYear, int hourOfDay)
        {
			return Module1.EWeatherData_getHourlyHumidity(m_pImpl, dayOfYear, hourOfDay); 
		}

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean setHourlyHumidity(int dayOfYear, int hourOfDay, float fValue)
        {
			return Module1.EWeatherData_setHourlyHumidity(m_pImpl, dayOfYear, hourOfDay, fValue); 
		}

        public unsafe float getHourlyWindSpeed(int dayOfYear, int hourOfDay)
        {
			return Module1.EWeatherData_getHourlyWindSpeed(m_pImpl, dayOfYear, hourOfDay); 
		}

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean setHourlyWindSpeed(int dayOfYear, int hourOfDay, float fValue)
        {
			return Module1.EWeatherData_setHourlyWindSpeed(m_pImpl, dayOfYear, hourOfDay, fValue);
		}

        /// <summary>
        /// Wind direction is the only hourly value read and written as an int rather than a float.
        /// </summary>
        public unsafe int getHourlyWindDirection(int dayOfYear, int hourOfDay)
        {
			return Module1.EWeatherData_getHourlyWindDirection(m_pImpl, dayOfYear, hourOfDay);
		}

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean setHourlyWindDirection(int dayOfYear, int hourOfDay, int iValue)
        {
			return Module1.EWeatherData_setHourlyWindDirection(m_pImpl, dayOfYear, hourOfDay, iValue); 
		}

        public unsafe Single getHourlyCloud(int dayOfYear, int hourOfDay)
        {
			return Module1.EWeatherData_getHourlyCloud(m_pImpl, dayOfYear, hourOfDay);
		}

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean setHourlyCloud(int dayOfYear, int hourOfDay, Single fValue)
        {
			return Module1.EWeatherData_setHourlyCloud(m_pImpl, dayOfYear, hourOfDay, fValue); 
		}

        public unsafe Single getHourlyRain(int dayOfYear, int hourOfDay)
        {
			return Module1.EWeatherData_getHourlyRain(m_pImpl, dayOfYear, hourOfDay);
		}

        /// <summary>
        /// nDay plays the same role as dayOfYear in the other hourly setters.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean setHourlyRain(int nDay, int hourOfDay, float fValue)
        {
			return Module1.EWeatherData_setHourlyRain(m_pImpl, nDay, hourOfDay, fValue); 
		}

        /// <summary>
        /// Sub-hourly getters take a fractional hour, such as 13.5 for halfway between hours 13 and
        /// 14. This class has no setters for them.
        /// </summary>
        public unsafe float getSubHourlyTemperature(int dayOfYear, Single hourOfDay)
        {
			return Module1.EWeatherData_getSubHourlyTemperature(m_pImpl, dayOfYear, hourOfDay); 
		}

        public unsafe float getSubHourlyDiffuseRadiation(int dayOfYear, float hourOfDay)
        {
			return Module1.EWeatherData_getSubHourlyDiffuseRadiation(m_pImpl, dayOfYear, hourOfDay);
		}

        public unsafe float getSubHourlyDirectRadiation(int dayOfYear, float hourOfDay)
        {
			return Module1.EWeatherData_getSubHourlyDirectRadiation(m_pImpl, dayOfYear, hourOfDay);
		}

        public unsafe float getSubHourlyTotalRadiation(int dayOfYear, float hourOfDay)
        {
			return Module1.EWeatherData_getSubHourlyTotalRadiation(m_pImpl, dayOfYear, hourOfDay);
		}

        /// <summary>
        /// The Pre-prefixed radiation getters call native functions separate from the plain
        /// sub-hourly ones, with the same day and fractional-hour arguments.
        /// </summary>
        public unsafe float getPreSubHourlyDiffuseRadiation(int dayOfYear, float hourOfDay)
        {
			return Module1.EWeatherData_getPreSubHourlyDiffuseRadiation(m_pImpl, dayOfYear, hourOfDay);
		}

        public unsafe float getPreSubHourlyDirectRadiation(int dayOfYear, float hourOfDay)
        {
			return Module1.EWeatherData_getPreSubHourlyDirectRadiation(m_pImpl, dayOfYear, hourOfDay);
		}

        public unsafe float getPreSubHourlyTotalRadiation(int dayOfYear, float hourOfDay)
        {
			return Module1.EWeatherData_getPreSubHourlyTotalRadiation(m_pImpl, dayOfYear, hourOfDay);
		}

        public unsafe float getSubHourlyHumidity(int dayOfYear, float hourOfDay)
        {
			return Module1.EWeatherData_getSubHourlyHumidity(m_pImpl, dayOfYear, hourOfDay);
		}

        public unsafe float getSubHourlyWindSpeed(int dayOfYear, float hourOfDay)
        {
			return Module1.EWeatherData_getSubHourlyWindSpeed(m_pImpl, dayOfYear, hourOfDay);
		}

        /// <summary>
        /// Wind direction comes back as an int here too, even at a fractional hour.
        /// </summary>
        public unsafe int getSubHourlyWindDirection(int dayOfYear, float hourOfDay)
        {
			return Module1.EWeatherData_getSubHourlyWindDirection(m_pImpl, dayOfYear, hourOfDay);
		}

        public unsafe float getSubHourlyCloudiness(int dayOfYear, float hourOfDay)
        {
			return Module1.EWeatherData_getSubHourlyCloudiness(m_pImpl, dayOfYear, hourOfDay);
		}

        public unsafe float getSubHourlyRainfall(int dayOfYear, float hourOfDay)
        {
			return Module1.EWeatherData_getSubHourlyRainfall(m_pImpl, dayOfYear, hourOfDay);
		}

        /// <summary>
        /// daysToAverageOver is passed through to set how many days the native average spans.
        /// </summary>
        public unsafe float getAveragedRadiation(int dayOfYear, int hourOfDay, int daysToAverageOver)
        {
			return Module1.EWeatherData_getAveragedRadiation(m_pImpl, dayOfYear, hourOfDay, daysToAverageOver);
		}

        /// <summary>
        /// Shorthand for the three-argument overload with 30 days. For example,
        /// getAveragedRadiation(172, 12) equals getAveragedRadiation(172, 12, 30).
        /// </summary>
        public unsafe float getAveragedRadiation(int dayOfYear, int hourOfDay)
        {
			return Module1.EWeatherData_getAveragedRadiation(m_pImpl, dayOfYear, hourOfDay, 30);
		}
	}
}
