/*
 * Subclasses the framework resource manager, passing string lookups straight to the base.
 */
using System.Text;

namespace Pelretro.ScanTools {
    public class ResourceManager : System.Resources.ResourceManager {

        public override string GetString(string name) {
            return base.GetString(name);
        }
    }
}
