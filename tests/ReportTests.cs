/*
 * Checks the report against the shipped data files by giving the test process the host paths and
 * an HttpContext, then calling the controller and repository directly. Each test builds its own
 * repository, and some point its paths at absent files to check the empty and not-found results.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;
using MVCREPORT.Controllers;
using MVCREPORT.Models;
using MVCREPORT.Repository;
using Xunit;

namespace MVCREPORT.Tests
{
    // Runs on the shipped src/App_Data files, with the two values ASP.NET's host sets for MapPath.
    public class ReportTests
    {
        public ReportTests()
        {
            // Four levels up from the test output folder is taken as the repository root, so src/
            // becomes the application root.
            AppDomain.CurrentDomain.SetData(".appPath", Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../src/")));
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            // A request context with empty page and query, so HttpContext.Current is not null
            // while the code under test runs.
            HttpContext.Current = new HttpContext(new SimpleWorkerRequest("", "", TextWriter.Null));
        }

        private static ViewResult Index(string site)
        {
            // Null dates and program leave only the site filter in effect.
            return (ViewResult)new HomeController().Index(null, null, site, null);
        }

        private static List<string> Rows(IEnumerable<TransactionTotals> totals)
        {
            // Joining the fields with spaces lets one string comparison check a whole row and its
            // column order.
            return totals.Select(t => t.Loc + " " + t.ProgramId + " " + t.Amt + " " + t.Discount + " " + t.Count).ToList();
        }

        [Fact]
        public void TotalsAreTheStoresDetailRowsSummedPerProgram()
        {
            Assert.Equal(new[] { "S001 Points 35.75 3.5 3", "S001 Coupons 5 0 0" }, Rows((IEnumerable<TransactionTotals>)Index("S001").Model));
            var rep = new TransactionRep();
            // Narrowing to one day drops one Points row, so the amount falls from 35.75 to 25.25
            // and the count from 3 to 2.
            Assert.Equal(new[] { "S001 Points 25.25 2.5 2" }, Rows(rep.GetAllTotals("2026-12-02", "2026-12-02", "S001", null)));
            Assert.Equal(new[] { "S001 Coupons 5 0 0" }, Rows(rep.GetAllTotals(null, null, "S001", "Coupons")));
        }

        [Fact]
        public void StoreListHoldsTheShippedStoreCodes()
        {
            Assert.Equal(new[] { "S001", "S002" }, (List<string>)Index(null).ViewBag.Sites);
        }

        [Fact]
        public void ProgramListHoldsTheShippedDescriptions()
        {
            Assert.Equal(new[] { "Points", "Coupons" }, (List<string>)Index(null).ViewBag.Programs);
        }

        [Fact]
        public void UnknownStoreOrMissingDataFileGivesAnEmptyReport()
        {
            var rep = new TransactionRep();
            Assert.Empty(rep.GetAllTotals(null, null, "S999", null));
            // Appending a suffix makes the path name a file that does not exist.
            rep.filePath += ".missing";
            Assert.Empty(rep.GetAllTotals(null, null, "S001", null));
        }

        [Fact]
        public void MissingListFileGivesNotFound()
        {
            var rep = new TransactionRep();
            rep.sitePath += ".missing";
            Assert.Equal(new[] { "not found" }, rep.GetAllSites());
        }
    }
}
