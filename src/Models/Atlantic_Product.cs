/*
 * A single invoice line: a description, nullable quantity, footage, price and deposit, and a link
 * to its invoice by id and by navigation property.
 */
using System;
using System.Web;

namespace Atlantic_Project.Models
{
    public class Atlantic_Product
    {
        public int Id { get; set; }
        public string Item_Description { get; set; }
        public Nullable<decimal> Quantity { get; set; }
        public Nullable<decimal> Footage { get; set; }
        public Nullable<decimal> Price { get; set; }
        public Nullable<decimal> Deposit { get; set; }
        /// <summary>
        /// The foreign key is a non-nullable int, so every line must name an invoice.
        /// </summary>
        public int Atlantic_Invoice_Id { get; set; }
        public int Is_Active { get; set; }
        public System.DateTime Created_At { get; set; }
        public System.DateTime Updated_At { get; set; }
    
        public virtual Atlantic_Invoice Atlantic_Invoice { get; set; }
    }
}
