/*
 * Declares the two application modes with fixed numbers 0 and 1.
 */
namespace Pelretro.PrintService.BusinessModel.Configuration
{
    public enum AppMode
    {
        PKD = 0,
        FONTIO = 1
    }
}
