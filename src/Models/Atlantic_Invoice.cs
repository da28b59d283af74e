/*
 * Invoice record holding sold-to and ship-to contacts, shipping and term fields, nullable money
 * totals, an active flag, timestamps and its product lines.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace Atlantic_Project.Models
{
    public class Atlantic_Invoice
    {
        public Atlantic_Invoice()
        {
            // Starts the line collection empty, so a new invoice can take products without a null
            // check.
            this.Atlantic_Product = new HashSet<Atlantic_Product>();
        }

        public int Id { get; set; }
        /// <summary>
        /// Invoice_Date and Est_Ship_Date are strings, so sorting or comparing them follows text
        /// order, not calendar order.
        /// </summary>
        public string Invoice_Date { get; set; }
        public string Sold_Name { get; set; }
        public string Sold_House_Address { get; set; }
        public string Sold_Area_Address { get; set; }
        public string Sold_Email { get; set; }
        public string Ship_Name { get; set; }
        public string Ship_House_Address { get; set; }
        public string Ship_Area_Address { get; set; }
        public string Ship_Email { get; set; }
        public string Ship_Phone { get; set; }
        public string Person_Name { get; set; }
        public string Ship_Via { get; set; }
        public string FOB { get; set; }
        public string Est_Ship_Date { get; set; }
        public string SLM { get; set; }
        public string Cust_PO { get; set; }
        public string Terms { get; set; }
        public string FC { get; set; }
        /// <summary>
        /// The totals are nullable: an unset amount stays null rather than zero, so sums over them
        /// must treat null separately.
        /// </summary>
        public Nullable<decimal> Total_Freight { get; set; }
        public Nullable<decimal> Credit_Card_Fee { get; set; }
        public Nullable<decimal> Total_Units { get; set; }
        public Nullable<decimal> Total_Deposit { get; set; }
        public int Is_Active { get; set; }
        /// <summary>
        /// Created_At and Updated_At are non-nullable, so a record whose timestamps are never set
        /// holds DateTime.MinValue.
        /// </summary>
        public System.DateTime Created_At { get; set; }
        public System.DateTime Updated_At { get; set; }
        public Nullable<decimal> Total_Tax { get; set; }
    
        /// <summary>
        /// Virtual navigation collection of the lines that point back here through
        /// Atlantic_Invoice_Id.
        /// </summary>
        public virtual ICollection<Atlantic_Product> Atlantic_Product { get; set; }
    }
}
