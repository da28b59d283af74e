/*
 * Login page without Login_Filter, so it is reachable before signing in. The POST passes the
 * posted email and password to Admin_Service.checkLogin. A status of 1 counts as success: the
 * admin's name and id go into session and the user lands on the admin dashboard. Any other status
 * returns to this page.
 */
using Atlantic_Project.Services;
using System;
using System.Web;
using System.Web.Mvc;

namespace Atlantic_Project.Controllers
{
    public class HomeController : Controller
    {
        Admin_Service admin_service = new Admin_Service();
        public ActionResult Index()
        {
            return View();
        }

        [HttpPost]
        public ActionResult Login(FormCollection collection)
        {
            var email = collection["email"];
            var password = collection["password"];
            var login_service = admin_service.checkLogin(email, password);
            if (login_service.status == 1)
            {
                // obj is untyped, so this cast relies on checkLogin returning an Admin whenever
                // status is 1.
                var admin = (Atlantic_Project.Models.Admin)login_service.obj;
                Session["admin_name"]= admin.Name;
                Session["admin_id"] = admin.Id;
               
                return RedirectToAction("Index","Admin");
            }
            return RedirectToAction("Index", "Home");
        }
    }
}
