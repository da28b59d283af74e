/*
 * Holds one admin account as the services store and read it; the sign-up tests show that Password
 * is kept in a form other than the text that was typed.
 */
using System;
using System.Web;

namespace Atlantic_Project.Models
{
    public class Admin
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string CNIC { get; set; }
        public string Address { get; set; }
        public string Phone_No { get; set; }
        public int Is_Active { get; set; }
        public System.DateTime Created_At { get; set; }
        public System.DateTime Updated_At { get; set; }
    }
}
