// A stand-in for the two symbologies of the product's BarcodeLib build, because that library is
// not served here. 015's class reports only create them ("forçamos a referência correta dos
// assemblies"), so the classes are empty.
namespace BarcodeLib.Symbologies
{
    public class IntelliBodyCode
    {
    }

    public class TeldaZoCode
    {
    }
}
