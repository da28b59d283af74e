/*
 * Holds one Brother invoice line (description, quantity, footage, price and deposit), tied to its
 * invoice by Brother_Invoice_Id.
 */
using System;
using System.Web;

namespace Atlantic_Project.Models
{
    public class Brother_Product
    {

        public int Id { get; set; }
        public string Item_Description { get; set; }
        public Nullable<decimal> Quantity { get; set; }
        public Nullable<decimal> Footage { get; set; }
        public Nullable<decimal> Price { get; set; }
        public Nullable<decimal> Deposit { get; set; }
        public int Brother_Invoice_Id { get; set; }
        public int Is_Active { get; set; }
        public System.DateTime Created_At { get; set; }
        public System.DateTime Updated_At { get; set; }
    
        /// <summary>
        /// Virtual so the owning invoice can be lazy-loaded.
        /// </summary>
        public virtual Brother_Invoice Brother_Invoice { get; set; }
    }
}
