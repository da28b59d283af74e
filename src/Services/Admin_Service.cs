/*
 * Reads and writes admin accounts through a private Database1Entities context that lives as long
 * as the service object. Login filters active admins by email in SQL and checks password hashes in
 * memory. Create hashes the posted password before saving. Edits and the soft delete only change
 * fields and call SaveChanges, so the Admin passed in must be one this same instance loaded, for
 * example through find.
 */
using Atlantic_Project.AppConstants;
using Atlantic_Project.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Helpers;
using System.Web.Mvc;

namespace Atlantic_Project.Services
{
    public class Admin_Service
    {
        Database1Entities db = new Database1Entities();
        /// <summary>
        /// Only stages the admin; nothing is written until save() or another method calls
        /// SaveChanges.
        /// </summary>
        public void add(Admin admin)
        {
            db.Admins.Add(admin);
        }

        public Admin find(int id)
        {
            return db.Admins.Find(id);
        }

        public List<Admin> listOfAllAdmins()
        {
            // Leaves out soft-deleted admins, whose Is_Active was set to Constants.zeroValue.
            return db.Admins.Where(x => x.Is_Active == Constants.Active).ToList();
        }
        public Login_Service checkLogin(string email, string password)
        {
            Login_Service status = new Login_Service();
            try
            {
                // ToList pulls the matching rows first because VerifyHashedPassword cannot run
                // inside the SQL query. First throws when no hash matches, and the catch turns
                // that into status 0 with a null obj.
                Admin admin = db.Admins.Where(x => x.Email == email && x.Is_Active == Constants.Active).ToList().First(x => Crypto.VerifyHashedPassword(x.Password, password));
                status.obj = admin;
                status.status = 1;
                return status;
            }
            catch (Exception e)
            {
                status.obj = null;
                status.status = 0;
                return status;
            }
           
        }

        public void Create(FormCollection collection, Admin admin)
        {
            try
            {
                admin.Name = collection["name"];
                admin.Email = collection["email"];
                // Only the salted hash from Crypto.HashPassword is stored, and checkLogin verifies
                // against it.
                admin.Password = Crypto.HashPassword(collection["password"]);
                admin.CNIC = collection["cnic"];
                admin.Address = collection["address"];
                admin.Phone_No = collection["phone"];
                admin.Is_Active = Constants.Active;
                admin.Created_At = Utils.App_Utils.getCurrentTime();
                admin.Updated_At = admin.Created_At;
                db.Admins.Add(admin);
                db.SaveChanges();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public void Edit_Service(FormCollection collection, Admin admin)
        {
            try
            {
               
                admin.Name = collection["name"];
                admin.Email = collection["email"];
                // A blank password field keeps the current hash.
                if (!string.IsNullOrEmpty(collection["password"]))
                {
                    admin.Password = Crypto.HashPassword(collection["password"]);
                }
                admin.CNIC = collection["cnic"];
                admin.Address = collection["address"];
                admin.Phone_No = collection["phone"];
                admin.Is_Active = Constants.Active;
                admin.Updated_At = Utils.App_Utils.getCurrentTime();
                db.SaveChanges();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public void Delete_Admin_Service(Admin admin)
        { 
            try
            {
                // Soft delete: the row stays but drops out of listOfAllAdmins and checkLogin.
                admin.Is_Active = Constants.zeroValue;
                db.SaveChanges();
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
