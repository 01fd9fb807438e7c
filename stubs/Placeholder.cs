namespace LeoCalc { }
namespace CityDB { }
