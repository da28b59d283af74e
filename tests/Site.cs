/*
 * Supplies what the site would give a controller: a fake HTTP context whose request reports a
 * fixed referring URL and whose session is an in-memory dictionary, plus forms built from
 * name/value pairs. Parallel runs are off, so tests that share the database and MVC's static
 * tables run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Atlantic_Project.Tests
{
    // Calls the controllers as the site does: a posted form, and a context that gives the
    // referring page and the session.
    public abstract class Site
    {
        protected Site()
        {
            // A connection string that uses |DataDirectory| then resolves to the test output
            // folder.
            AppDomain.CurrentDomain.SetData("DataDirectory", AppDomain.CurrentDomain.BaseDirectory);
        }

        public static T Serve<T>(T controller) where T : Controller
        {
            // Each call gives the controller a new context, and so a new, empty session, with no
            // route values.
            controller.ControllerContext = new ControllerContext(new Fake_Context("~/"), new RouteData(), controller);
            return controller;
        }

        public static FormCollection Form(params string[] fields)
        {
            var form = new FormCollection();
            // Fields come in name, value pairs; an odd count makes fields[i + 1] throw
            // IndexOutOfRangeException on the last name.
            for (int i = 0; i < fields.Length; i += 2)
            {
                form.Add(fields[i], fields[i + 1]);
            }
            return form;
        }
    }

    public class Fake_Context : HttpContextBase
    {
        readonly Fake_Request request;
        readonly Fake_Session session = new Fake_Session();

        public Fake_Context(string path)
        {
            request = new Fake_Request(path);
        }

        public override HttpRequestBase Request => request;
        public override HttpSessionStateBase Session => session;
    }

    public class Fake_Request : HttpRequestBase
    {
        readonly string path;

        public Fake_Request(string path)
        {
            this.path = path;
        }

        public override Uri UrlReferrer => new Uri("http://localhost/Referrer");
        public override string AppRelativeCurrentExecutionFilePath => path;
        public override string PathInfo => "";
    }

    public class Fake_Session : HttpSessionStateBase
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public override object this[string name]
        {
            // A missing key gives null, which is what the login filter's check on admin_id looks
            // for.
            get { return values.TryGetValue(name, out object value) ? value : null; }
            set { values[name] = value; }
        }
    }
}
