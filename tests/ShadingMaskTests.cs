/*
 * Checks ShadingMask as a grid of 36 azimuth columns by 9 altitude rows. Each cell holds an
 * exposure and a surface incidence value, and obstruction, shading and modifier are derived from
 * them. Each test builds its own mask inside a using block, so it is disposed at the end; the last
 * test instead wraps a struct the test filled itself. Angle lookups map radians to cells in 10
 * degree steps, and the diffuse factor weighs exposure by incidence over the whole grid.
 */
namespace Services.Tests
{
	using System;
	using Autodesk.Ecotect.EcotectServices;
	using Xunit;

	public unsafe class ShadingMaskTests
	{
		/// <summary>
		/// Converts degrees to radians as a float, so 35 * Deg is about 0.611 rad for the angle
		/// lookups below.
		/// </summary>
		private const float Deg = (float)(Math.PI / 180.0);

		[Fact]
		public void CellsAreStoredAndDerivedValuesFollow()
		{
			using (ShadingMask mask = new ShadingMask())
			{
				Assert.True(mask.setExposureValue(3, 2, 0.25f));
				Assert.True(mask.setIncidenceValue(3, 2, 0.8f));
				Assert.True(mask.setExposureValue(3, 8, 1.0f));

				Assert.Equal(0.25f, mask.getExposure(3, 2));
				Assert.Equal(0.8f, mask.getSurfaceIncidence(3, 2));
				// Obstruction and shading both come out as 1 - exposure here: 1 - 0.25 = 0.75.
				Assert.Equal(0.75f, mask.getObstruction(3, 2));
				Assert.Equal(0.75f, mask.getShading(3, 2));
				// The cell given an incidence of 0.8 is expected to report 0, while the untouched
				// cell (4, 2) reports 1.
				Assert.Equal(0, mask.getInPlane(3, 2));
				Assert.Equal(1, mask.getInPlane(4, 2));
				// The expected 0.2 matches 1 - incidence, 1 - 0.8, compared to six decimals
				// because of float rounding.
				Assert.Equal(0.2f, mask.getModifier(3, 2), 6);

				// Azimuth 35 and altitude 25 degrees fall in cell (3, 2), also a turn later; 90
				// degrees is in the top row, below the horizon is nothing.
				Assert.Equal(0.25f, mask.getExposureByAngle(35.0f * Deg, 25.0f * Deg));
				Assert.Equal(0.25f, mask.getExposureByAngle(395.0f * Deg, 25.0f * Deg));
				Assert.Equal(0.8f, mask.getSurfaceIncidenceByAngle(35.0f * Deg, 25.0f * Deg));
				Assert.Equal(1.0f, mask.getExposureByAngle(35.0f * Deg, 90.0f * Deg));
				Assert.Equal(0.0f, mask.getExposureByAngle(35.0f * Deg, -5.0f * Deg));

				// Column 36, row 9 and a negative column lie outside the grid, so these setters
				// return false and the getter below returns 0.
				Assert.False(mask.setExposureValue(36, 0, 1.0f));
				Assert.False(mask.setIncidenceValue(0, 9, 1.0f));
				Assert.False(mask.setExposureValue(-1, 0, 1.0f));
				Assert.Equal(0.0f, mask.getExposure(3, 9));
			}
		}

		[Fact]
		public void ClearEmptiesTheMask()
		{
			using (ShadingMask mask = new ShadingMask())
			{
				mask.setExposureValue(10, 4, 1.0f);
				mask.setIncidenceValue(10, 4, 0.5f);
				mask.setOvercastSkyComponent(0.3f);
				mask.clear();
				Assert.Equal(0.0f, mask.getExposure(10, 4));
				Assert.Equal(0.0f, mask.getSurfaceIncidence(10, 4));
				Assert.Equal(0.0f, mask.getOvercastSkyComponent());
			}
		}

		[Fact]
		public void SkyComponentsAndDiffuseFactor()
		{
			using (ShadingMask mask = new ShadingMask())
			{
				mask.setOvercastSkyComponent(0.3f);
				mask.setUniformSkyComponent(0.4f);
				mask.setPerezHorizonFactor(1.2f);
				Assert.Equal(0.3f, mask.getOvercastSkyComponent());
				Assert.Equal(0.4f, mask.getUniformSkyComponent());
				Assert.Equal(1.2f, mask.getPerezHorizonFactor());

				// An open horizontal surface: exposure 1, incidence sin of each row's middle altitude.
				for (int azi = 0; azi < 36; azi++)
				{
					for (int alt = 0; alt < 9; alt++)
					{
						mask.setExposureValue(azi, alt, 1.0f);
						mask.setIncidenceValue(azi, alt, (float)Math.Sin((alt * 10 + 5) * Deg));
					}
				}
				Assert.Equal(1.0f, mask.getDiffuseFactor(), 5);

				// The lowest row blocked: 1 - sin 10 / (sin 10 + sin 30 + ... + sin 170) = 0.969846.
				for (int azi = 0; azi < 36; azi++)
				{
					mask.setExposureValue(azi, 0, 0.0f);
				}
				Assert.Equal(0.969846f, mask.getDiffuseFactor(), 5);
			}
		}

		[Fact]
		public void SurfaceNormalAltitudeFromAMaskACallerFilled()
		{
			EShadingMask data = default;
			data.m_fSurfaceNormalAltitude = 0.5f;
			using (ShadingMask mask = new ShadingMask(&data, false))
			{
				Assert.Equal(0.5f, mask.getSurfaceNormalAltitude());
			}
		}
	}
}
