/*
 * Defines a mutable single-precision 3D point, and an abstract contract through which a subclass
 * reports a transparency value for a ray (location plus direction), surface double-sidedness and
 * an initialisation status.
 */
namespace Autodesk.Ecotect.EcotectServices
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	public sealed class Point3D
	{
		private Single m_X;
		private Single m_Y;
		private Single m_Z;

		public Point3D ( Single x, Single y, Single z )
		{
			m_X = x; 
			m_Y = y; 
			m_Z = z;
		}

		public Single X
		{
			get
			{
				return m_X;
			}
			set
			{
				m_X = value;
			}
		}

		public Single Y
		{
			get
			{
				return m_Y;
			}
			set
			{
				m_Y = value;
			}
		}

		public Single Z
		{
			get
			{
				return m_Z;
			}
			set
			{
				m_Z = value;
			}
		}
	}

	public abstract class GetTransparencyValueOnRayBase
	{
		public abstract float getTransparencyValue(Point3D loc, Point3D dir);
		/// <summary>
		/// The Boolean result crosses the interop boundary as a single byte.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool getSurfaceDoubleSided();
		public abstract int initialise();

		public GetTransparencyValueOnRayBase()
		{
		}
	}
}
