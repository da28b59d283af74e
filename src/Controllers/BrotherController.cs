/*
 * Brother invoice pages behind Login_Filter, mirroring the Atlantic controller: create, list,
 * delete, print and one editable setting record, all through Brother_Service. The create form
 * suggests the largest stored id plus one as the number. The POST fills a new Brother_Invoice from
 * the form and returns to the create page. Print pages and settings fetch the setting record by
 * passing Constants.Active.
 */
using Atlantic_Project.AppConstants;
using Atlantic_Project.Models;
using Atlantic_Project.Services;
using System.Web;
using System.Web.Mvc;

namespace Atlantic_Project.Controllers
{
    [Login_Filter]
    public class BrotherController : Controller
    {
        Brother_Service brother_service = new Brother_Service();

        public ActionResult Create_Invoice()
        {
            // For example, if InvoiceMaxId returns 9, the form shows 10.
            ViewBag.invoice_number = brother_service.InvoiceMaxId() + 1;
            return View();
        }
        [HttpPost]
        public ActionResult Create_Invoice(FormCollection collection)
        {
            Brother_Invoice brother_invoice = new Brother_Invoice();
            brother_service.Create(collection, brother_invoice);
            return RedirectToAction("Create_Invoice");
        }

        public ActionResult List_Invoice()
        {
            return View(brother_service.listOfAllBrotherInvoice());
        }
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            brother_service.Delete_Invoice(id);
            // Falls back to the invoice list when the request has no Referer header.
            return Redirect(Request.UrlReferrer?.ToString() ?? Url.Action("List_Invoice"));
        }
        public ActionResult Print_Invoice(int id)
        {
            var invoice = brother_service.find(id);
            // Invoice, product lines and setting record are loaded as three separate calls; the
            // lines and setting reach the view through ViewBag.
            ViewBag.products = brother_service.find_product_by_invoice(id);
            ViewBag.Setting = brother_service.find_brother_setting(Constants.Active);
            return View(invoice);
        }

        public ActionResult Setting()
        {
            return View(brother_service.find_brother_setting(Constants.Active));
        }
        [HttpPost]
        public ActionResult Setting(FormCollection collection)
        {
            // Looks up the record by Constants.Active, so the POST always updates the record the
            // GET page showed.
            var item = brother_service.find_brother_setting(Constants.Active);
            brother_service.Edit_Setting(collection, item);
            return RedirectToAction("Setting");
        }


        /// <summary>
        /// Loads exactly the same data as Print_Invoice but renders the view named after this
        /// action.
        /// </summary>
        public ActionResult Print_Invoice_Test(int id)
        {
            var invoice = brother_service.find(id);
            ViewBag.products = brother_service.find_product_by_invoice(id);
            ViewBag.Setting = brother_service.find_brother_setting(Constants.Active);
            return View(invoice);
        }

    }
}
