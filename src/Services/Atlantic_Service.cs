/*
 * Stores and edits Atlantic invoices, their product lines and the Atlantic seller settings through
 * one private Database1Entities context per service object. Create copies form fields onto a new
 * invoice, saves it, then builds one product per posted row, linked by the invoice's Id.
 * Edit_Setting and Delete_Invoice change tracked entities in place, so the objects they touch must
 * come from this same instance. Deletion is soft: Is_Active becomes Constants.zeroValue and the
 * rows stay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Atlantic_Project.Models;
using Atlantic_Project.AppConstants;
using System.Data.Entity.Validation;
using Atlantic_Project.Utils;
using System.Web.Mvc;
using System.Diagnostics;

namespace Atlantic_Project.Services
{
    public class Atlantic_Service
    {
        Database1Entities db = new Database1Entities();
        
        /// <summary>
        /// Only stages the invoice; nothing is written until save().
        /// </summary>
        public void add(Atlantic_Invoice invoice)
       {
            db.Atlantic_Invoice.Add(invoice);
        }

        public void add_atlantic_product(Atlantic_Product product)
        {
            db.Atlantic_Product.Add(product);
        }

        public Atlantic_Invoice find(int id)
        {
            return db.Atlantic_Invoice.Find(id);
        }

        public Atlantic_Setting find_atlantic_setting(int id)
        {
            return db.Atlantic_Setting.Find(id);
        }

        public List<Atlantic_Invoice> listOfAllAtlanticInvoice()
        {
            return db.Atlantic_Invoice.Where(x => x.Is_Active == Constants.Active).ToList();
        }

        public int InvoiceMaxId()
        {
            try
            {
              
                // Max over an empty table throws, so the catch returns 0 when there are no
                // invoices; any other failure also yields 0.
                return db.Atlantic_Invoice.Max(x => x.Id);
            }
            catch (Exception ex)
            {
                
                return 0;
            }
          

        }

        public List<Atlantic_Product> find_product_by_invoice(int id)
        {
            // Does not filter by Is_Active, so soft-deleted lines come back too, which lets
            // Delete_Invoice reach every line.
            return db.Atlantic_Product.Where(x => x.Atlantic_Invoice_Id == id).ToList();
        }

        public void Create(FormCollection collection, Atlantic_Invoice invoice)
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
                invoice.Total_Freight = App_Utils.strToDecimal(collection["total_freight"]);
                invoice.Credit_Card_Fee = App_Utils.strToDecimal(collection["credit_card_fee"]);
                invoice.Total_Tax = App_Utils.strToDecimal(collection["total_tax"]);
                invoice.Total_Units = App_Utils.strToDecimal(collection["total_units"]);
                invoice.Total_Deposit = App_Utils.strToDecimal(collection["total_deposit"]);
                invoice.Is_Active = Constants.Active;
                invoice.Created_At = Utils.App_Utils.getCurrentTime();
                invoice.Updated_At = invoice.Created_At;
                db.Atlantic_Invoice.Add(invoice);
                // Saving before the lines are built fills in a store-generated invoice.Id, which
                // each product line then copies.
                db.SaveChanges();
                

                // The indexer joins all posted values for a key with commas. So the check below
                // only catches a field that is missing, or one posted once and left blank.
                string description = collection["description"];
                string quantity = collection["quantity"];
                string footage = collection["footage"];
                string price = collection["price"];
                string deposit = collection["deposit"];

                // If any of the five is missing, the invoice stays saved with no product lines.
                if (!string.IsNullOrEmpty(description) && !string.IsNullOrEmpty(quantity) && !string.IsNullOrEmpty(footage) && !string.IsNullOrEmpty(price) && !string.IsNullOrEmpty(deposit))
                {
                    string[] description_array = collection.GetValues("description");
                    string[] quantity_array = collection.GetValues("quantity");
                    string[] footage_array = collection.GetValues("footage");
                    string[] price_array = collection.GetValues("price");
                    string[] deposit_array = collection.GetValues("deposit");

                
                    // Rows are paired by position, so the form must post all five fields the same
                    // number of times and in the same order. For example, with three rows, i = 1
                    // builds the second product from description_array[1], quantity_array[1] and
                    // so on; a shorter array throws IndexOutOfRangeException.
                    for (int i = 0; i < description_array.Length; i++)
                    {
                        Atlantic_Product product = new Atlantic_Product();

                        product.Item_Description = description_array[i];
                        product.Quantity = App_Utils.strToDecimal(quantity_array[i]);
                        product.Footage = App_Utils.strToDecimal(footage_array[i]);
                        product.Price = App_Utils.strToDecimal(price_array[i]);
                        product.Deposit = App_Utils.strToDecimal(deposit_array[i]);
                        product.Atlantic_Invoice_Id = invoice.Id;
                        product.Is_Active = Constants.Active;
                        product.Created_At = invoice.Created_At;
                        product.Updated_At = invoice.Updated_At;

                        db.Atlantic_Product.Add(product);
                        // Each line is saved on its own, so an exception partway keeps the invoice
                        // and the lines already written.
                        db.SaveChanges();
                    }
                }
            }
            catch (DbEntityValidationException ex)
            {
                // Logs each failed property with its entity type through Trace, then rethrows so
                // the caller still sees the failure. Other exception types are not caught here.
                foreach (var eve in ex.EntityValidationErrors)
                {
                    foreach (var err in eve.ValidationErrors)
                    {
                        Trace.TraceInformation("Class: {0}, Property: {1}, Error: {2}",
                            eve.Entry.Entity.GetType().FullName, err.PropertyName, err.ErrorMessage);
                    }
                }
                throw;
            }
        }

        /// <summary>
        /// Overwrites every field from the form, and a field missing from the form becomes null.
        /// The setting must be tracked by this instance's context, such as one returned by
        /// find_atlantic_setting, or SaveChanges writes nothing.
        /// </summary>
        public void Edit_Setting(FormCollection collection, Atlantic_Setting setting)
        {


            setting.Name = collection["name"];
            setting.House_Address = collection["address_house"];
            setting.Area_Address = collection["address_area"];
            setting.Email = collection["email"];
            setting.Phone = collection["phone"];
            setting.Swift_Code = collection["swift"];
            setting.Bank_Name = collection["bank"];
            setting.Routing_Number = collection["routing"];
            setting.Account_Number = collection["account"];
            setting.Bank_House_Address = collection["bank_address_house"];
            setting.Bank_Area_Address = collection["bank_address_area"];
            setting.Bank_Phone = collection["bank_phone"];
            setting.Is_Active = Constants.Active;
            setting.Updated_At = Utils.App_Utils.getCurrentTime();
            db.SaveChanges();


        }

        public void Delete_Invoice(int id)
        {
            try
            {
                // For an unknown id, find returns null and the next line throws
                // NullReferenceException, which the catch rethrows.
                Atlantic_Invoice invoice = find(id);
                invoice.Is_Active = Constants.zeroValue;
                // The invoice flag is saved before its lines are loaded, so if a later step fails
                // the invoice stays retired while its lines stay active.
                save();
                List<Atlantic_Product> list = find_product_by_invoice(id);
             
                foreach (Atlantic_Product product in list)
                {
                    // The lines came from this same context, so the change is tracked and the save
                    // below writes it.
                    product.Is_Active = Constants.zeroValue;
                }
                save();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public void save()
        {
            db.SaveChanges();
        }
       
    }
}
