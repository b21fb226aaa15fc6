/*
 * Inside a hosted request, checks that RegisterScripts registers the adapter's script include on a
 * page, keyed by the Utility type's name, and that the configuration defines DataAccess's
 * connection string.
 */
using System.Web.UI;
using Xunit;

namespace RALLETRO.Tests
{
    public class CSSFriendlyUtilityTests
    {
        [Fact]
        public void AdapterScriptIsIncludedOncePerPage()
        {
            AspNetHost.BeginRequest();
            var page = new Page { AppRelativeVirtualPath = "~/Default.aspx" };
            CSSFriendly.Utility.RegisterScripts(page);
            Assert.True(page.ClientScript.IsClientScriptIncludeRegistered(typeof(CSSFriendly.Utility), typeof(CSSFriendly.Utility).ToString()));
            Assert.NotNull(System.Configuration.ConfigurationManager.ConnectionStrings[WELMEVEXDAL.DataAccess.ConnectionName]);
        }
    }
}
