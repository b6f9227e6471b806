/*
 * Registers one route whose defaults send a bare request, or one naming only a controller, to
 * HomeController.Index.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace MVCREPORT
{
    public class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            RouteTable.Routes.MapRoute("Default", "{controller}/{action}", new { controller = "Home", action = "Index" });
        }
    }
}
