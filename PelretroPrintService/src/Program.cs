/*
 * Starts the print service by trying an update check, then either running first-run setup or
 * loading the existing configuration, and finally handing that same ConfigManager to the main
 * presenter. If loading fails, the user may delete the configuration and quit. Declining the
 * deletion continues into the main presenter with the failed load.
 */
using static Pelretro.Messaging.MessagingTypes;
using Pelretro.PrintService.BusinessModel;
using Pelretro.PrintService.BusinessModel.Configuration;
using Pelretro.PrintService.Presenter;
using System;
using System.Windows.Forms;

namespace Pelretro.PrintService
{
    public static class Program
    {
        public delegate bool LoggingDelegate(ProtocolLevels Level, string Text);

        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            //Check Updates
        
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            UpdateManager update = new UpdateManager();
            try
            {
                update.CheckUpdates();
            }
            catch (Exception ex)
            {
                // An update failure only shows its message, and startup goes on.
                MessageBox.Show(ex.Message);
            }


            ConfigManager _config = new ConfigManager();
            if (!_config.ConfigExists())
            {
                // After first-run setup finishes, control falls through to the main presenter with
                // the same ConfigManager.
                FirstRunPresenter FirstRun = new FirstRunPresenter();
                FirstRun.Initialize(_config);
                FirstRun.Run();
            }
            else
            {
                if (!_config.LoadConfig())
                {
                    if (MessageBox.Show(TPRINTSERVICE.configurationCorrupted, TCORE.error, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        if (_config.DeleteConfig())
                        {
                            MessageBox.Show(TPRINTSERVICE.configurationDeletedRestart);
                        } else
                        {
                            MessageBox.Show(TPRINTSERVICE.configurationNotDeleted);
                        }
                        // Returning right after Exit keeps the main presenter from being created
                        // once deletion was chosen.
                        Application.Exit();
                        return;
                    }
                }
            }


            // Reached after first-run setup, a successful load, or a declined deletion.
            MainPresenter _main = new MainPresenter();
            _main.Initialize(_config);
            _main.Run();
        }
    }
}
