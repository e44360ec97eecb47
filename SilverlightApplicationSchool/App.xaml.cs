using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Browser;

namespace SilverlightApplicationSchool
{
    public partial class App : Application
    {

        public App()
        {
            // The handlers are attached before InitializeComponent so that none of these events
            // can be raised while no handler is in place.
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;

            this.InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // The page is created at startup, and its constructor begins the departments load at
            // that moment.
            this.RootVisual = new MainPage();
        }

        private void Application_Exit(object sender, EventArgs e)
        {

        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // If the app is running outside of the debugger then report the exception using
            // the browser's exception mechanism. On IE this will display it a yellow alert 
            // icon in the status bar and Firefox will display a script error.
            if (!Debugger.IsAttached)
            {

                // NOTE: This will allow the application to continue running after an exception has been thrown
                // but not handled. 
                e.Handled = true;
                // The report runs later on the dispatcher, after this handler has returned and the
                // exception has been marked handled.
                Deployment.Current.Dispatcher.BeginInvoke(delegate { ReportErrorToDOM(e); });
            }
        }
        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            // Failures inside the report are swallowed so that reporting an error can never raise
            // a second unhandled exception.
            try
            {
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Double quotes become single quotes and CRLF pairs become the two characters
                // backslash n, so the text sits inside the double-quoted script literal below
                // without ending it or breaking the line.
                errorMsg = errorMsg.Replace('"', '\'').Replace("\r\n", @"\n");

                // The message is spliced into script text that the browser evaluates, so any
                // character that still has meaning inside a script string literal is passed to
                // that script as it stands.
                HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
            }
            catch (Exception)
            {
            }
        }
    }
}
