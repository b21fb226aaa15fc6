/*
 * Exercises CommonBLL against the shared database. Most facts create their own user and profile
 * through DatabaseFixture.NewProfile, seed rows with raw SQL through DataAccess or with other BLL
 * classes, and then check what CommonBLL reads back or writes. NewCampaign is the shared helper
 * that inserts scheduled-email rows directly. Several checks key on fresh IDs, or on values built
 * from them, so rows left by other facts in the same database don't match. The Database collection
 * gives every class one fixture instance, so the schema is built once before the first fact runs.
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
    public class CommonBLLSettingsTests
    {
        /// <summary>
        /// xUnit constructs the class again for each fact, so each fact gets its own CommonBLL
        /// instance.
        /// </summary>
        private readonly CommonBLL common = new CommonBLL();

        /// <summary>
        /// Inserts one bulletin e-mail campaign and returns its schedule ID. The INSERT and SELECT
        /// LAST_INSERT_ID() go in one command, so the ID belongs to this row. recipients is a
        /// single comma-joined string of addresses, and Sending_Date is NOW() so the campaign falls
        /// in the current month.
        /// </summary>
        private static int NewCampaign(int userID, int profileID, int contentID, string recipients, int sentFlag = 0, bool cancelled = false)
        {
            return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_ScheduledEmails (Content_Type, Content_ID, Sender_ProfileID, Sender_UserID, Receiver_EmailIDs, Sending_Date, Sent_Flag, IsCancelled)"
                + " VALUES ('BULLETINS', @contentID, @profileID, @userID, @recipients, NOW(), @sentFlag, @cancelled); SELECT LAST_INSERT_ID();", new { userID, profileID, contentID, recipients, sentFlag, cancelled }));
        }

        [Fact]
        public void ArchivedNewsletterIsNoLongerCountedAndTheMonthsMailsUseTheAllowance()
        {
            var (userID, profileID) = DatabaseFixture.NewProfile();
            // Three campaigns share content 501: the first with two recipients, the second with
            // one, and a cancelled one with one.
            int first = NewCampaign(userID, profileID, 501, "a@example.test,b@example.test");
            NewCampaign(userID, profileID, 501, "c@example.test");
            NewCampaign(userID, profileID, 501, "d@example.test", cancelled: true);
            // A fourth schedule for the same content is created through AddOnBLL rather than raw
            // SQL, again with one recipient.
            new AddOnBLL().InsertItemScheduleDetails(501, profileID, userID, "Lost dog", "e@example.test", DateTime.Now, DateTime.Now, 0, true, "", false, "", userID, 0, false);
            // Four schedules now exist for content 501, yet the expected count is 2, so not all of
            // them are counted.
            Assert.Equal("2", common.GetScheduledCount(501, 0));

            // Archiving takes the campaign ID returned by NewCampaign, not the content ID, so only
            // that one campaign leaves the count.
            common.ArchiveSelectedNewsletter(first, true, "BULLETINS", userID);
            Assert.Equal("1", common.GetScheduledCount(501, 0));

            // The result comes back through the out parameter. An allowance of 100 leaving 96
            // means four addresses are charged after the archive step above.
            common.RemainingScheduledEmailsCount(userID, profileID, 100, out int remaining);
            Assert.Equal(96, remaining);
        }

        [Fact]
        public void AddressBookContactIsAddedUpdatedAndGoneOnceDeleted()
        {
            var (userID, _) = DatabaseFixture.NewProfile();
            // A contact ID of 0 makes these calls inserts. Bob is saved with an empty e-mail.
            common.AddandUpdateEmaiContacts("Ann", "Ray", "ann@example.test", "1 Main St", "5550001", "Reporter", userID, 0, "Work", 0);
            common.AddandUpdateEmaiContacts("Bob", "Day", "", "", "5550002", "", userID, 0, "", 0);
            // Passing false lists both contacts. Passing true must return only Ann, or the Single
            // below throws.
            Assert.Equal(2, common.GetEmailContacts(false, userID).Rows.Count);
            DataRow ann = common.GetEmailContacts(true, userID).Rows.Cast<DataRow>().Single();
            int contactID = Convert.ToInt32(ann["Contact_ID"]);

            // The same method, given Ann's existing Contact_ID, updates her row in place instead
            // of adding a third contact.
            common.AddandUpdateEmaiContacts("Ann", "Ray", "ann@news.test", "2 Oak St", "5550001", "Editor", userID, 7, "Home", contactID);
            DataRow updated = common.SelectEmailContact(userID, contactID).Rows[0];
            Assert.Equal(("ann@news.test", "2 Oak St", "Editor", "Home"), ((string)updated["Email"], (string)updated["Address"], (string)updated["Description"], (string)updated["Email_Type"]));

            var contacts = new AddOnBLL();
            // AddGroup's return value is used directly as the group ID, which links Ann's contact
            // to the new Press group.
            contacts.AssignGroupContactID(0, contacts.AddGroup(0, "Press", "", true, false, 0, 0, userID, userID), contactID);
            // The group is found through Ann's updated e-mail, so the lookup follows the changed
            // row.
            Assert.Equal("Press", common.GetcontactgroupnameforEmailID("ann@news.test", userID).Rows[0]["GroupName"]);

            // One contact is reported deleted. Afterwards Bob is the only one listed, and the
            // group lookup by Ann's e-mail is empty too.
            Assert.Equal(1, common.DeleteEmailContact(contactID));
            Assert.Empty(common.SelectEmailContact(userID, contactID).Rows);
            Assert.Equal(new[] { "Bob" }, common.GetEmailContacts(false, userID).Rows.Cast<DataRow>().Select(r => (string)r["FirstName"]));
            Assert.Empty(common.GetcontactgroupnameforEmailID("ann@news.test", userID).Rows);
        }

        [Fact]
        public void VerticalsGiveTheirDomainsSettingsCategoriesAndPackages()
        {
            var (userID, profileID) = DatabaseFixture.NewProfile();
            // The user and the profile get different verticals, so the checks below show which
            // table each lookup reads: user-based calls such as GetDomainNameByCountry and
            // GetCustomFormHeader follow T_Users, and GetBulletinCategoriesByVertical follows
            // T_Profiles. The inserted config row is what GetVerticalConfigsByType returns below.
            DataAccess.ExecuteNonQuery("UPDATE T_Users SET Vertical='InSchoolHub', user_country='Australia' WHERE User_ID=@userID; UPDATE T_Profiles SET Vertical='USPDhub' WHERE Profile_ID=@profileID;"
                + " INSERT INTO T_VerticalConfigs (Vertical_ID, Config_Type, Name, Value) VALUES (2, 'Sharing', 'ShareUrl', 'http://localhost/share')", new { userID, profileID });

            Assert.Equal("USPDhub", common.GetDomainDetails("uspdhub.com").Rows[0]["Vertical_Name"]);
            Assert.Equal("twovie.com", common.GetVerticalDomain("Twovie"));
            Assert.Equal("inschoolhub.com", common.GetDomainNameByCountryVertical("InSchoolHub", "Australia"));
            // An empty country still resolves to a domain for the vertical.
            Assert.Equal("uspdhub.com", common.GetDomainNameByCountryVertical("USPDhub", ""));
            // Resolved from the user ID alone, using the vertical and country written to T_Users
            // above.
            Assert.Equal("inschoolhub.com", common.GetDomainNameByCountry(userID));
            Assert.Equal("http://localhost/share", common.GetVerticalConfigsByType("twovie.com", "Sharing").Rows[0]["Value"]);
            Assert.Equal(new[] { "Australia", "United States" }, common.GetCountries().Rows.Cast<DataRow>().Select(r => (string)r["Country_Name"]));

            Assert.Equal(new[] { "Crime Alert", "Community News" }, common.GetBulletinCategoriesByVertical(profileID).Rows.Cast<DataRow>().Select(r => (string)r["Category_Name"]));
            Assert.Equal("Most Wanted", common.GetBulletinCategoriesByVertical(profileID, true).Rows[0]["Category_Name"]);
            // Passing null instead of a flag returns three rows, which matches the two from the
            // default call plus the one from true.
            Assert.Equal(3, common.GetBulletinCategoriesByVertical(profileID, null).Rows.Count);
            Assert.Equal("", common.GetCustomFormHeader(userID));
            DataAccess.ExecuteNonQuery("UPDATE T_Users SET Vertical='USPDhub' WHERE User_ID=@userID", new { userID });
            // The header depends on the user's vertical: it is empty for the first one and
            // contains a request form once the user is moved to the profile's vertical.
            Assert.Contains("Request Form", common.GetCustomFormHeader(userID));

            // An empty filter returns both packages of that vertical in the order checked. The
            // "sub" filter narrows another vertical to a single entry.
            Assert.Equal(new[] { "299.00", "499.00" }, common.GetSubPackages("", "Twovie").Select(p => p.Value));
            Assert.Equal("Sub App - $149", common.GetSubPackages("sub", "InSchoolHub").Single().Description);
        }

        [Fact]
        public void CallAlertsActivityAndOpeningsAreTrackedWhereTheyBelong()
        {
            var (userID, profileID) = DatabaseFixture.NewProfile();
            // One public and one private alert for the same profile, so each getter must split on
            // IsPublic.
            DataAccess.ExecuteNonQuery("INSERT INTO T_CallAlerts (Profile_ID, IsPublic, Item_Title, Message) VALUES (@profileID, 1, 'Report a crime', 'Car broken into'), (@profileID, 0, 'Staff line', 'Door open')",
                new { profileID });
            Assert.Equal("Car broken into", common.GetPublicCallAlerts(profileID).Rows.Cast<DataRow>().Single()["Message"]);
            Assert.Equal("Door open", common.GetPrivateCallAlerts(profileID).Rows.Cast<DataRow>().Single()["Message"]);

            // Sent_Flag 1 marks the campaign as already sent. The two history rows below are its
            // entries per recipient.
            int scheduleID = NewCampaign(userID, profileID, 601, "a@example.test,b@example.test", sentFlag: 1);
            int first = Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_ScheduleHistory (Schedule_ID, Email) VALUES (@scheduleID, 'a@example.test'); SELECT LAST_INSERT_ID();", new { scheduleID }));
            int second = Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_ScheduleHistory (Schedule_ID, Email) VALUES (@scheduleID, 'b@example.test'); SELECT LAST_INSERT_ID();", new { scheduleID }));
            // Only the second history ID is passed, so only that row should become opened and
            // carry the location and browser fields.
            common.UpdateUserTracking(second, "BULLETINS", "US", "United States", "Springfield", "IL", "Illinois", "62701", "39.80", "-89.64", "127.0.0.1", "Firefox");
            // Filtering on IsOpened=1 and then calling Single shows that the first recipient's row
            // stayed unopened.
            DataTable opened = DataAccess.GetDataTable("SELECT SchHis_ID, City_Name, Zip_Code, Browser FROM T_ScheduleHistory WHERE Schedule_ID=@scheduleID AND IsOpened=1", new { scheduleID });
            Assert.Equal((second, "Springfield", "62701", "Firefox"), ((int)opened.Rows.Cast<DataRow>().Single()["SchHis_ID"], (string)opened.Rows[0]["City_Name"], (string)opened.Rows[0]["Zip_Code"], (string)opened.Rows[0]["Browser"]));

            common.InsertUserActivityLog("Published a bulletin", "Business/ManageBulletins.aspx", userID, profileID, new DateTime(2026, 12, 10, 9, 30, 0), userID);
            // The lookup matches the exact timestamp passed in, so the stored Created_Date equals
            // the caller's value.
            Assert.Equal("Published a bulletin", DataAccess.ExecuteScalar("SELECT Description FROM T_UserActivityLog WHERE Profile_ID=@profileID AND Created_Date='2026-12-10 09:30:00'", new { profileID }));
            // The message includes the profile ID so this row can be picked out from error rows
            // written by other facts.
            common.InsertErrorLog("ERROR", "Timeout " + profileID, "at Page", "", "", "Dashboard.aspx", "Page_Load");
            Assert.Equal("Page_Load", DataAccess.ExecuteScalar("SELECT Method_Name FROM T_ErrorLog WHERE Message=@message", new { message = "Timeout " + profileID }));
        }

        [Fact]
        public void UnreachableShortenerReturnsEmptyLogsToFileAndLeavesLinksAsTheyAre()
        {
            // BeginRequest supplies the request context that Server.MapPath needs. The daily log
            // file name joins year, month and day as plain integers with no zero padding, followed
            // by the class name.
            string logFile = Path.Combine(AspNetHost.BeginRequest().Server.MapPath("~"), "Upload", "ErrorLog", "" + DateTime.Now.Year + DateTime.Now.Month + DateTime.Now.Day + "_CommonBLL_ErrorLog.txt");
            // With no reachable shortening service the method returns an empty string instead of
            // throwing, and writes an entry naming itself to the daily file.
            Assert.Equal("", common.longurlToshorturl("http://localhost/OnlineBulletin.aspx?BID=1&amp;V=2"));
            Assert.Contains("Method Name : longurlToshorturl", File.ReadAllText(logFile));
            // The failure is not written as a plain LOG type entry.
            Assert.DoesNotContain("Type : LOG", File.ReadAllText(logFile));

            string html = "<p>Read <a href=\"http://localhost/news/item.aspx\">more</a></p>";
            // When shortening fails, the anchor's URL is left as it was, so the HTML comes back
            // unchanged.
            Assert.Equal(html, common.ReplaceShortURltoHtmlString(html));

            // ErrorHandling writes to the same daily file, with the text under a MESSAGE label.
            common.ErrorHandling("ERROR", "Test.aspx", "Custom", "Something failed", "", "", "");
            Assert.Contains("MESSAGE : Something failed", File.ReadAllText(logFile));
        }

        [Fact]
        public void ContentWithoutShortUrlIsListedUntilShortenedAndScheduleTimeGoesToPacific()
        {
            var (userID, profileID) = DatabaseFixture.NewProfile();
            // Two rows go in one batch: an update that already has a short URL and a bulletin
            // without one. LAST_INSERT_ID gives the ID of the last INSERT, the bulletin.
            int bulletinID = Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_BusinessUpdates (Profile_ID, User_ID, UpdateTitle, IsPublished, Short_Url) VALUES (@profileID, @userID, 'New Chief', 1, 'http://localhost/u');"
                + " INSERT INTO T_Bulletins (Profile_ID, User_ID, Bulletin_Title, IsPublished) VALUES (@profileID, @userID, 'Road Closure', 1); SELECT LAST_INSERT_ID();", new { profileID, userID }));
            // Matches on both type and ID, since IDs from different content tables can be equal.
            Func<DataRow, bool> isBulletin = r => (string)r["Type"] == "BULLETINS" && Convert.ToInt32(r["ID"]) == bulletinID;
            Assert.Contains(common.GetContentItems().Rows.Cast<DataRow>(), r => isBulletin(r));
            // Once a short URL is stored, the bulletin drops out of the list of items still
            // needing one.
            common.UpdateShortenURl(bulletinID, "http://localhost/s/abc", "BULLETINS");
            Assert.DoesNotContain(common.GetContentItems().Rows.Cast<DataRow>(), r => isBulletin(r));

            // With false, the type argument limits the rows to bulletins. With true and an empty
            // type, both content types come back, sorted here so the query's own order doesn't
            // matter.
            Assert.Equal(new[] { "http://localhost/s/abc" }, common.GetAppDefaultDataForWeb(profileID, false, "BULLETINS").Rows.Cast<DataRow>().Select(r => (string)r["Short_Url"]));
            Assert.Equal(new[] { "BULLETINS", "UPDATES" }, common.GetAppDefaultDataForWeb(profileID, true, "").Rows.Cast<DataRow>().Select(r => (string)r["Type"]).OrderBy(t => t));

            var scheduled = new DateTime(2026, 12, 10, 12, 0, 0);
            // With no Time_ZoneId on the profile, the time is returned unchanged.
            Assert.Equal(scheduled, common.GetScheduleDateInPST(profileID, scheduled));
            DataAccess.ExecuteNonQuery("UPDATE T_Profiles SET Time_ZoneId='Central Standard Time' WHERE Profile_ID=@profileID", new { profileID });
            // Central time is two hours ahead of Pacific, so a noon schedule becomes 10:00.
            Assert.Equal(scheduled.AddHours(-2), common.GetScheduleDateInPST(profileID, scheduled));
        }

        [Fact]
        public void AutoShareRecordIsKeptOncePerContentAndLeavesThePendingListWhenSent()
        {
            var (userID, _) = DatabaseFixture.NewProfile();
            // Offsetting by the user ID keeps the content ID distinct among facts sharing the
            // database.
            int contentID = 7000 + userID;
            common.InsertUpdateAutoShareDetails("Bulletins", contentID, 0, new DateTime(2026, 12, 10), "Facebook", userID, userID, "Road Closure");
            // A second call for the same content and title updates the existing record instead of
            // adding one, so its Send_Status of 1 is the one kept.
            common.InsertUpdateAutoShareDetails("Bulletins", contentID, 1, new DateTime(2026, 12, 11), "Facebook", userID, userID, "Road Closure");
            DataRow record = common.CheckAutoShareRecordExists("Bulletins", contentID, "Road Closure").Rows.Cast<DataRow>().Single();
            Assert.Equal(1, record["Send_Status"]);
            // The pending list for this user and network holds that single record.
            Assert.Single(common.GetSocialShareDetails(userID, "Facebook").Rows);

            // Marking it sent removes it from the pending list.
            common.UpdateSentFlag(contentID, 1, 0, "Bulletins");
            Assert.Empty(common.GetSocialShareDetails(userID, "Facebook").Rows);
            // After UpdateSocialShareStatus, the record is listed again with Send_Status 2.
            common.UpdateSocialShareStatus(userID, 2, "Facebook", contentID, 0);
            Assert.Equal(2, common.GetSocialShareDetails(userID, "Facebook").Rows[0]["Send_Status"]);
        }

        [Fact]
        public void HelpVideosArePagedSearchedAndCountTheirViews()
        {
            var (_, profileID) = DatabaseFixture.NewProfile();
            // The videos come from the schema's seed data. The arguments are search text, domain,
            // two paging numbers and a flag.
            DataTable videos = common.GetAllVideos("", "uspdhub.com", 1, 10, "False");
            Assert.Equal(new[] { "Create a Bulletin", "Schedule an E-mail" }, videos.Rows.Cast<DataRow>().Select(r => (string)r["Video_Title"]));
            // The second row's ID and view count are captured before a view is recorded.
            int videoID = Convert.ToInt32(videos.Rows[1]["Video_ID"]);
            long views = Convert.ToInt64(videos.Rows[1]["Views"]);

            common.InsertHelpVideoViews(videoID, profileID);
            // The paging pair behaves as first and last row positions: 1 to 10 returned both
            // videos, and 2 to 2 returns only the second. TotalCount still reports all 2 matches
            // rather than the page size, and Views has grown by one.
            DataTable page = common.GetAllVideos("", "uspdhub.com", 2, 2, "False");
            Assert.Equal((videoID, views + 1, 2L), (Convert.ToInt32(page.Rows.Cast<DataRow>().Single()["Video_ID"]), Convert.ToInt64(page.Rows[0]["Views"]), Convert.ToInt64(page.Rows[0]["TotalCount"])));
            // A search term narrows the list to the one matching title.
            Assert.Single(common.GetAllVideos("Schedule", "uspdhub.com", 1, 10, "False").Rows);
            Assert.Equal("HelpVideos/ScheduleEmail.mp4", common.GetPlayerVideoById(videoID));
            Assert.Equal("Lite: Your First Bulletin", common.GetLiteVideosByType("Bulletins", "uspdhub.com").Rows.Cast<DataRow>().Single()["Video_Title"]);

            // Matches a title prefix. The boolean switches to a separate set of help entries.
            Assert.Equal(new[] { "Create a Bulletin" }, common.GetHelpSearchDetails("Cre", false));
            Assert.Equal(new[] { "Lite Getting Started" }, common.GetHelpSearchDetails("Lite", true));
            Assert.Equal("Create a Bulletin", common.GetHelpNameByID(2));
        }

        [Fact]
        public void ButtonsDisplayOrderAndOnOffFollowTheirSettings()
        {
            var (userID, profileID) = DatabaseFixture.NewProfile();
            int moduleID = Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_UserCustomModules (Profile_ID, User_ID, TabName, ButtonType) VALUES (@profileID, @userID, 'Alerts', 'Bulletins'); SELECT LAST_INSERT_ID();",
                new { profileID, userID }));
            // No display order is stored yet, so an empty string comes back.
            Assert.Equal("", common.DisplayOrderType(userID, "Bulletins"));
            common.UpdateDisplayOrderType(profileID, 0, 2, "Bulletins");
            common.UpdateDisplayOrderType(profileID, moduleID, 3, "Bulletins");
            // Module ID 0 is written twice, 2 and then 1, and the later value stands. The value 3
            // for the specific module is kept separately.
            common.UpdateDisplayOrderType(profileID, 0, 1, "Bulletins");
            Assert.Equal(("1", "3"), (common.DisplayOrderType(userID, "Bulletins"), common.DisplayOrderType(userID, "Bulletins", moduleID)));

            Assert.Equal("Alerts", common.GetTabNameByType(userID, "Bulletins"));
            // Before IsVisible is changed, the module is reported as on.
            Assert.True(common.DisplayOn_OffSettingsContent(userID, "Bulletins", moduleID));
            DataAccess.ExecuteNonQuery("UPDATE T_UserCustomModules SET IsVisible=0 WHERE UserModule_ID=@moduleID", new { moduleID });
            // With IsVisible cleared, the lookup by type alone, without the module ID, reports
            // off.
            Assert.False(common.DisplayOn_OffSettingsContent(userID, "Bulletins"));
        }
    }
}
