using System.Deployment.Application;
using System.Windows.Forms;

namespace Pelretro.PrintService.BusinessModel
{
    /// <summary>
    /// Updates a ClickOnce deployed program from its deployment source.
    /// </summary>
    public class UpdateManager
    {
        public void CheckUpdates()
        {
            if (!ApplicationDeployment.IsNetworkDeployed)
            {
                return;
            }
            ApplicationDeployment deployment = ApplicationDeployment.CurrentDeployment;
            if (deployment.CheckForUpdate())
            {
                deployment.Update();
                MessageBox.Show("An update has been installed. Please restart the program.");
            }
        }
    }
}
