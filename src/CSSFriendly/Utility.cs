/*
 * Adds the AdapterUtils.js script to an ASP.NET page, keyed by the Utility type name, so repeated
 * calls on one page register it only once.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace CSSFriendly
{
    public class Utility
    {
        public Utility()
        {
        }
        public static void RegisterScripts(Page page) {
            Utility utils = new Utility();
            // ResolveUrl turns the app-root "~/" path into a URL the browser can load.
            page.ClientScript.RegisterClientScriptInclude(utils.GetType(), utils.GetType().ToString(), page.ResolveUrl("~/Scripts/AdapterUtils.js"));
        }
    }
}
