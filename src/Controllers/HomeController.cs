/*
 * Serves the report page: the action builds a repository per request, puts the site and program
 * lists in ViewBag, and passes the filtered totals as the model.
 */
using System.Web.Mvc;
using MVCREPORT.Repository;

namespace MVCREPORT.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index(string startdate, string enddate, string site, string ddc)
        {
            ITransactionRep rep = new TransactionRep();
            ViewBag.Sites = rep.GetAllSites();
            ViewBag.Programs = rep.GetAllPrograms();
            return View(rep.GetAllTotals(startdate, enddate, site, ddc));
        }
    }
}
