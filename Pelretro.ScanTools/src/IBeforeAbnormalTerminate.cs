/*
 * Interface requiring one parameterless void callback and nothing else.
 */
namespace Pelretro.ScanTools
{
    public interface IBeforeAbnormalTerminate
    {
        void BeforeAbnormalTerminate();
        
    }
}
