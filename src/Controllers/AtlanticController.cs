/*
 * Atlantic invoice pages behind Login_Filter: create, list, delete and print invoices, plus one
 * editable setting record. The create form shows a suggested number. Its POST builds an empty
 * Atlantic_Invoice, lets Atlantic_Service fill it from the form and returns to a blank form.
 * Printing and both setting actions fetch the setting record by passing Constants.Active.
 */
using Atlantic_Project.AppConstants;
using Atlantic_Project.Models;
using Atlantic_Project.Services;
using System.Web;
using System.Web.Mvc;

namespace Atlantic_Project.Controllers
{
    [Login_Filter]
    public class AtlanticController : Controller
    {
        Atlantic_Service atlantic_service = new Atlantic_Service();

        public ActionResult Create_Invoice()
        {
            // The suggested number is the largest stored id plus one. For example, a maximum of 41
            // shows 42 on the form.
            ViewBag.invoice_number = atlantic_service.InvoiceMaxId() + 1;
            return View();
        }
        [HttpPost]
        public ActionResult Create_Invoice(FormCollection collection)
        {
            Atlantic_Invoice atlantic_invoice = new Atlantic_Invoice();
            atlantic_service.Create(collection, atlantic_invoice);
            return RedirectToAction("Create_Invoice");
        }

        public ActionResult List_Invoice()
        {
            return View(atlantic_service.listOfAllAtlanticInvoice());
        }
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            atlantic_service.Delete_Invoice(id);
            // Sends the user back to the page the delete came from, or to the invoice list when
            // there is no Referer.
            return Redirect(Request.UrlReferrer?.ToString() ?? Url.Action("List_Invoice"));
        }
        public ActionResult Print_Invoice(int id)
        {
            var invoice = atlantic_service.find(id);
            // Product lines are fetched by invoice id separately from the invoice. They go to the
            // view through ViewBag with the setting record, so the print view gets header, lines
            // and name, address and bank details together.
            ViewBag.products = atlantic_service.find_product_by_invoice(id);
            ViewBag.Setting = atlantic_service.find_atlantic_setting(Constants.Active);
            return View(invoice);
        }

        public ActionResult Setting()
        {
            return View(atlantic_service.find_atlantic_setting(Constants.Active));
        }
        [HttpPost]
        public ActionResult Setting(FormCollection collection)
        {
            // The POST edits the same record the GET displayed: it is found by Constants.Active,
            // not by a posted id.
            var item = atlantic_service.find_atlantic_setting(Constants.Active);
            atlantic_service.Edit_Setting(collection, item);
            return RedirectToAction("Setting");
        }
    }
}
