using Atlantic_Project.Services;
using System.Web.Mvc;
using System.Web.Routing;

namespace Atlantic_Project
{
    // Sends a visitor whom Home/Login has not given an admin_id to the login form. Sign up stays
    // open while there is no admin, so that the first one can be made.
    public class Login_Filter : FilterAttribute, IAuthorizationFilter
    {
        public void OnAuthorization(AuthorizationContext filterContext)
        {
            if (filterContext.HttpContext.Session["admin_id"] == null && !(filterContext.ActionDescriptor.ActionName.StartsWith("Sign_Up") && new Admin_Service().listOfAllAdmins().Count == 0))
            {
                filterContext.Result = new RedirectToRouteResult(new RouteValueDictionary(new { controller = "Home", action = "Index" }));
            }
        }
    }
}
