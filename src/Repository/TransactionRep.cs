/*
 * Reads three XML files from App_Data: transaction details, site codes and program descriptions.
 * GetAllTotals loads the details file, selects the element for one site, filters its detail
 * records by optional date bounds and program, and parses each record into a row. It then sums
 * those rows per location and program. The site and program methods return one string per Table
 * element.
 */
using MVCREPORT.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.IO;
using System.Globalization;

namespace MVCREPORT.Repository
{
    public class TransactionRep : ITransactionRep
    {
        public string filePath;
        public string sitePath;
        public string programPath;

        /// <summary>
        /// The file paths are resolved through HttpContext.Current, so an instance can only be
        /// built while an ASP.NET request is active.
        /// </summary>
        public TransactionRep()
        {
            this.filePath = System.Web.HttpContext.Current.Server.MapPath("~/App_Data/TransactionDetails.xml");
            this.sitePath = System.Web.HttpContext.Current.Server.MapPath("~/App_Data/Site.xml");
            this.programPath = System.Web.HttpContext.Current.Server.MapPath("~/App_Data/Program.xml");
        }
        public IEnumerable<TransactionTotals> GetAllTotals(string startdate, string enddate, string site, string ddc)
        {
            if (!File.Exists(filePath))
            {
                return new List<TransactionTotals>();
            }
            var x = System.Xml.Linq.XElement.Load(filePath);

            // SingleOrDefault throws if more than one TRANS element has the same location, and
            // returns null when none matches.
            var store = x.Elements(TransactionTotals.TRANS).SingleOrDefault(t => t.Element(TransactionTotals.LOC).Value == site);
            if (store == null)
            {
                return new List<TransactionTotals>();
            }
            
            // An empty start date, end date or program argument turns that filter off. A detail
            // with no TRANS_DATE casts to null, and comparing null is false, so such records are
            // dropped whenever a date bound is given. A missing amount, discount or count element
            // becomes 0.
            var tranlist = store.Descendants(TransactionTotals.DETAIL).Where(
                ele => (string.IsNullOrEmpty(startdate) || (DateTime?)ele.Element(TransactionTotals.DATE) >= DateTime.Parse(startdate, CultureInfo.InvariantCulture))
                    && (string.IsNullOrEmpty(enddate) || (DateTime?)ele.Element(TransactionTotals.DATE) <= DateTime.Parse(enddate, CultureInfo.InvariantCulture))
                    && (string.IsNullOrEmpty(ddc) || (string)ele.Element(TransactionTotals.PROGRAMID) == ddc)).Select(
                ele => new TransactionTotals
                {
                    Loc = site!=null?site:"NA",
                    ProgramId = ele.Element(TransactionTotals.PROGRAMID) != null ? ele.Element(TransactionTotals.PROGRAMID).Value : "NA",
                    Amt = ele.Element(TransactionTotals.AMT) != null ? double.Parse(ele.Element(TransactionTotals.AMT).Value, CultureInfo.InvariantCulture) : 0,
                    Discount = ele.Element(TransactionTotals.DISCOUNT) != null ? double.Parse(ele.Element(TransactionTotals.DISCOUNT).Value, CultureInfo.InvariantCulture) : 0,
                    Count = ele.Element(TransactionTotals.COUNT) != null ? double.Parse(ele.Element(TransactionTotals.COUNT).Value, CultureInfo.InvariantCulture) : 0
                }).ToList();

            // Every row carries the same site, so grouping on location plus program ID sums per
            // program. For example, two P1 details of 10 and 5 become one P1 row with Amt 15.
            var groups = from acct in tranlist
                         group acct by (acct.Loc + acct.ProgramId)
                             into g
                             select new TransactionTotals()
                             {
                                 Loc = g.First().Loc,
                                 ProgramId = g.First().ProgramId,
                                 Amt = g.Sum(a => a.Amt),
                                 Discount = g.Sum(a => a.Discount),
                                 Count = g.Sum(a => a.Count)   
                             };
            
            // The grouping is deferred, so it reruns over the materialized list each time the
            // result is enumerated.
            return groups;
        }

        public List<string> GetAllSites()
        {
            if (!File.Exists(sitePath))
            {
                // A missing file yields a one-item list holding the text "not found" rather than
                // an empty list.
                return new List<string> { "not found" };
            }
            var x = System.Xml.Linq.XElement.Load(sitePath);
            var sites=  x.Descendants("Table").Select(ele => ele.Element("STORE_CODE").Value);
            return sites.ToList();
        }

        public List<string> GetAllPrograms()
        {
            if (!File.Exists(programPath))
            {
                return new List<string> { "not found" };
            }
            var x =  System.Xml.Linq.XElement.Load(programPath);
            var programs = x.Descendants("Table").Select(ele => ele.Element("PROGRAM_DESCRIPTION").Value);
            return programs.ToList();
        }
    }
}
