// Stand-in for LeoCalc.PackageType of the outside library LeoCalc, which can't be had: the package codes gPackageType holds.
namespace LeoCalc
{
    public class PackageType
    {
        public const byte Astro = 0;
    }
}
