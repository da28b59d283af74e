/*
 * Stores and reads invoices, their product lines and settings through one Entity Framework context
 * held per service instance, and marks records inactive instead of removing them. Create copies
 * posted form fields onto an invoice, saves it, then builds one product per posted line tied to
 * the new invoice id. The add methods only stage entities; they reach the database when save or
 * another saving method runs on the same instance. Entities returned by the find methods stay
 * tracked by this context, so Edit_Setting and Delete_Invoice persist changes made to them.
 */
using Atlantic_Project.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.Entity.Core.Objects;
using System.Web.Mvc;

namespace Atlantic_Project.Services
{
    public class Brother_Service
    {
        /// <summary>
        /// Created with the service and shared by every method, so entities loaded here must be
        /// saved through this same instance.
        /// </summary>
        Database1Entities db = new Database1Entities();

        /// <summary>
        /// Stages the invoice only; call save to write it.
        /// </summary>
        public void add(Brother_Invoice invoice)
        {
            db.Brother_Invoice.Add(invoice);
        }

        public void add_brother_product(Brother_Product product)
        {
            db.Brother_Product.Add(product);
        }

        /// <summary>
        /// Returns null when no invoice has this id; soft-deleted invoices are still found.
        /// </summary>
        public Brother_Invoice find(int id)
        {
            return db.Brother_Invoice.Find(id);
        }

        public Brother_Setting find_brother_setting(int id)
        {
            return db.Brother_Setting.Find(id);
        }

        /// <summary>
        /// Soft-deleted invoices, whose Is_Active was changed by Delete_Invoice, are left out.
        /// </summary>
        public List<Brother_Invoice> listOfAllBrotherInvoice()
        {
            return db.Brother_Invoice.Where(x => x.Is_Active == AppConstants.Constants.Active).ToList();
        }

