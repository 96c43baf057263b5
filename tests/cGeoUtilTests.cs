/*
 * Checks three geometry functions against fixed inputs, each rounded to the given number of
 * decimals, and that the nozzle ratio leaves lngErr at 0.
 */
using IXRERA;
using Xunit;

namespace IXRERA.Tests
{
    public class cGeoUtilTests
    {
        [Fact]
        public void Geometry_GivesTheDocExamples()
        {
            long lngErr = 0;
            string sErrMsg = "";

            Assert.Equal(0.314, cGeoUtil.Get_SurfaceRatio(0, 0, 0.1, 0.02, 100), 3);
            Assert.Equal(29, cGeoUtil.CalculateTubesSurface(3, 0.1, 0.1, 100), 9);
            Assert.Equal(0.106, cGeoUtil.Get_SurfRatioNoz(0.5, 0.1, 2, 0.1, ref lngErr, ref sErrMsg), 3);
            Assert.Equal(0, lngErr);
        }
    }
}
