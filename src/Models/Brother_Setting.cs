/*
 * Holds the seller's own contact details and bank payment details for Brother invoices, with an
 * Is_Active flag and timestamps. It has no navigation property to invoices.
 */
using System;
using System.Web;

namespace Atlantic_Project.Models
{
    public class Brother_Setting
    {

        public int Id { get; set; }
        public string Name { get; set; }
        public string House_Address { get; set; }
        public string Area_Address { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Bank_Name { get; set; }
        public string Swift_Code { get; set; }
        public string Routing_Number { get; set; }
        public string Account_Number { get; set; }
        public string Bank_House_Address { get; set; }
        public string Bank_Area_Address { get; set; }
        public string Bank_Phone { get; set; }
        /// <summary>
        /// An int flag, not a bool; the services shown compare such flags with Constants.Active.
        /// </summary>
        public int Is_Active { get; set; }
        public System.DateTime Created_At { get; set; }
        public System.DateTime Updated_At { get; set; }
    }
}
