/*
 * OWIN startup: Configuration calls ConfigureAuth, which enables cookie authentication of type
 * "ApplicationCookie" with /Account/Login as the login path. It then registers an external sign-in
 * cookie.
 */
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.Owin;
using Microsoft.Owin;
using Microsoft.Owin.Security.Cookies;
using Owin;

namespace Atlantic_Project
{
    public class Startup
    {
        public void ConfigureAuth(IAppBuilder app)
        {
            app.UseCookieAuthentication(new CookieAuthenticationOptions
            {
                AuthenticationType = "ApplicationCookie",
                LoginPath = new PathString("/Account/Login")
            });
            app.UseExternalSignInCookie("ExternalCookie");
        }

        public void Configuration(IAppBuilder app)
        {
            ConfigureAuth(app);
        }
    }
}
