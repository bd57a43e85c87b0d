using System;
using System.Deployment.Application;
using System.IO;
using System.Runtime.CompilerServices;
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
            try
            {
                checkClickOnceUpdates();
            }
            catch (Exception ex) when (ex is TypeLoadException || ex is FileNotFoundException)
            {
                // no ClickOnce on this runtime (Mono): the program is not network deployed
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void checkClickOnceUpdates()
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
