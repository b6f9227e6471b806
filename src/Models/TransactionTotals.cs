/*
 * Holds one summary row of loyalty sales: a location, a program ID and the summed amount, discount
 * and count. The constants are the XML element names that the repository uses to find transaction
 * records and read their fields.
 */
using System.Web;

namespace MVCREPORT.Models
{
    public class TransactionTotals
    {
        public const string ROOT = "NewDataSet";
        /// <summary>
        /// The repository picks the single TRANS element whose TRANS_LOCATION matches the requested
        /// site. It then reads the DETAIL records beneath that element.
        /// </summary>
        public const string TRANS = "TRANS";
        public const string LOC = "TRANS_LOCATION";
        public const string PROGRAMID = "PROGRAM_ID";
        public const string AMT = "SALES_AMT";
        public const string DISCOUNT = "DISCOUNT";
        public const string COUNT = "LOYALTY_COUNT";
        public const string DATE = "TRANS_DATE";
        public const string DETAIL = "DETAIL";
        private string _loc;
        private double _amt;
        private string _programId;
        private string _desc;
        private double _count;
        private double _discount;
        public string Loc
        {
            get { return _loc; }
            set { _loc = value; }
        }
        public double Amt
        {
            get { return _amt; }
            set { _amt = value; }
        }
        public string ProgramId
        {
            get { return _programId; }
            set { _programId = value; }
        }
        public string Desc
        {
            get { return _desc; }
            set { _desc = value; }
        }
        /// <summary>
        /// Parsed with double.Parse and summed alongside the money fields, so a fractional count
        /// passes through unchanged.
        /// </summary>
        public double Count
        {
            get { return _count; }
            set { _count = value; }
        }
        public double Discount {
            get { return _discount; }
            set { _discount = value; }
        }

    }
}
