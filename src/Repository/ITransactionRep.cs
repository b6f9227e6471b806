/*
 * Contract for reading report totals filtered by date, site and program, plus the site and program
 * lists.
 */
using System.Collections.Generic;
using System.Web;
using MVCREPORT.Models;

namespace MVCREPORT.Repository
{
    public interface ITransactionRep
    {
        IEnumerable<TransactionTotals> GetAllTotals(string startdate, string enddate, string site, string ddc);
        List<string> GetAllSites();
        List<string> GetAllPrograms();
    }
}
