// Stand-in for LeoCalc.PackageType of the outside library LeoCalc, which can't be had: the package codes gPackageType holds.
namespace LeoCalc
{
    public class PackageType
    {
        // LeoChart.KpHouseLabels.cs tests Astro where its twin LeoChart.PlanetLabels.cs tests gPackageType == 3.
        public const byte Astro = 3;
    }
}
