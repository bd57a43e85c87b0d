/*
 * Interface with BeforeSerialization and AfterSerialization hooks that implementers run around
 * serialization.
 */
namespace Pelretro.ScanTools
{
    public interface SerializeableMember
    {
        void BeforeSerialization();

        void AfterSerialization();
    }
}
