/*
 * Static, publicly writable values shared across the app: status codes, a zero value, a counter
 * and the invoice prefix.
 */
using System.Web;

namespace Atlantic_Project.AppConstants
{
    public class Constants
    {
        public Constants()
        {
        }

        public static int Active = 1;
        public static int newInvoiceCounter = 0;
        public static int clear = 2;
        public static int pending = -1;
        public static int zeroValue = 0;
        public static string invoice_format = "INV-";
    }
}
