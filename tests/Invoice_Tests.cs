/*
 * Runs the same invoice scenarios against AtlanticController and BrotherController and their
 * services, using dynamic so that one test body serves both types. Post_Invoice builds a form with
 * several product lines, creates the invoice and takes the highest id as the new one. The tests
 * then read the invoice back through the service to check creation, listing, printing, deletion by
 * flag and the company setting.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using Atlantic_Project.Controllers;
using Atlantic_Project.Models;
using Atlantic_Project.Services;
using Xunit;

namespace Atlantic_Project.Tests
{
    // The two companies' controllers have the same actions; each test runs for both.
    public class Invoice_Tests : Site
    {
        static dynamic Controller(string company)
        {
            // The cast to Controller gives the conditional a single type. The result is still
            // dynamic, so calls bind at run time to the concrete controller's actions.
            return company == "Atlantic" ? (Controller)Serve(new AtlanticController()) : Serve(new BrotherController());
        }

        static dynamic Service(string company)
        {
            // The cast to object is there because both branches of the conditional must share a
            // type.
            return company == "Atlantic" ? (object)new Atlantic_Service() : new Brother_Service();
        }

        // Posts the form as a browser does: each product line's fields once per line.
        static int Post_Invoice(string company, params string[] descriptions)
        {
            // total_freight is not a number, and the Total_Freight check in the first test shows
            // that it is saved as 0.
            var form = Form("invoice_date", "2026-12-01", "sold_to", "Stone Co", "ship_to", "Yard", "total_freight", "n/a", "total_tax", "7.5");
            foreach (string description in descriptions)
            {
                // FormCollection.Add appends, so each repeated name holds one value per line, in
                // order. The description "Granite, polished" checks that a comma inside a value
                // does not split it into two lines.
                form.Add("description", description);
                form.Add("quantity", "2");
                form.Add("footage", "10.5");
                form.Add("price", "3");
                form.Add("deposit", "1");
            }
            var result = (RedirectToRouteResult)Controller(company).Create_Invoice(form);
            Assert.Equal("Create_Invoice", result.RouteValues["action"]);
            // This relies on the new invoice having the highest id, which holds because the tests
            // run one at a time.
            return Service(company).InvoiceMaxId();
        }

        [Theory, InlineData("Atlantic"), InlineData("Brother")]
        public void Create_Invoice_saves_the_invoice_with_each_line_and_offers_the_next_number(string company)
        {
            // With the table cleared, the number offered first is 1, and after the post it is the
            // new id plus 1.
            new Database1Entities().Database.ExecuteSqlCommand("DELETE FROM " + company + "_Invoice");
            Assert.Equal(1, (int)Controller(company).Create_Invoice().ViewBag.invoice_number);
            int id = Post_Invoice(company, "Granite, polished", "Marble");
            dynamic invoice = Service(company).find(id);
            Assert.Equal("Stone Co", invoice.Sold_Name);
            Assert.Equal(0m, (decimal)invoice.Total_Freight);
            Assert.Equal(7.5m, (decimal)invoice.Total_Tax);
            dynamic lines = Service(company).find_product_by_invoice(id);
            Assert.Equal(new[] { "Granite, polished", "Marble" }, ((System.Collections.IEnumerable)lines).Cast<dynamic>().Select(x => (string)x.Item_Description));
            Assert.Equal(10.5m, (decimal)lines[1].Footage);
            Assert.Equal(id + 1, (int)Controller(company).Create_Invoice().ViewBag.invoice_number);
            // An invoice posted with no product lines is still saved, and it has no line rows.
            Assert.Empty(Service(company).find_product_by_invoice(Post_Invoice(company)));
        }

        [Theory, InlineData("Atlantic"), InlineData("Brother")]
        public void List_Invoice_shows_the_active_invoices(string company)
        {
            int id = Post_Invoice(company, "Slate");
            dynamic list = Controller(company).List_Invoice().Model;
            Assert.Contains(((System.Collections.IEnumerable)list).Cast<dynamic>(), x => x.Id == id);
        }

        [Theory, InlineData("Atlantic"), InlineData("Brother")]
        public void Print_Invoice_gives_the_invoice_its_lines_and_the_setting(string company)
        {
            int id = Post_Invoice(company, "Slate", "Onyx");
            dynamic printed = Controller(company).Print_Invoice(id);
            Assert.Equal(id, (int)printed.Model.Id);
            Assert.Equal(2, (int)printed.ViewBag.products.Count);
            // The print view gets the setting row with Id 1, the one the Setting action saves.
            Assert.Equal(1, (int)printed.ViewBag.Setting.Id);
        }

        [Fact]
        public void Print_Invoice_Test_gives_what_Print_Invoice_gives()
        {
            int id = Post_Invoice("Brother", "Slate");
            var printed = (ViewResult)Serve(new BrotherController()).Print_Invoice_Test(id);
            Assert.Equal(id, ((Brother_Invoice)printed.Model).Id);
            Assert.Single(printed.ViewBag.products);
            Assert.Equal(1, printed.ViewBag.Setting.Id);
        }

        [Theory, InlineData("Atlantic"), InlineData("Brother")]
        public void Delete_marks_the_invoice_and_its_lines_inactive(string company)
        {
            int id = Post_Invoice(company, "Slate", "Onyx");
            // Delete redirects back to the referring page, not to a route.
            Assert.Equal("http://localhost/Referrer", Controller(company).Delete(id).Url);
            // find still returns the row, now with Is_Active 0, so deletion only flags the
            // invoice.
            Assert.Equal(0, (int)Service(company).find(id).Is_Active);
            foreach (dynamic line in Service(company).find_product_by_invoice(id))
            {
                Assert.Equal(0, (int)line.Is_Active);
            }
        }

        [Theory, InlineData("Atlantic"), InlineData("Brother")]
        public void Setting_saves_setting_1_and_keeps_its_Created_At(string company)
        {
            // Created_At is read first so the test can show that the save keeps it while
            // Updated_At moves past it.
            DateTime created = Controller(company).Setting().Model.Created_At;
            var result = (RedirectToRouteResult)Controller(company).Setting(Form("name", company + " Stone", "bank", "First Bank", "swift", "FBK1"));
            Assert.Equal("Setting", result.RouteValues["action"]);
            dynamic setting = Controller(company).Setting().Model;
            Assert.Equal(company + " Stone", setting.Name);
            Assert.Equal("FBK1", setting.Swift_Code);
            Assert.Equal(created, setting.Created_At);
            Assert.True(setting.Updated_At > created);
        }
    }
}
