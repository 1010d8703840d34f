/*
 * Gives the application a typed WebContext; App adds one instance to its lifetime objects at
 * startup.
 */
using System.ComponentModel.DataAnnotations;
using System.ServiceModel.DomainServices.Client;
using System.ServiceModel.DomainServices.Client.ApplicationServices;
using System.Windows.Browser;
using SilverlightApplication1.Web;

namespace SilverlightApplication1
{
    public sealed class WebContext : WebContextBase
    {
        public WebContext()
        {
        }

        /// <summary>
        /// `new` hides the base static property, and the cast throws if the base Current is not a
        /// WebContext.
        /// </summary>
        new public static WebContext Current
        {
            get
            {
                return ((WebContext)(WebContextBase.Current));
            }
        }
    }
}
