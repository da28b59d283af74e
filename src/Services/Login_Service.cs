/*
 * Holds a result object and an integer status, with no behavior.
 */
using Atlantic_Project.Models;
using System.Web;

namespace Atlantic_Project.Services
{
    public class Login_Service
    {
        public object obj { get; set; }
        public int status { get; set; }
    }
}
