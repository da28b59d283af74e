/*
 * Runs Application_Start as the host would, then checks that the HandleError filter is registered
 * and that the default route matches both the site root and a controller/action/id path.
 */
using System.Reflection;
using System.Web.Mvc;
using System.Web.Routing;
using Xunit;

namespace Atlantic_Project.Tests
{
    public class Start_Tests
    {
        [Fact]
        public void Application_Start_registers_the_error_filter_and_the_default_route()
        {
            // The instance is made without running a constructor, since only the static
            // registrations that the method makes are checked.
            typeof(MvcApplication).GetMethod("Application_Start", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(MvcApplication)), null);
            Assert.Contains(GlobalFilters.Filters, x => x.Instance is HandleErrorAttribute);
            RouteData home = RouteTable.Routes.GetRouteData(new Fake_Context("~/"));
            Assert.Equal(new object[] { "Home", "Index" }, new[] { home.Values["controller"], home.Values["action"] });
            RouteData print = RouteTable.Routes.GetRouteData(new Fake_Context("~/Brother/Print_Invoice/7"));
            Assert.Equal(new object[] { "Brother", "Print_Invoice", "7" }, new[] { print.Values["controller"], print.Values["action"], print.Values["id"] });
        }
    }
}
