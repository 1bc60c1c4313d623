using log4net;
using log4net.Config;
using System;
using System.IO;

namespace WebReports
{
    public class Global : System.Web.HttpApplication
    {
        #region Initialization
        /// <summary>
        /// One logger is shared by the whole application, named after the declaring type.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        protected void Application_Start(object sender, EventArgs e)
        {
            // Logging is set up first so the Debug calls below can be written.
            InitializeLog();

            RalbeTec.Configuration.Settings.ApplicationName = "ILLiad Reporting Web Client";
            RalbeTec.Configuration.Settings.Product = RalbeTec.Product.ILLiad;

            // The logon settings file must exist under App_Data before the reporting library can
            // connect.
            string logonSettingsPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"App_Data\Logon.dbc");

            log.Debug("Loading Logon Settings from " + logonSettingsPath);
            RalbeTec.Configuration.Settings.InitializeLogonSettings(logonSettingsPath);
            log.Debug("Starting Application Instance");
        }

        /// <summary>
        /// The Application_Error event is the application's last chance to handle unhandled errors. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Application_Error(object sender, EventArgs e)
        {
            // Get the exception
            Exception ex = Server.GetLastError().GetBaseException();

            // Ignore this exception
            if (ex.GetType() != typeof(ArgumentException))
            {
                // Only the base exception is checked, so an ArgumentException wrapped in another
                // exception is also left unlogged.
                log.Fatal("An unhandled exception has been caught at the application level.", ex);
            }
        }

        protected void Application_End(object sender, EventArgs e)
        {
            log.Debug("Ending Application Instance");
        }

        /// <summary>
        /// Configures logging from the App_Data config file when present, otherwise with the basic configuration.
        /// </summary>
        private static void InitializeLog()
        {
            string appDataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data");

            // check to see if there's an override log4net config
            // file in the App_Data
            string configFile = Path.Combine(appDataFolder, "WebReports.log.config");
            if (File.Exists(configFile))
            {
                // The file is watched, so logging changes take effect without restarting the
                // application.
                XmlConfigurator.ConfigureAndWatch(new FileInfo(configFile));
            }
            else
            {
                // When no config file is present, output goes to the console appender only.
                BasicConfigurator.Configure();
            }
        }
        #endregion
    }
}
