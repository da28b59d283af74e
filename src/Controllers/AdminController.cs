/*
 * Admin pages behind Login_Filter: a dashboard, plus sign-up, edit, list and delete for admins.
 * Index fills ViewBag with three lists, one each from Admin_Service, Atlantic_Service and
 * Brother_Service. Form posts hand the raw FormCollection to Admin_Service together with a new or
 * looked-up Admin record. Every post redirects afterwards instead of rendering a view.
 */
using Atlantic_Project.Models;
using Atlantic_Project.Services;
using System;
using System.Web;
using System.Web.Mvc;

namespace Atlantic_Project.Controllers
{
    [Login_Filter]
    public class AdminController : Controller
    {
        Admin_Service admin_service = new Admin_Service();
        Atlantic_Service atlantic_service = new Atlantic_Service();
        Brother_Service brother_service = new Brother_Service();
        public ActionResult Index()
        {
            ViewBag.admin = admin_service.listOfAllAdmins();
            ViewBag.atlantic = atlantic_service.listOfAllAtlanticInvoice();
            ViewBag.brother = brother_service.listOfAllBrotherInvoice();
            return View();
        }
        
        public ActionResult Sign_Up()
        {
            return View();
        }
        [HttpPost]
        public ActionResult Sign_Up_Create(FormCollection collection)
        {
            Admin admin = new Admin();
            admin_service.Create(collection, admin);
            // Returns to the referring page so another admin can be entered. When the browser
            // sends no Referer header, it falls back to the Sign_Up action.
            return Redirect(Request.UrlReferrer?.ToString() ?? Url.Action("Sign_Up"));
        }
        public ActionResult Edit_Sign_Up_Admin(int id)
        {
            return View(admin_service.find(id));
        }
        [HttpPost]
        public ActionResult Edit_Sign_Up_Admin(int id, FormCollection collection)
        {
            // The stored record is looked up first and passed with the posted fields, so
            // Edit_Service works on that record rather than a fresh one.
            var admin = admin_service.find(id);
            admin_service.Edit_Service(collection, admin);
            return RedirectToAction("List_Admin");
        }
        public ActionResult List_Admin()
        {
            return View(admin_service.listOfAllAdmins());
        }

        public ActionResult Formula()
        {
            return View();
        }
        /// <summary>
        /// Delete answers only POST requests that carry a valid anti-forgery token, so a plain link
        /// or GET request cannot remove an admin.
        /// </summary>
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete_Admin(int id)
        {
            var admin = admin_service.find(id);
            admin_service.Delete_Admin_Service(admin);
            return RedirectToAction("List_Admin");
        }
    }
}
