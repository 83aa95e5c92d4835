/*
 * Wraps a native shading-mask object in a disposable managed class whose methods forward to native
 * functions, passing the stored pointer as the first argument. ShadingMaskBase either adopts a
 * caller's pointer or allocates and constructs a new native object, and Dispose releases it.
 * ShadingMask adds sky-component and horizon-factor values, plus per-cell exposure, incidence,
 * obstruction and modifier values addressed by an azimuth index and an altitude index.
 */
namespace Autodesk.Ecotect.EcotectServices
{
	using System;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;


	public abstract partial class ShadingMaskBase : IDisposable
	{
		/// <summary>
		/// Every accessor forwards this pointer to native code. It is null when the parameterless
		/// constructor's allocation returned null, and later calls then pass that null on.
		/// </summary>
		protected unsafe EShadingMask*	m_pImpl;
		private bool m_bAutoDelete;

		/// <summary>
		/// Adopts an existing native object without allocating anything. The caller's bAutoDelete
		/// is stored as given.
		/// </summary>
		public unsafe ShadingMaskBase ( EShadingMask * ptr, [MarshalAs(UnmanagedType.U1)] Boolean bAutoDelete)
		{
			m_pImpl = ptr;
			m_bAutoDelete = bAutoDelete;
		}
        
        /// <summary>
        /// Allocates raw memory, then constructs the native object in place. If construction
        /// throws, bConstructed is still false, so the finally block frees the memory before the
        /// exception leaves. A null allocation skips construction and leaves m_pImpl null.
        /// </summary>
        public unsafe ShadingMaskBase() 
        { 
			EShadingMask * pObj = (EShadingMask *)Module1.AllocateMemory(2612ul); 
			bool bConstructed = false;
			EShadingMask * pNew;

			try
			{
				if(pObj != null)
				{
					pNew = Module1.ConstructShadingMask(pObj); 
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

		public unsafe EShadingMask* getNativeType()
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
			// Runs the release first, then tells the runtime that no finalization is needed for
			// this instance.
			GC.SuppressFinalize(this);
		}
	}

	public sealed class ShadingMask : ShadingMaskBase
	{
		public unsafe ShadingMask(EShadingMask * pEShadingMask, [MarshalAs(UnmanagedType.U1)] Boolean bAutoDelete) : base(pEShadingMask, bAutoDelete) {}
        
        public ShadingMask() : base() {}

        public unsafe void clear()
        {
			Module1.EShadingMask_clear(m_pImpl); 
		}

        public unsafe float getSurfaceNormalAltitude()
        {
			return Module1.EShadingMask_getSurfaceNormalAltitudeInRadians(m_pImpl); 
		}

        public unsafe float getOvercastSkyComponent()
        {
			return Module1.EShadingMask_getOvercastSkyComponent(m_pImpl); 
		}

        public unsafe void setOvercastSkyComponent(float fValue)
        {
			Module1.EShadingMask_setOvercastSkyComponent(m_pImpl, fValue);
		}

        public unsafe float getUniformSkyComponent()
        {
			return Module1.EShadingMask_getUniformSkyComponent(m_pImpl); 
		}

        public unsafe void setUniformSkyComponent(float fValue)
        {
			Module1.EShadingMask_setUniformSkyComponent(m_pImpl, fValue); 
		}

        public unsafe float getPerezHorizonFactor()
        {
			return Module1.EShadingMask_getPerezHorizonFactor(m_pImpl); 
		}

        public unsafe void setPerezHorizonFactor(float fValue)
        {
			Module1.EShadingMask_setPerezHorizonFactor(m_pImpl, fValue); 
		}

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean setExposureValue(int aziIndex, int altIndex, float fValue)
        {
			return Module1.EShadingMask_setExposureValue(m_pImpl, aziIndex, altIndex, fValue); 
		}

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean setIncidenceValue(int aziIndex, int altIndex, float fValue)
        {
			return Module1.EShadingMask_setIncidenceValue(m_pImpl, aziIndex, altIndex, fValue); 
		}

        public unsafe float getObstruction(int aziIndex, int altIndex)
        {
			return Module1.EShadingMask_getObstruction(m_pImpl, aziIndex, altIndex); 
		}

        public unsafe int getInPlane(int aziIndex, int altIndex)
        {
			return (int)Module1.EShadingMask_getObstruction(m_pImpl, aziIndex, altIndex);
		}

        public unsafe float getSurfaceIncidence(int aziIndex, int altIndex)
        {
			return Module1.EShadingMask_getSurfaceIncidence(m_pImpl, aziIndex, altIndex); 
		}

        public unsafe float getExposure(int aziIndex, int altIndex)
        {
			return Module1.EShadingMask_getExposure(m_pImpl, aziIndex, altIndex); 
		}

        public unsafe float getShading(int aziIndex, int altIndex)
        {
			return Module1.EShadingMask_getObstruction(m_pImpl, aziIndex, altIndex);
		}

        /// <summary>
        /// Looks the value up by azimuth and altitude angle rather than by grid index.
        /// </summary>
        public unsafe float getExposureByAngle(float fAzi, float fAlt)
        {
			return Module1.EShadingMask_getExposureByAngle(m_pImpl, fAzi, fAlt); 
		}

        public unsafe float getSurfaceIncidenceByAngle(float fAzi, float fAlt)
        {
			return Module1.EShadingMask_getSurfaceIncidenceByAngle(m_pImpl, fAzi, fAlt);
		}

        public unsafe float getModifier(int aziIndex, int altIndex)
        {
			return Module1.EShadingMask_getModifier(m_pImpl, aziIndex, altIndex);
		}

        public unsafe float getDiffuseFactor()
        {
			return Module1.EShadingMask_getDiffuseFactor(m_pImpl); 
		}
	}	
}
