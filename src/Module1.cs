namespace Autodesk.Ecotect.EcotectServices
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// The module's native functions. This part holds the memory the wrappers allocate and free;
	/// the functions of each native type stand beside that type.
	/// </summary>
	internal static unsafe partial class Module1
	{
		public static void* AllocateMemory(ulong size)
		{
			return NativeMemory.Alloc((nuint)size);
		}

		public static void delete(void* ptr)
		{
			NativeMemory.Free(ptr);
		}

		/// <summary>
		/// Frees the wrapper's native object only when the wrapper owns it, and always forgets it,
		/// so a second release does nothing.
		/// </summary>
		internal static void Release<T>(ref T* ptr, bool bAutoDelete) where T : unmanaged
		{
			if (bAutoDelete)
			{
				delete(ptr);
			}
			ptr = null;
		}
	}

	public abstract partial class SolarPositionBase
	{
		~SolarPositionBase()
		{
			Dispose(false);
		}

		private unsafe void ReleaseNative()
		{
			Module1.Release(ref m_pImpl, m_bAutoDelete);
		}
	}

	public abstract partial class WeatherDataBase
	{
		~WeatherDataBase()
		{
			Dispose(false);
		}

		private unsafe void ReleaseNative()
		{
			Module1.Release(ref m_pImpl, m_bAutoDelete);
		}
	}

	public abstract partial class ShadingMaskBase
	{
		~ShadingMaskBase()
		{
			Dispose(false);
		}

		private unsafe void ReleaseNative()
		{
			Module1.Release(ref m_pImpl, m_bAutoDelete);
		}
	}
}