        /// <summary>
        /// Returns 0 when the table is empty, because Max over no rows throws and the catch turns
        /// any exception into 0.
        /// </summary>
        public int InvoiceMaxId()
        {
            try
            {
                return db.Brother_Invoice.Max(x => x.Id);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Does not filter on Is_Active, so lines of a deleted invoice are returned too.
        /// </summary>
        public List<Brother_Product> find_product_by_invoice(int id)
        {
            return db.Brother_Product.Where(x => x.Brother_Invoice_Id == id).ToList();
        }

        /// <summary>
        /// Expects a new invoice; fields missing from the form become null text, and missing or
        /// unparsable amounts become 0 through strToDecimal.
        /// </summary>
        public void Create(FormCollection collection, Brother_Invoice invoice)
        {
            try
            {
                invoice.Invoice_Date = collection["invoice_date"];
                invoice.Sold_Name = collection["sold_to"];
                invoice.Sold_House_Address = collection["sold_address_house"];
                invoice.Sold_Area_Address = collection["sold_area_address"];
                invoice.Sold_Email = collection["sold_email"];
                invoice.Ship_Name = collection["ship_to"];
                invoice.Ship_House_Address = collection["ship_address_house"];
                invoice.Ship_Area_Address = collection["ship_area_address"];
                invoice.Ship_Email = collection["ship_email"];
                invoice.Ship_Phone = collection["ship_phone"];
                invoice.Person_Name = collection["ship_person_name"];
                invoice.Ship_Via = collection["ship_via"];
                invoice.FOB = collection["fob"];
                invoice.Est_Ship_Date = collection["est_ship_date"];
                invoice.SLM = collection["slm"];
                invoice.Cust_PO = collection["cust_po"];
                invoice.Terms = collection["terms"];
                invoice.FC = collection["f_c"];

                invoice.Total_Freight = Atlantic_Project.Utils.App_Utils.strToDecimal(collection["total_freight"]);
                invoice.Credit_Card_Fee = Atlantic_Project.Utils.App_Utils.strToDecimal(collection["credit_card_fee"]);
                invoice.Total_Tax = Atlantic_Project.Utils.App_Utils.strToDecimal(collection["total_tax"]);
                invoice.Total_Units = Atlantic_Project.Utils.App_Utils.strToDecimal(collection["total_units"]);
                invoice.Total_Deposit = Atlantic_Project.Utils.App_Utils.strToDecimal(collection["total_deposit"]);


                // Timestamps use local time, and Updated_At starts equal to Created_At.
                invoice.Is_Active = AppConstants.Constants.Active;
                invoice.Created_At = Atlantic_Project.Utils.App_Utils.getCurrentTime();
                invoice.Updated_At = invoice.Created_At;
                db.Brother_Invoice.Add(invoice);
                // Saving before the product loop lets the store assign invoice.Id, which each
                // product needs as its Brother_Invoice_Id.
                db.SaveChanges();

                string description = collection["description"];
                string quantity = collection["quantity"];
                string footage = collection["footage"];
                string price = collection["price"];
                string deposit = collection["deposit"];
                // Product fields arrive as repeated form fields, one value per line, so every
                // list must hold the same count. A list shorter than descriptions makes the
                // indexing below throw.
                if (!string.IsNullOrEmpty(description) && !string.IsNullOrEmpty(quantity) && !string.IsNullOrEmpty(footage) && !string.IsNullOrEmpty(price) && !string.IsNullOrEmpty(deposit))
                {
                    // GetValues gives every value posted under a name, in form order, so index i
                    // links the fields of one line.
                    string[] descriptions = collection.GetValues("description");
                    string[] quantities = collection.GetValues("quantity");
                    string[] footages = collection.GetValues("footage");
                    string[] prices = collection.GetValues("price");
                    string[] deposits = collection.GetValues("deposit");
                    
                    // The line count follows the description values; each product is saved on its
                    // own, so an error partway leaves the invoice and earlier lines stored.
                    for (int i = 0; i < descriptions.Length; ++i)
                    {
                        Brother_Product product = new Brother_Product();
                        product.Item_Description = descriptions[i];
                        product.Quantity = Atlantic_Project.Utils.App_Utils.strToDecimal(quantities[i]);
                        product.Footage = Atlantic_Project.Utils.App_Utils.strToDecimal(footages[i]);
                        product.Price = Atlantic_Project.Utils.App_Utils.strToDecimal(prices[i]);
                        product.Deposit = Atlantic_Project.Utils.App_Utils.strToDecimal(deposits[i]);
                        product.Brother_Invoice_Id = invoice.Id;
                        product.Is_Active = AppConstants.Constants.Active;
                        product.Created_At = invoice.Created_At;
                        product.Updated_At = invoice.Updated_At;
                        db.Brother_Product.Add(product);
                        db.SaveChanges();
                    }
                }
            }
            catch (System.Data.Entity.Validation.DbEntityValidationException dbEx)
            {
                // Writes one trace line per failed property, naming the entity type, then rethrows
                // so the caller still sees the failure.
                foreach (var validationErrors in dbEx.EntityValidationErrors)
                {
                    foreach (var validationError in validationErrors.ValidationErrors)
                    {
                        System.Diagnostics.Trace.TraceInformation("Class: {0}, Property: {1}, Error: {2}",
                            validationErrors.Entry.Entity.GetType().FullName,
                            validationError.PropertyName,
                            validationError.ErrorMessage);
                    }
                }
                throw;
            }
        }

        /// <summary>
        /// The setting must come from this instance, for example via find_brother_setting, or
        /// SaveChanges has nothing tracked to write. Created_At is left as it was.
        /// </summary>
        public void Edit_Setting(FormCollection collection, Brother_Setting setting)
        {
            setting.Name = collection["name"];
            setting.House_Address = collection["address_house"];
            setting.Area_Address = collection["address_area"];
            setting.Email = collection["email"];
            setting.Phone = collection["phone"];
            setting.Bank_Name = collection["bank"];
            setting.Swift_Code = collection["swift"];
            setting.Routing_Number = collection["routing"];
            setting.Account_Number = collection["account"];
            setting.Bank_House_Address = collection["bank_address_house"];
            setting.Bank_Area_Address = collection["bank_address_area"];
            setting.Bank_Phone = collection["bank_phone"];
            
            setting.Is_Active = AppConstants.Constants.Active;
            setting.Updated_At = Atlantic_Project.Utils.App_Utils.getCurrentTime();

            db.SaveChanges();
        }

        /// <summary>
        /// Soft delete sets Is_Active to zeroValue on the invoice, then on each of its products,
        /// with a save after each step. An unknown id makes find return null and the next line
        /// throw.
        /// </summary>
        public void Delete_Invoice(int id)
        {
            try
            {
                Brother_Invoice invoice = find(id);
                invoice.Is_Active = AppConstants.Constants.zeroValue;
                this.save();

                List<Brother_Product> products = find_product_by_invoice(id);
                foreach (Brother_Product product in products)
                {
                    product.Is_Active = AppConstants.Constants.zeroValue;
                }
                this.save();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Writes every staged and changed entity on this instance's context in one call.
        /// </summary>
        public void save()
        {
            db.SaveChanges();
        }
    }
}
