// Stand-in for the OWIN packages that are not to be had here (Owin, Microsoft.Owin,
// Microsoft.Owin.Security.Cookies, Microsoft.Owin.Host.SystemWeb, Microsoft.AspNet.Identity.Owin):
// only what the site's Startup uses. Nobody signs in through OWIN here, so the Use... extensions
// keep what they are given on the app builder; the host part runs Startup.Configuration at start.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Web;
using System.Web.Compilation;

[assembly: PreApplicationStartMethod(typeof(Microsoft.Owin.Host.SystemWeb.OwinStartup), "Initialize")]

namespace Owin
{
    public interface IAppBuilder
    {
        IDictionary<string, object> Properties { get; }
    }

    public static class CookieAuthenticationExtensions
    {
        public static IAppBuilder UseCookieAuthentication(this IAppBuilder app, Microsoft.Owin.Security.Cookies.CookieAuthenticationOptions options)
        {
            app.Properties["CookieAuthentication"] = options;
            return app;
        }
    }
}

namespace Microsoft.Owin
{
    public struct PathString
    {
        public PathString(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }
}

namespace Microsoft.Owin.Security.Cookies
{
    public class CookieAuthenticationOptions
    {
        public string AuthenticationType { get; set; }
        public PathString LoginPath { get; set; }
    }
}

namespace Microsoft.AspNet.Identity
{
    public static class DefaultAuthenticationTypes
    {
        public const string ApplicationCookie = "ApplicationCookie";
        public const string ExternalCookie = "ExternalCookie";
    }
}

namespace Microsoft.AspNet.Identity.Owin
{
    public static class AppBuilderExtensions
    {
        public static void UseExternalSignInCookie(this global::Owin.IAppBuilder app, string externalAuthenticationType)
        {
            app.Properties["ExternalSignInCookie"] = externalAuthenticationType;
        }
    }
}

namespace Microsoft.Owin.Builder
{
    public class AppBuilder : global::Owin.IAppBuilder
    {
        public IDictionary<string, object> Properties { get; } = new Dictionary<string, object>();
    }
}

namespace Microsoft.Owin.Host.SystemWeb
{
    public static class OwinStartup
    {
        // The package's convention: the class Startup in the namespace named after the web assembly.
        public static void Initialize()
        {
            foreach (Assembly assembly in BuildManager.GetReferencedAssemblies())
            {
                Type startup = assembly.GetType(assembly.GetName().Name + ".Startup");
                if (startup != null)
                {
                    startup.GetMethod("Configuration").Invoke(Activator.CreateInstance(startup), new object[] { new Builder.AppBuilder() });
                }
            }
        }
    }
}
