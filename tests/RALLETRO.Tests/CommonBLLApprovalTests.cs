/*
 * Exercises CommonBLL's permission checks, approval and representation mails, content quoting,
 * domain parsing, text and date helpers, and SMS invitations, with AgencyBLL granting the
 * permissions. Mail is caught by the local SmtpListener, whose Received list the tests read under
 * a lock on the list itself. Mail templates are written as site files under EmailContent plus the
 * domain, and NewVertical inserts the configuration rows that mails read for their root path,
 * sender, display name and SMTP server.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using WELMEVEXDAL;
using Xunit;

namespace RALLETRO.Tests
{
    [Collection("Database")]
    public class CommonBLLApprovalTests
    {
        private readonly CommonBLL common = new CommonBLL();
        private readonly AgencyBLL agency = new AgencyBLL();

        /// <summary>
        /// xUnit builds a new instance for each test, so the listener is started before every test
        /// in this class.
        /// </summary>
        public CommonBLLApprovalTests()
        {
            SmtpListener.Start();
        }

        /// <summary>
        /// Single throws unless exactly one received message has this subject, so callers make
        /// their subjects unique with a GUID.
        /// </summary>
        private static SmtpListener.Mail SentMail(string subject)
        {
            lock (SmtpListener.Received)
                return SmtpListener.Received.Single(m => m.Data.Contains("Subject: " + subject));
        }

        /// <summary>
        /// The domain is joined without a separator, so domain "uspdhubcom" gives the folder
        /// "EmailContentuspdhubcom".
        /// </summary>
        private static void Template(string domain, string name, string text)
        {
            AspNetHost.WriteSiteFile("EmailContent" + domain + "/" + name, text);
        }

        /// <summary>
        /// The mail assertions compare recipients with this login name.
        /// </summary>
        private static string Username(int userID) => (string)DataAccess.ExecuteScalar("SELECT Username FROM T_Users WHERE User_ID=@userID", new { userID });

        /// <summary>
        /// Appending SELECT LAST_INSERT_ID() makes one round trip return the new row's ID.
        /// Convert.ToInt32 handles whatever numeric type ExecuteScalar boxes.
        /// </summary>
        private static int Insert(string sql, object values) => Convert.ToInt32(DataAccess.ExecuteScalar(sql + "; SELECT LAST_INSERT_ID();", values));

        /// <summary>
        /// A vertical whose pages run on www.{name}.com, with the configuration rows that the mails read
        /// </summary>
        private static string NewVertical()
        {
            string name = "v" + Guid.NewGuid().ToString("N").Substring(0, 10);
            DataAccess.ExecuteNonQuery("INSERT INTO T_Verticals (Vertical_Name, Domain_Name) VALUES (@domain, @host); SET @id=LAST_INSERT_ID();"
                + " INSERT INTO T_VerticalConfigs (Vertical_ID, Config_Type, Name, Value) VALUES (@id, 'Paths', 'RootPath', 'http://localhost/app'), (@id, 'EmailAccounts', 'EmailInfo', 'info@localhost.test'),"
                + " (@id, 'VerticalNames', 'NameForDisplay', 'Metro Apps'), (@id, 'SMTPServer', 'SmtpServerName', '127.0.0.1'), (@id, 'SMTPServer', 'SmtpServerCr', '52ebc4jrSo7u2NkOH11fNw==')",
                new { domain = name + "com", host = name + ".com" });
            return name;
        }

        [Fact]
        public void PermissionsGrantOnlyTheirPages()
        {
            var (ownerID, profileID) = DatabaseFixture.NewProfile();
            var (associateID, _) = DatabaseFixture.NewProfile();
            // The EventCalendar page is granted to the associate, with the owner as grantor.
            agency.InsertUserPermissionDetails(ownerID, "EventCalendar", 1, 0, associateID, false, ownerID);
            // The access check is expected to match the granted page by its spaced name "Event
            // Calendar". An ungranted page gives false, and so does the owner, who received no
            // grant.
            Assert.True(common.GetPermissionAccess(associateID, "Event Calendar"));
            Assert.False(common.GetPermissionAccess(associateID, "Bulletins"));
            Assert.False(common.GetPermissionAccess(ownerID, "Event Calendar"));
            DataTable granted = agency.GetPermissionsById(associateID);
            // A lower-case page name still yields 1 from the granted rows, and an ungranted page
            // yields 0.
            Assert.Equal((1, 0), (common.GetPrevilages(granted, "event calendar"), common.GetPrevilages(granted, "contacts")));

            int moduleID = Insert("INSERT INTO T_UserCustomModules (Profile_ID, User_ID, TabName, ButtonType) VALUES (@profileID, @ownerID, 'Lost Pets', 'AddOn')", new { profileID, ownerID });
            // The add-on permission refers to the custom module by its ID. The Bulletins
            // permission passes no module, and its second flag is true.
            agency.InsertUpdateUserPermissions(profileID, ownerID, moduleID, true, false, false, associateID, "AddOn", ownerID);
            agency.InsertUpdateUserPermissions(profileID, ownerID, null, true, true, false, associateID, "Bulletins", ownerID);
            // The expected letters are "A" for the add-on tab, "P" for Bulletins, and an empty
            // string for a page with no permission.
            Assert.Equal(("A", "P", ""), (common.returnUserPermission(associateID, 0, "Lost Pets"), common.returnUserPermission(associateID, 0, "Bulletins"),
                common.returnUserPermission(associateID, 0, "Surveys")));
        }

        [Fact]
        public void AuthorNotificationGoesToTheAdminAndPublishersAndTheVerdictToTheAuthor()
        {
            var context = AspNetHost.BeginRequest();
            // CreateDomainUrl is expected to store the vertical's domain and configured root path
            // in the session, and to return the domain whose template folder is written next.
            string name = NewVertical(), domain = common.CreateDomainUrl("http://www." + name + ".com/Login.aspx");
            Assert.Equal((name + "com", "http://localhost/app"), (context.Session["VerticalDomain"], context.Session["RootPath"]));
            foreach (var (file, text) in new[] { ("CommonNotes.txt", "<div>#msgBody#</div>"), ("AuthorNotification.txt", "#Username# wrote a #Type#: #ContentBody# #Link1#"),
                ("RejectedNotification.txt", "#Title# was rejected by #Username# (#Initiails#): #Remarks#"), ("Representation.txt", "##FirstName##, your representative at ##DomainName## serves ##ProfileName##") })
                Template(domain, file, text);

            var (ownerID, profileID) = DatabaseFixture.NewProfile("Metro PD");
            var (authorID, _) = DatabaseFixture.NewProfile();
            var (publisherID, _) = DatabaseFixture.NewProfile();
            // The author gets only the first flag. The publisher also gets the second flag, which
            // makes them a recipient of the author notification.
            agency.InsertUpdateUserPermissions(profileID, ownerID, null, true, false, false, authorID, "Bulletins", ownerID);
            agency.InsertUpdateUserPermissions(profileID, ownerID, null, true, true, false, publisherID, "Bulletins", ownerID);
            // The tab name is unique per run, so the subject filters below match only this test's
            // mails.
            string tab = "Alerts " + Guid.NewGuid().ToString("N");
            Insert("INSERT INTO T_UserCustomModules (Profile_ID, User_ID, TabName, ButtonType) VALUES (@profileID, @ownerID, @tab, 'Bulletins')", new { profileID, ownerID, tab });
            int bulletinID = Insert("INSERT INTO T_Bulletins (Profile_ID, User_ID, Bulletin_Title, Bulletin_HTML) VALUES (@profileID, @ownerID, 'Road closed', '<p>Main St closed</p>')", new { profileID, ownerID });

            // The current user in the session is the author when notifications are sent.
            context.Session["C_USER_ID"] = authorID;
            Assert.Equal("SUCCESS", common.SendAuthorNotifications(Username(authorID), bulletinID, "Bulletin", ownerID, Username(ownerID), "Bulletins", domain));
            SmtpListener.Mail[] sent;
            lock (SmtpListener.Received)
                sent = SmtpListener.Received.Where(m => m.Data.Contains("Subject: " + tab + " Created By Pat Lee")).ToArray();
            // Two single-recipient mails are expected, owner first and publisher second. The body
            // takes the type from the tab name, the body from the bulletin HTML, and #Link1#
            // becomes a link to the approval page under the vertical's root path.
            Assert.Equal(new[] { Username(ownerID), Username(publisherID) }, sent.Select(m => m.Recipients.Single()));
            Assert.Contains("wrote a " + tab + ": <p>Main St closed</p> <a href='http://localhost/app/ApprovalProcess.aspx?TID=", sent[0].Data);

            // A rejection goes to the author and then the owner. The remarks are followed by <BR>,
            // and the rejection text is wrapped in the CommonNotes template through its #msgBody#.
            Assert.Equal("SUCCESS", common.SendApproveEmailToAuthor("Chief Ray", bulletinID, "Bulletin", ownerID, authorID, "Bulletins", domain, "Road closed", "Wrong date", "CR",
                (int)ApprovalProcessTypes.Rejected, publisherID));
            var verdict = SentMail(tab + " Rejected By Pat Lee");
            Assert.Equal(new[] { Username(authorID), Username(ownerID) }, verdict.Recipients);
            Assert.Contains("<div>Road closed was rejected by Chief Ray (CR): Wrong date<BR></div>", verdict.Data);

            // This template uses ##Name## markers. The expected text shows the vertical's display
            // name and the owner's profile name filled in.
            common.SendRepresentationEmail(profileID, domain);
            lock (SmtpListener.Received)
                Assert.Contains("Pat, your representative at Metro Apps serves Metro PD", SmtpListener.Received.Single(m => m.Recipients.Contains(Username(ownerID)) && m.Data.Contains("Representative")).Data);
        }

        [Fact]
        public void EachContentTypeIsQuotedUnderItsOwnTab()
        {
            var (userID, profileID) = DatabaseFixture.NewProfile();
            var values = new { userID, profileID };
            int updateID = Insert("INSERT INTO T_BusinessUpdates (Profile_ID, User_ID, UpdateTitle, UpdatedText) VALUES (@profileID, @userID, 'Hours', 'Open late')", values);
            int eventID = Insert("INSERT INTO T_Events (Profile_ID, User_ID, EventTitle, EventDesc, EventStartDate, EventEndDate) VALUES (@profileID, @userID, 'Fair', 'Bring kids', '2026-03-01 09:00', '2026-03-01 17:30')", values);
            int moduleID = Insert("INSERT INTO T_UserCustomModules (Profile_ID, User_ID, TabName, ButtonType) VALUES (@profileID, @userID, 'Sports Days', 'CalendarAddOn')", values);
            int itemID = Insert("INSERT INTO T_CalendarAddOnItems (UserModule_ID, Profile_ID, User_ID, EventTitle, EventDesc) VALUES (@moduleID, @profileID, @userID, 'Final', 'Cup final')", new { moduleID, profileID, userID });

            // An update yields its text. An event yields a labelled block whose times use a
            // 12-hour clock, so 17:30 shows as 05:30 PM.
            Assert.Equal("Open late", common.GetAuthorContent("Update", updateID, userID));
            Assert.Equal("<br />Event Name:Fair<br /><br />Event Start Date:Mar 01 2026 09:00 AM<br /><br />Event End Date:Mar 01 2026 05:30 PM<br /><br />Bring kids", common.GetAuthorContent("Event", eventID, userID));
            Assert.Equal("Cup final", common.GetAuthorContent("calendar addon", itemID, userID));
            // A calendar add-on item is expected to report its module's tab name. An update
            // reports the fallback "Content" passed as the last argument.
            Assert.Equal(("Sports Days", "Content"), (common.GetAuthotTabName("calendar addon", itemID, userID, "Content"), common.GetAuthotTabName("Update", updateID, userID, "Content")));
        }

        [Fact]
        public void DomainHelpersTakeTheSiteNameAndUnreachableLookupsReturnAsWritten()
        {
            AspNetHost.BeginRequest();
            // All three helpers are expected to drop the subdomain and path. The first two also
            // drop the dots, giving "uspdhubcom", while GetDomainUrlWithOut drops the top-level
            // domain too, giving "uspdhub".
            Assert.Equal(("uspdhubcom", "uspdhubcom", "uspdhub"), (common.CreateAdminDomain("https://admin.uspdhub.com/Login.aspx"), common.CreateDomainUrlString("http://www.uspdhub.com"),
                common.GetDomainUrlWithOut("http://www.uspdhub.com")));
            // An IP lookup that cannot be resolved is expected to give null, and a reverse geocode
            // that cannot be resolved an empty string.
            Assert.Null(common.GetLocation("203.0.113.9"));
            Assert.Equal("", common.GetAddressByLatitude_Longitude("39.80", "-89.64"));
        }

        [Fact]
        public void TextAndDateHelpers()
        {
            Assert.Matches("^[A-Z0-9]{6}$", common.GenerateRandomPassword());
            // Tags are stripped, the apostrophe and &nbsp; each become a space, and &amp; becomes
            // "and", which leaves two spaces before "and".
            Assert.Equal("Tom s  and Co", common.ReplaceSpecialCharacter("<b>Tom's</b>&nbsp;&amp; Co"));
            // Empty paragraphs and leading breaks are dropped, & becomes "and", and the text stops
            // at the next <br>, so "Detour" is lost.
            Assert.Equal("Main and 5th closed", common.GetSocialDescription("<p>&nbsp;</p><BR>Main & 5th closed<br>Detour"));
            // Twenty nine-letter words joined by spaces make 199 characters. The result is cut to
            // 140 characters, which are 14 words of ten characters each, so the last character is
            // the space after the fourteenth word.
            string longText = common.GetSocialDescription(string.Join(" ", Enumerable.Repeat("abcdefghi", 20)));
            Assert.Equal((140, ' '), (longText.Length, longText.Last()));
            // Only letters, digits and the dot survive RemoveSpecialCharacters. In
            // MakeValidFileName the slash becomes an underscore while the semicolon and the comma
            // are removed.
            Assert.Equal(("Roadclosed5.pdf", "a_bcd.txt"), (common.RemoveSpecialCharacters("Road-closed #5.pdf"), common.MakeValidFileName("a/b;c,d.txt")));
            // A midnight start or end prints as "(All day)", and a start with a time of day prints
            // that time.
            Assert.Equal("Mar 01 2026 (All day)", common.GetEventAdjustDate(new DateTime(2026, 3, 1), new DateTime(2026, 3, 1)));
            Assert.Equal("Mar 01 2026 09:30 AM to Mar 02 2026 (All day)", common.GetEventAdjustDate(new DateTime(2026, 3, 1, 9, 30, 0), new DateTime(2026, 3, 2)));

            var (_, profileID) = DatabaseFixture.NewProfile();
            // A new profile is expected to follow Pacific time. Each comparison allows five
            // seconds of drift between the two clock reads.
            Assert.InRange(common.ConvertToUserTimeZone(profileID) - TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.UtcNow, "Pacific Standard Time"), TimeSpan.FromSeconds(-5), TimeSpan.FromSeconds(5));
            DataAccess.ExecuteNonQuery("UPDATE T_Profiles SET Time_ZoneId='AUS Eastern Standard Time' WHERE Profile_ID=@profileID", new { profileID });
            Assert.InRange(common.ConvertToUserTimeZone(profileID) - TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.UtcNow, "AUS Eastern Standard Time"), TimeSpan.FromSeconds(-5), TimeSpan.FromSeconds(5));
            DataAccess.ExecuteNonQuery("UPDATE T_Profiles SET Time_ZoneId='India Standard Time' WHERE Profile_ID=@profileID", new { profileID });
            // India Standard Time is checked against a fixed offset of UTC plus 330 minutes, that
            // is 5 hours 30 minutes.
            Assert.InRange(common.ConvertToUserTimeZone(profileID) - DateTime.UtcNow.AddMinutes(330), TimeSpan.FromSeconds(-5), TimeSpan.FromSeconds(5));
            // In December the conversion is expected to move 17:00 back eight hours to 09:00.
            Assert.Equal(new DateTime(2026, 12, 10, 9, 0, 0), common.ConvertUserTimeZoneToPST(new DateTime(2026, 12, 10, 17, 0, 0)));

            // Package settings are read from the session as XML attributes. A missing attribute
            // counts as false, like "IsForms" here.
            AspNetHost.BeginRequest().Session["PackageSettings"] = "<Settings IsSurveys=\"true\" IsSMS=\"false\" />";
            Assert.Equal((true, false, false), (common.IsPackageIncludeSetting("IsSurveys"), common.IsPackageIncludeSetting("IsSMS"), common.IsPackageIncludeSetting("IsForms")));
        }

        [Fact]
        public void InvitationSmsIsSentThroughTwilioAndLogged()
        {
            var context = AspNetHost.BeginRequest();
            context.Session["VerticalDomain"] = "uspdhubcom";
            Template("uspdhubcom", "PrivateModuleSMSInvitation.txt", "#ProfileName# invites you: #InstallationLink# #SetupLink#");
            Template("uspdhubcom", "PrivateSCSMSInvitation.txt", "Join #ProfileName#: #InstallationLink#");
            var (userID, profileID) = DatabaseFixture.NewProfile("Springfield PD");
            DataAccess.ExecuteNonQuery("UPDATE T_Profiles SET Country_Code='+1', App_Name='SpringfieldPD' WHERE Profile_ID=@profileID;"
                + " INSERT INTO T_AppStoreDetails (Profile_ID, User_ID, App_DisplayName, Store_Type, Store_Url) VALUES (@profileID, @userID, 'Springfield PD', 'Android', 'http://localhost/store/spd')", new { profileID, userID });

            // A random seven-digit number keeps the recipient unique. A space is inserted after
            // the third digit, and the expected recipient is "+1" plus the digits without the
            // space.
            string number = new Random().Next(1000000, 9999999).ToString();
            Assert.Equal("success", common.SendPrivateModule_InvitationMails("", "uspdhubcom", "77", profileID, "Tips", userID, "http://localhost/app", number.Insert(3, " ")));
            Twilio.Message sms;
            lock (Twilio.TwilioRestClient.Sent)
                sms = Twilio.TwilioRestClient.Sent.Single(m => m.To == "+1" + number);
            // #SetupLink# is filled with nothing, which leaves the trailing space in the expected
            // body.
            Assert.Equal(("+15550100", "Springfield PD invites you: http://localhost/store/spd "), (sms.From, sms.Body));
            DataRow log = DataAccess.GetDataTable("SELECT Content, Mobile_Number, Method_Name FROM T_OTPLogs WHERE Profile_ID=@profileID", new { profileID }).Rows.Cast<DataRow>().Single();
            // The log row stores the SMS body, the number without the country code, and the method
            // name.
            Assert.Equal(new object[] { sms.Body, number, "SMS Invitation" }, log.ItemArray);

            var (otherUserID, otherProfileID) = DatabaseFixture.NewProfile("Shelbyville PD");
            DataAccess.ExecuteNonQuery("UPDATE T_Profiles SET Country_Code='+1' WHERE Profile_ID=@otherProfileID", new { otherProfileID });
            // This profile has no store details, so its invitation is expected to link to the apps
            // path under the root for the vertical. That link is also logged under the method name
            // "StoreUrl".
            Assert.Equal("success", common.SendPrivateSmartConnect_InvitationMails("", "uspdhubcom", "78", otherProfileID, "Connect", otherUserID, "http://localhost/app", "555" + number));
            Assert.Equal("Join Shelbyville PD: http://localhost/apps/uspdhub", DataAccess.ExecuteScalar("SELECT Content FROM T_OTPLogs WHERE Profile_ID=@otherProfileID", new { otherProfileID }));
            Assert.Equal("http://localhost/apps/uspdhub", DataAccess.ExecuteScalar("SELECT Content FROM T_OTPLogs WHERE Method_Name='StoreUrl' ORDER BY OTPLog_ID DESC LIMIT 1"));
        }

        [Fact]
        public void WowzzyMailUsesTheVerticalsSmtpServer()
        {
            string domain = NewVertical() + "com", subject = "Wowzzy " + Guid.NewGuid().ToString("N");
            // The first address and the clerk's address are both expected as recipients.
            Assert.Equal("SUCCESS", common.SendWowzzyEmail("news@localhost.test", "parent@localhost.test", subject, "<p>Hi</p>", "clerk@localhost.test", "Metro", domain, "1", ""));
            var mail = SentMail(subject);
            Assert.Equal(new[] { "parent@localhost.test", "clerk@localhost.test" }, mail.Recipients);
            // The password captured during SMTP authentication shows that the mail used the
            // credential from the vertical's configuration rows.
            Assert.Equal("vertical-secret", mail.Password);
        }
    }
}
