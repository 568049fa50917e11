// Stand-in for the OrangeCube library: the type of an API call's absent request or response.
namespace OrangeCube.Bcl.Generator
{
    public sealed class NullObject
    {
    }
}
