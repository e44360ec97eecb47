using System.ComponentModel.DataAnnotations;
using System.ServiceModel.DomainServices.Client;
using System.ServiceModel.DomainServices.Client.ApplicationServices;
using System.Windows;

#region WebContext

namespace SilverlightApplicationSchool
{
    /// <summary>
    /// WebContext includes a variety of properties that help manage common Application Scenarios in
    /// Silverlight.  The default usage is to set an instance of WebContext as a Resource in App.xaml.
    /// This allows you to databine to its properties.
    /// 
    /// 
    /// WebContext allows you to manage: Authentication, Application Settings, and the current User.
    /// </summary>
    public sealed class WebContext : WebContextBase 
    {
        #region Constructor

        /// <summary>
        /// Creates a new instance of the <see cref="WebContext" /> class.
        /// </summary>
        public WebContext() : base()
        {
        }

        #endregion

        #region Current WebContext

        /// <summary>
        /// Gets the current instance of the <see cref="WebContext" /> for the Silverlight application.
        /// </summary>
        public static new WebContext Current
        {
            // The cast succeeds only when the instance registered as the base current context is a
            // WebContext; any other type makes it throw.
            get
            {
                return (WebContext)WebContextBase.Current;
            }
        }

        #endregion
    }
}

#endregion
