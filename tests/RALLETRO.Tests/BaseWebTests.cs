using System;
using System.Linq;
using System.Web;
using WELMEVEXDAL;
using Xunit;

namespace RALLETRO.Tests
{
    [Collection("Database")]
    public class BaseWebTests
    {
        [Fact]
        public void ResultsMessageIsKeptAndRegisteredAsScript()
        {
            AspNetHost.BeginRequest();
            var page = new BaseWeb();
            // Registered client script blocks render inside the form, so a form is needed for
            // RenderControl to emit them.
            page.Controls.Add(new System.Web.UI.HtmlControls.HtmlForm());
            // The description's single quote becomes a double quote and its trailing CR/LF is
            // dropped. The title's backslashes are doubled only in the rendered script.
            page.ShowResultsMessage(BaseWeb.ErrorMessage, @"Error in C:\Upload\", new Exception("Can't save\r\n"));
            Assert.Equal(("E", @"Error in C:\Upload\", "Can\"t save"), (page.Messagetype, page.Messagetitle, page.Messagedescription));
            Assert.True(page.ClientScript.IsClientScriptBlockRegistered(typeof(BaseWeb), "MsgScript"));
            var html = new System.IO.StringWriter();
            page.RenderControl(new System.Web.UI.HtmlTextWriter(html));
            Assert.Contains(@"strMessage_title = 'Error in C:\\Upload\\'; strMessage_Desc = 'Can\""t save';", html.ToString());
        }

        [Fact]
        public void HelpContentIsReturnedAndKeptInTheSession()
        {
            AspNetHost.BeginRequest();
            // Saving help item 3 first gives the lookup known content. It comes back wrapped in a
            // div, and its name and video path go into the session.
            new ezSmartSiteWizard().UpdateHelpContentbyHelpID(3, "<p>Start here</p>", "start.flv");
            Assert.Equal("<div><p>Start here</p></div>", BaseWeb.GetHelpcontentbyHelpID("3"));
            var session = HttpContext.Current.Session;
            Assert.Equal("Lite Getting Started", session["HelpName"]);
            Assert.Contains("file=HelpVideos/3/start.flv", (string)session["Helpvideo"]);
        }

        [Fact]
        public void HelpItemsAreSearchedByName()
        {
            Assert.Contains("Create a Bulletin", BaseWeb.GetHelpItems("Create", false));
        }

        [Fact]
        public void ServerSidefillCountsUnreadMessagesAndTips()
        {
            var irhm = new IRHMServiceBLL();
            var (userID, profileID) = DatabaseFixture.NewProfile();
            var (tipsUserID, tipsProfileID) = DatabaseFixture.NewProfile();
            // "" when nothing is unread. "M.n" counts unread messages, "T.n" unread tips, and
            // "MT.m.t" both. Read tips are not counted.
            Assert.Equal("", BaseWeb.ServerSidefill($"{userID}"));
            irhm.SendEmail("office@example.test", "Noise", "Loud party", "Sam", "5550101", "sam@example.test", $"{profileID}", $"{userID}", "Android", "", 0, 0, "");
            Assert.Equal("M.1", BaseWeb.ServerSidefill($"{userID}"));

            const string tip = "INSERT INTO T_AppMessages (UserModule_ID, Profile_ID, User_ID, Message_Type, Message, IsRead) VALUES (0, @profileID, @userID, 1, 'Tip', 0), (0, @profileID, @userID, 1, 'Read tip', 1)";
            DataAccess.ExecuteNonQuery(tip, new { userID, profileID });
            DataAccess.ExecuteNonQuery(tip, new { userID = tipsUserID, profileID = tipsProfileID });
            Assert.Equal("MT.1.1", BaseWeb.ServerSidefill($"{userID}"));
            Assert.Equal("T.1", BaseWeb.ServerSidefill($"{tipsUserID}"));
        }

        [Fact]
        public void PageMethodsReorderCallItemsAndQueueASilentPush()
        {
            AspNetHost.BeginRequest();
            var addOn = new AddOnBLL();
            var (userID, profileID) = DatabaseFixture.NewProfile();
            int moduleID = new CommonBLL().InsertUserCustomModules(profileID, userID, userID, 0, "", "Calls", true, DateTime.Now, DateTime.Now, DateTime.Now.AddYears(1), "", true, "PrivateCallAddOns", "Free");
            Func<string, int> item = title => addOn.InsertUpdateCallIndexData(0, profileID, userID, title, "", "5550100", false, "", "", false, "", "", false, "", "", false, false, true,
                userID, userID, moduleID, false, true, false, "", "", "", "", "", true, false, false, false);
            int a = item("Dispatch"), b = item("Front Desk"), c = item("Records");
            Func<string> order = () => string.Join(",", addOn.GetAllCallIndexAddOnsByorder(moduleID).Rows.Cast<System.Data.DataRow>().Select(r => r["Custom_ID"]));

            // Without UserID and ProfileID in the session the reorder fails and the stored order
            // is unchanged.
            Assert.Equal("failed", BaseWeb.UpdateCallItemsOrder($"{c},{a},{b}"));
            Assert.Equal($"{a},{b},{c}", order());
            HttpContext.Current.Session["UserID"] = userID;
            HttpContext.Current.Session["ProfileID"] = profileID;
            Assert.Equal("success", BaseWeb.UpdateCallItemsOrder($"{c},{a},{b}"));
            Assert.Equal($"{c},{a},{b}", order());
            Assert.Equal("success", BaseWeb.UpdatePublicCallItemsOrder($"{b},{c},{a}"));
            Assert.Equal($"{b},{c},{a}", order());
            // C_USER_ID is recorded as Modify_User for this reorder instead of the session UserID.
            HttpContext.Current.Session["C_USER_ID"] = $"{userID + 1000}";
            Assert.Equal("success", BaseWeb.UpdatePSCItemsOrder($"{a},{b},{c}"));
            Assert.Equal($"{a},{b},{c}", order());
            Assert.Equal(userID + 1000, DataAccess.ExecuteScalar("SELECT Modify_User FROM T_CallIndexItems WHERE Custom_ID=@a", new { a }));
            Assert.Equal("failed", BaseWeb.UpdatePSCItemsOrder("x"));

            // Each successful reorder queues one unsent "OrderNumberUpdate" push named after its
            // module, in call order.
            Assert.Equal("PrivateCallAddOns,PublicCallAddOns,PrivateSmartConnectCallAddOns", DataAccess.ExecuteScalar("SELECT GROUP_CONCAT(Module_Name ORDER BY SilentPush_ID) FROM T_SilentPushMessages"
                + " WHERE Profile_ID=@profileID AND Message_Type='OrderNumberUpdate' AND IsSent=0", new { profileID }));
        }
    }
}
