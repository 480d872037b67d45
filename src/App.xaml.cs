/*
 * Wires the application's lifecycle events and shows MainPage as the root visual at startup. When
 * no debugger is attached, unhandled exceptions are marked as handled and their text is raised as
 * a JavaScript error in the hosting page.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Browser;
using System.Diagnostics;

namespace DynamicComboBoxes_SL
{
    public partial class App : Application
    {

        public App()
        {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;

            InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            this.RootVisual = new MainPage();
        }

        private void Application_Exit(object sender, EventArgs e)
        {

        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            if (!System.Diagnostics.Debugger.IsAttached)
            {

                e.Handled = true;
                // BeginInvoke queues the report on the dispatcher, so it runs after this handler
                // has returned.
                Deployment.Current.Dispatcher.BeginInvoke(delegate { ReportErrorToDOM(e); });
            }
        }

        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            try
            {
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Escapes the text for a double-quoted JavaScript literal. Backslashes are doubled
                // first so later escapes are not doubled again, double quotes become single
                // quotes, and CRLF, LF and CR each become a literal \n.
                errorMsg = errorMsg.Replace("\\", "\\\\").Replace('"', '\'').Replace("\r\n", @"\n").Replace("\n", @"\n").Replace("\r", @"\n");

                // Any failure while reporting is swallowed by the empty catch below.
                System.Windows.Browser.HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
            }
            catch (Exception)
            {
            }
        }
    }
}
