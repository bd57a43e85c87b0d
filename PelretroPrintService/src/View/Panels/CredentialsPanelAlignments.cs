/*
 * The two layouts set through a credentials panel's Alignment property.
 */
namespace Pelretro.PrintService.View.Panels
{
    public enum CredentialsPanelAlignments
    {
        Horizontal,
        Vertical
    }
}
