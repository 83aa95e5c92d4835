namespace Autodesk.Ecotect.EcotectServices
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// The native shading mask: the sky seen from one surface as 36 azimuth cells (10 degrees each,
	/// clockwise from north) by 9 altitude cells (10 degrees each, up from the horizon). Cell
	/// (azi, alt) is at index azi * 9 + alt. 2608 of the 2612 bytes the wrapper allocates.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct EShadingMask
	{
		public const int AzimuthCount = 36;
		public const int AltitudeCount = 9;

		/// <summary>
		/// The visible fraction of each sky patch, 0..1.
		/// </summary>
		public fixed float	m_fExposure[AzimuthCount * AltitudeCount];
		/// <summary>
		/// The cosine of the angle of incidence on the surface from each patch, 0..1.
		/// </summary>
		public fixed float	m_fIncidence[AzimuthCount * AltitudeCount];
		public float		m_fSurfaceNormalAltitude;
		public float		m_fOvercastSkyComponent;
		public float		m_fUniformSkyComponent;
		public float		m_fPerezHorizonFactor;
	}

	internal static unsafe partial class Module1
	{
		private const double c_fCellAngle = Math.PI / 18.0;

		/// <summary>
		/// The index of a cell, or -1 when either index is out of range.
		/// </summary>
		private static int CellIndex(int aziIndex, int altIndex)
		{
			if (aziIndex < 0 || aziIndex >= EShadingMask.AzimuthCount || altIndex < 0 || altIndex >= EShadingMask.AltitudeCount)
			{
				return -1;
			}
			return aziIndex * EShadingMask.AltitudeCount + altIndex;
		}

		/// <summary>
		/// The cell holding a direction, or -1 below the horizon. 90 degrees is in the top row.
		/// </summary>
		private static int CellIndexByAngle(double azimuth, double altitude)
		{
			if (altitude < 0.0)
			{
				return -1;
			}
			int aziIndex = Math.Min((int)(WrapAngle(azimuth) / c_fCellAngle), EShadingMask.AzimuthCount - 1);
			int altIndex = Math.Min((int)(altitude / c_fCellAngle), EShadingMask.AltitudeCount - 1);
			return CellIndex(aziIndex, altIndex);
		}

		public static EShadingMask* ConstructShadingMask(EShadingMask* p)
		{
			EShadingMask_clear(p);
			return p;
		}

		public static void EShadingMask_clear(EShadingMask* p)
		{
			*p = default;
		}

		public static float EShadingMask_getSurfaceNormalAltitudeInRadians(EShadingMask* p)
		{
			return p->m_fSurfaceNormalAltitude;
		}

		public static float EShadingMask_getOvercastSkyComponent(EShadingMask* p)
		{
			return p->m_fOvercastSkyComponent;
		}

		public static void EShadingMask_setOvercastSkyComponent(EShadingMask* p, float value)
		{
			p->m_fOvercastSkyComponent = value;
		}

		public static float EShadingMask_getUniformSkyComponent(EShadingMask* p)
		{
			return p->m_fUniformSkyComponent;
		}

		public static void EShadingMask_setUniformSkyComponent(EShadingMask* p, float value)
		{
			p->m_fUniformSkyComponent = value;
		}

		public static float EShadingMask_getPerezHorizonFactor(EShadingMask* p)
		{
			return p->m_fPerezHorizonFactor;
		}

		public static void EShadingMask_setPerezHorizonFactor(EShadingMask* p, float value)
		{
			p->m_fPerezHorizonFactor = value;
		}

		private static bool SetCell(float* cells, int cell, float value)
		{
			if (cell < 0)
			{
				return false;
			}
			cells[cell] = value;
			return true;
		}

		private static float GetCell(float* cells, int cell)
		{
			return cell < 0 ? 0.0f : cells[cell];
		}

		public static bool EShadingMask_setExposureValue(EShadingMask* p, int aziIndex, int altIndex, float value)
		{
			return SetCell(p->m_fExposure, CellIndex(aziIndex, altIndex), value);
		}

		public static bool EShadingMask_setIncidenceValue(EShadingMask* p, int aziIndex, int altIndex, float value)
		{
			return SetCell(p->m_fIncidence, CellIndex(aziIndex, altIndex), value);
		}

		public static float EShadingMask_getExposure(EShadingMask* p, int aziIndex, int altIndex)
		{
			return GetCell(p->m_fExposure, CellIndex(aziIndex, altIndex));
		}

		public static float EShadingMask_getSurfaceIncidence(EShadingMask* p, int aziIndex, int altIndex)
		{
			return GetCell(p->m_fIncidence, CellIndex(aziIndex, altIndex));
		}

		public static float EShadingMask_getObstruction(EShadingMask* p, int aziIndex, int altIndex)
		{
			return CellIndex(aziIndex, altIndex) < 0 ? 0.0f : 1.0f - EShadingMask_getExposure(p, aziIndex, altIndex);
		}

		public static float EShadingMask_getModifier(EShadingMask* p, int aziIndex, int altIndex)
		{
			return EShadingMask_getExposure(p, aziIndex, altIndex) * EShadingMask_getSurfaceIncidence(p, aziIndex, altIndex);
		}

		public static float EShadingMask_getExposureByAngle(EShadingMask* p, float azimuth, float altitude)
		{
			return GetCell(p->m_fExposure, CellIndexByAngle(azimuth, altitude));
		}

		public static float EShadingMask_getSurfaceIncidenceByAngle(EShadingMask* p, float azimuth, float altitude)
		{
			return GetCell(p->m_fIncidence, CellIndexByAngle(azimuth, altitude));
		}

		/// <summary>
		/// The modifiers weighted by the cosine of each cell's middle altitude, over the same sum for
		/// an open horizontal surface: 1 for that surface, less as cells are obstructed.
		/// </summary>
		public static float EShadingMask_getDiffuseFactor(EShadingMask* p)
		{
			double sum = 0.0, open = 0.0;
			for (int cell = 0; cell < EShadingMask.AzimuthCount * EShadingMask.AltitudeCount; cell++)
			{
				double altitude = (cell % EShadingMask.AltitudeCount + 0.5) * c_fCellAngle;
				sum += p->m_fExposure[cell] * p->m_fIncidence[cell] * Math.Cos(altitude);
				open += Math.Sin(altitude) * Math.Cos(altitude);
			}
			return (float)(sum / open);
		}
	}
}
