/*
 * Static helpers that turn strings into numbers and dates, test for null or empty values, and read
 * the clock.
 */
using System;
using System.Web;

namespace Atlantic_Project.Utils
{
    public class App_Utils
    {
        //Convert
        public static int strToInt(string str)
        {
            // TryParse writes 0 on failure, so null or unparsable text returns 0, not -1;
            // strToDouble and strToDecimal behave the same.
            int value = -1;
            int.TryParse(str, out value);
            return value;
        }

        public static double strToDouble(string str)
        {
            double value = -1;
            double.TryParse(str, out value);
            return value;
        }

        public static decimal strToDecimal(string str)
        {
            decimal value = -1;
            decimal.TryParse(str, out value);
            return value;
        }

        public static DateTime strToDateTime(string str)
        {
            // Null gives DateTime.MinValue, while unparsable text throws FormatException.
            return Convert.ToDateTime(str);
        }

        public static DateTime strToDateTimeParse(string str)
        {
            // Unlike strToDateTime, null throws here instead of giving a default.
            return DateTime.Parse(str);
        }

        public static string intTostr(int value)
        {
            return value.ToString();
        }

        //Checking
        public static bool isNullorEmpty(string str)
        {
            if (str == null || str == "")
            {
                return true;
            }
            return false;
        }

        public static bool isNotNullObject(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            return true;
        }

        //Time

        //Get current UTC Time
        public static DateTime getCurrentUtcTime()
        {
            return System.DateTime.UtcNow;
        }

        //Get current Time
        public static DateTime getCurrentTime()
        {
            // Local server time; use getCurrentUtcTime for UTC.
            return DateTime.Now;
        }

        //Get Date without time

        public static DateTime getDateWithoutTime()
        {
            // Today's local date at midnight.
            return System.DateTime.Now.Date;
        }
    }
}
