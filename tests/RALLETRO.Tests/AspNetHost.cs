using System;
using System.IO;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;

namespace RALLETRO.Tests
{
    /// <summary>
    /// The host's part that ASP.NET plays for a page: an application rooted at the test folder, and a request with a session
    /// </summary>
    public static class AspNetHost
    {
        /// <summary>
        /// Maps every virtual path into the test output folder, with "/" as the application's
        /// virtual root. Response output goes to a discarded StringWriter.
        /// </summary>
        private class WorkerRequest : SimpleWorkerRequest
        {
            private readonly string appPath;

            public WorkerRequest(string appPath, string page) : base("/", appPath, page, "", new StringWriter())
            {
                this.appPath = appPath;
            }

            public override string MapPath(string virtualPath)
            {
                // Without TrimStart, Path.Combine would treat "/x" as rooted and drop appPath.
                return Path.Combine(appPath, virtualPath.TrimStart('/'));
            }
        }

        static AspNetHost()
        {
            // Runs once per AppDomain, before any request, so invoice uploads have a folder to
            // write to.
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Upload", "Invoices"));
        }

        public static HttpContext BeginRequest(string page = "Default.aspx")
        {
            string appPath = AppDomain.CurrentDomain.BaseDirectory;
            // These AppDomain values must be set before HttpContext is constructed.
            AppDomain.CurrentDomain.SetData(".appPath", appPath);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".:!MonoAspNetHostedApp!:.", "yes");
            var context = new HttpContext(new WorkerRequest(appPath, page));
            // A new session id is used for each request. The session is InProc with a 20-minute
            // timeout and is writable.
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer(Guid.NewGuid().ToString("N"), new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            // Static page methods read HttpContext.Current.Session, so they see this request's
            // session.
            HttpContext.Current = context;
            return context;
        }

        /// <summary>
        /// Puts a template or upload where the site keeps it, under the application's root
        /// </summary>
        public static void WriteSiteFile(string path, string text)
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text);
        }
    }
}
