/*
 * Drives AdminController and HomeController through the Site harness against the database:
 * sign-up, login, the login filter's gate, and listing, editing and deleting admins. Each test
 * signs up its own admin under a fresh email, so the tests don't depend on rows that others left
 * behind, though one test empties the Admin table first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Atlantic_Project.Controllers;
using Atlantic_Project.Models;
using Atlantic_Project.Services;
using Xunit;

namespace Atlantic_Project.Tests
{
    public class Admin_Tests : Site
    {
        public static Admin Sign_Up(string password)
        {
            // A new GUID on each call keeps the email unique, so the Single call below finds
            // exactly this admin.
            string email = Guid.NewGuid() + "@example.com";
            var result = (RedirectResult)Serve(new AdminController()).Sign_Up_Create(Form("name", "Ann", "email", email, "password", password, "cnic", "35202", "address", "Main Road", "phone", "555"));
            // Sign-up sends the browser back to the referring page, which Fake_Request fixes at
            // this URL.
            Assert.Equal("http://localhost/Referrer", result.Url);
            return new Admin_Service().listOfAllAdmins().Single(x => x.Email == email);
        }

        [Fact]
        public void Login_takes_the_right_password_to_the_dashboard_and_a_wrong_one_back()
        {
            Admin admin = Sign_Up("secret");
            // The stored password is not the typed text, yet the right one still logs in below.
            Assert.NotEqual("secret", admin.Password);
            var home = Serve(new HomeController());
            var wrong = (RedirectToRouteResult)home.Login(Form("email", admin.Email, "password", "guess"));
            Assert.Equal(new object[] { "Home", "Index" }, new[] { wrong.RouteValues["controller"], wrong.RouteValues["action"] });
            Assert.Null(home.Session["admin_id"]);
            // The same controller, and so the same session, is reused so the values this login
            // puts in the session can be read from home.
            var right = (RedirectToRouteResult)home.Login(Form("email", admin.Email, "password", "secret"));
            Assert.Equal("Admin", right.RouteValues["controller"]);
            Assert.Equal("Index", right.RouteValues["action"]);
            Assert.Equal("Ann", home.Session["admin_name"]);
            Assert.Equal(admin.Id, home.Session["admin_id"]);
        }

        // Runs the authorization filters of an action as MVC does before the action.
        static ActionResult Authorize(Controller controller, string action)
        {
            // Type.GetMethod(string) throws AmbiguousMatchException when more than one public
            // method has the action's name, so this helper suits actions without overloads.
            var descriptor = new ReflectedActionDescriptor(controller.GetType().GetMethod(action), action, new ReflectedControllerDescriptor(controller.GetType()));
            var context = new AuthorizationContext(controller.ControllerContext, descriptor);
            // Filters come from every registered provider, whether global, controller attribute or
            // action attribute; those that are not authorization filters are skipped. A null
            // result means that none of them redirected.
            foreach (Filter filter in FilterProviders.Providers.GetFilters(controller.ControllerContext, descriptor))
            {
                (filter.Instance as IAuthorizationFilter)?.OnAuthorization(context);
            }
            return context.Result;
        }

        [Fact]
        public void Only_the_login_form_and_the_first_sign_up_are_open_without_a_login()
        {
            // With the Admin table empty, sign-up counts as the first one, and Login_Filter lets
            // it through without a session.
            new Database1Entities().Database.ExecuteSqlCommand("DELETE FROM Admin");
            Assert.Null(Authorize(Serve(new HomeController()), "Index"));
            Assert.Null(Authorize(Serve(new AdminController()), "Sign_Up"));
            Admin admin = Sign_Up("pw");
            // Now that one admin exists, Sign_Up without a session is redirected to the login
            // form.
            var closed = (RedirectToRouteResult)Authorize(Serve(new AdminController()), "Sign_Up");
            Assert.Equal(new object[] { "Home", "Index" }, new[] { closed.RouteValues["controller"], closed.RouteValues["action"] });
            Assert.NotNull(Authorize(Serve(new AtlanticController()), "List_Invoice"));
            Assert.NotNull(Authorize(Serve(new BrotherController()), "List_Invoice"));
            var logged_in = Serve(new BrotherController());
            // An admin_id in the session is what the filter looks for, so setting it stands in for
            // a login.
            logged_in.Session["admin_id"] = admin.Id;
            Assert.Null(Authorize(logged_in, "List_Invoice"));
        }

        [Fact]
        public void Index_gives_the_admins_and_both_companies_invoices()
        {
            Admin admin = Sign_Up("pw");
            var index = (ViewResult)Serve(new AdminController()).Index();
            Assert.Contains((List<Admin>)index.ViewBag.admin, x => x.Id == admin.Id);
            Assert.IsType<List<Atlantic_Invoice>>(index.ViewBag.atlantic);
            Assert.IsType<List<Brother_Invoice>>(index.ViewBag.brother);
        }

        [Fact]
        public void Edit_Sign_Up_Admin_saves_the_fields_and_keeps_Created_At()
        {
            Admin admin = Sign_Up("pw");
            // The empty phone checks that a blank field is saved as an empty string.
            var result = (RedirectToRouteResult)Serve(new AdminController()).Edit_Sign_Up_Admin(admin.Id, Form("name", "Bob", "email", admin.Email, "password", "pw2", "cnic", "1", "address", "Hill", "phone", ""));
            Assert.Equal("List_Admin", result.RouteValues["action"]);
            Admin edited = new Admin_Service().find(admin.Id);
            Assert.Equal(new[] { "Bob", "Hill", "" }, new[] { edited.Name, edited.Address, edited.Phone_No });
            Assert.Equal(1, new Admin_Service().checkLogin(admin.Email, "pw2").status);
            // This form has a blank password, and the next check shows that the old password pw2
            // still logs in.
            Serve(new AdminController()).Edit_Sign_Up_Admin(admin.Id, Form("name", "Bob", "email", admin.Email, "password", ""));
            Assert.Equal(1, new Admin_Service().checkLogin(admin.Email, "pw2").status);
            // edited was read before the second edit, so these lines compare the first edit's
            // timestamps with those from sign-up.
            Assert.Equal(admin.Created_At, edited.Created_At);
            Assert.True(edited.Updated_At > admin.Created_At);
        }

        [Fact]
        public void Delete_Admin_takes_the_admin_off_the_list()
        {
            Admin admin = Sign_Up("pw");
            var controller = Serve(new AdminController());
            controller.Delete_Admin(admin.Id);
            Assert.DoesNotContain((List<Admin>)((ViewResult)controller.List_Admin()).Model, x => x.Id == admin.Id);
            // checkLogin gives status 1 for a good login in the edit test; after deletion it gives
            // 0.
            Assert.Equal(0, new Admin_Service().checkLogin(admin.Email, "pw").status);
        }
    }
}
