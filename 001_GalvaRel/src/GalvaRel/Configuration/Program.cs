/*
 * Starts the configuration program. It sets up log4net, parses command-line flags and installs
 * exception logging for UI and non-UI threads. It then starts the shared configuration manager and
 * runs the project form on the message loop. Flags choose developer mode, the splash screen and an
 * optional remote console that is stopped when the loop ends. Exceptions escaping Application.Run
 * are shown in a message box, together with the inner exception's message when there is one.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel.Composition;
using System.Threading;
using System.Globalization;
using MultiLang;

using JalsaLia;
using JalsaLia.Modules;
using JalsaLia.Com;

using MLRuntime;

using Configuration_Software.Remoting;
using JalsaLia.PluginInterfaces;

namespace GalvaRel.Configuration
{
    static class Program
    {
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(Program));

        [STAThread]
        static void Main(string[] args)
        {
            // Reads the log4net settings from the application configuration before anything logs.
            log4net.Config.XmlConfigurator.Configure();
            Log.Info("Application STARTED!!");

            ParameterParser.AliasDic.Clear();
            ParameterParser.Parse(args);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // -MAIN unlocks developer mode, and -NO_SPLASH turns the splash screen off.
            bool developermode = ParameterParser.FlagEnabled("-MAIN");
            bool showSplash = !ParameterParser.FlagEnabled("-NO_SPLASH");

            if (developermode)
            {
                CSBaseInterface.DeveloperMode.Instance.IsDeveloperModeUnlocked = developermode;
            }

            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            // This must run before the first window is created, or Windows Forms throws. With
            // CatchException, UI thread exceptions go to Application_ThreadException and the
            // program keeps running.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

            // Add the event handler for handling non-UI thread exceptions to the event. 
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            
            CultureInfo currentCulture = Thread.CurrentThread.CurrentUICulture;

            ObvenorConfigurationManager cm = ObvenorConfigurationManager.Instance;

            // Started before the form, so its timer already exists when Application.Run begins the
            // message loop that drives its ticks.
            cm.startConfigurationManager();

            GalvaRel.Forms.ProjectForm f = new GalvaRel.Forms.ProjectForm(showSplash);

            
            bool remote = ParameterParser.FlagEnabled("-Remote");
            RemoteConsoleImpl remoteConsole = null;

            if(remote) 
            {
                remoteConsole = new RemoteConsoleImpl();
                // The remote console starts only with -Remote. The finally block stops it however
                // Run ends.
                remoteConsole.Start();
            }
            try
            {
                Application.Run(f);
            }
            catch(Exception ex){
                if (ex.InnerException != null) {
                    MessageBox.Show(ex.Message + "\n" + ex.InnerException.Message);
                } else {
                    MessageBox.Show(ex.Message);
                }
            }
            finally
            {
                if (remoteConsole != null)
                {
                    remoteConsole.Stop();
                }


            }

            Log.Info("Application EXIT!!");

        }

        
        // Logs exceptions raised on non-UI threads.
        // NOTE: This exception cannot be kept from terminating the application - it can only 
        // log the event. 
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Log.Error("Unhandled Exception", e.ExceptionObject as Exception);
            if (e.ExceptionObject != null && e.ExceptionObject is System.ComponentModel.Composition.CompositionException)
            {
                if (Log.IsErrorEnabled)
                {
                    // Root causes are read only when error logging is on, and they are numbered
                    // from 0.
                    int i = 0;
                    foreach (Exception cause in rootCauses(e.ExceptionObject))
                    {
                        Log.Error("CompositionException RootCauses[" + i + "] " + cause);
                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// The root causes of a CompositionException, read by reflection: Mono's MEF has no
        /// RootCauses, and a handler that names it cannot be compiled there (none then).
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Exception> rootCauses(object exception)
        {
            System.Reflection.PropertyInfo property = exception.GetType().GetProperty("RootCauses");
            // A type without the property yields an empty array, so the logging loops write
            // nothing.
            return property == null ? new Exception[0] : (System.Collections.Generic.IEnumerable<Exception>)property.GetValue(exception, null);
        }

        // Logs exceptions raised on the UI thread. 
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Log.Error("Thread Exception", e.Exception);
            // Lists root causes the same way as the non-UI handler, but for exceptions caught on
            // the UI thread.
            if (e.Exception != null && e.Exception is System.ComponentModel.Composition.CompositionException)
            {
                if (Log.IsErrorEnabled)
                {
                    int i = 0;
                    foreach (Exception cause in rootCauses(e.Exception))
                    {
                        Log.Error("CompositionException RootCauses[" + i + "] " + cause);
                        i++;
                    }
                }
            }
        }
    }
}
