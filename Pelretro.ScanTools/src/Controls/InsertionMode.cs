/*
 * Enum with two members naming placement before or after something.
 */
namespace Pelretro.ScanTools.Controls
{
    public enum InsertionMode { Before, After }

}
