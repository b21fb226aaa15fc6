/*
 * Exercises BulletinBLL against the shared test database. Each test makes a fresh agency whose
 * user and profile both belong to the USPDhub vertical, creates bulletins through the same insert
 * call, and then drives publishing, ordering, copying, archiving, scheduling, favourites and
 * reports. Results are read back through the class's own queries or through raw SQL via
 * DataAccess. Column turns each result into an ordered string array, so the order in which rows
 * come back is part of every check.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using WELMEVEXDAL;
using Xunit;

namespace RALLETRO.Tests
{
    /// <summary>
    /// xUnit does not run tests of one collection in parallel, so these tests never overlap with
    /// the other database test classes that share this collection.
    /// </summary>
    [Collection("Database")]
    public class BulletinBLLTests
    {
        /// <summary>
        /// xUnit builds a new instance of this class for each test, so this BulletinBLL is never
        /// shared between tests.
        /// </summary>
        private readonly BulletinBLL bulletins = new BulletinBLL();

        /// <summary>
        /// Both the user and the profile are set to USPDhub in one batch. The category, template
        /// and agency lookups in these tests then run against that vertical.
        /// </summary>
        private static (int UserID, int ProfileID) NewAgency()
        {
            var (userID, profileID) = DatabaseFixture.NewProfile();
            DataAccess.ExecuteNonQuery("UPDATE T_Users SET Vertical='USPDhub' WHERE User_ID=@userID; UPDATE T_Profiles SET Vertical='USPDhub' WHERE Profile_ID=@profileID", new { userID, profileID });
            return (userID, profileID);
        }

        /// <summary>
        /// A fresh request is begun before every insert, so the insert has a current HttpContext
        /// with a session. Passing 0 as the first argument yields a new bulletin whose ID is
        /// returned; passing an existing ID updates that bulletin instead. The title doubles as the
        /// HTML body, wrapped in a paragraph.
        /// </summary>
        private int NewBulletin((int UserID, int ProfileID) agency, string title, string category = "Crime Alert")
        {
            AspNetHost.BeginRequest();
            return bulletins.Insert_Update_BulletinDetails(0, 1, title, "<p>" + title + "</p>", "<Bulletin/>", agency.UserID, agency.UserID, false, agency.UserID, agency.ProfileID,
                true, false, true, false, null, null, category, true, null);
        }

        /// <summary>
        /// Convert.ToString turns DBNull into an empty string and integer IDs into their decimal
        /// text, so expected arrays of IDs are written with ToString.
        /// </summary>
        private static string[] Column(DataTable table, string name)
        {
            return table.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[name])).ToArray();
        }

        [Fact]
        public void BulletinIsSavedOrderedPublishedCopiedAndArchived()
        {
            var agency = NewAgency();
            var (userID, profileID) = agency;
            int robbery = NewBulletin(agency, "Robbery");
            int theft = NewBulletin(agency, "Theft");
            // Saving again under the existing ID changes the body in place. The read-back then
            // expects the new HTML, and both flags that were passed as true come back as true.
            bulletins.Insert_Update_BulletinDetails(robbery, 1, "Robbery", "<p>Bank robbed</p>", "<Bulletin/>", userID, userID, false, userID, profileID, true, false, true, false, null, null, "Crime Alert", true, null);
            DataRow saved = bulletins.GetBulletinDetailsByID(robbery).Rows[0];
            Assert.Equal(new object[] { "<p>Bank robbed</p>", true, true }, new[] { saved["Bulletin_HTML"], saved["IsCall"], saved["IsContactUs"] });

            // One affected row is expected. Moving Robbery to position 2 puts Theft first in the
            // unfiltered listing (mode 0, empty category).
            Assert.Equal(1, bulletins.UpdateBulletinsOrder(robbery, 2, userID));
            Assert.Equal(new[] { "Theft", "Robbery" }, Column(bulletins.GetManageBulletins(0, "", userID), "Bulletin_Title"));
            // Theft is published with a time one minute in the past, which makes it the only
            // bulletin GetBulletins returns. The mode-2 listing for "Crime Alert" then holds only
            // the still unpublished Robbery.
            bulletins.UpdateBulletinPublish(true, userID, userID, theft, DateTime.Now.AddMinutes(-1), true);
            Assert.Equal(new[] { "Theft" }, Column(bulletins.GetBulletins(userID), "Bulletin_Title"));
            Assert.Equal(new[] { "Robbery" }, Column(bulletins.GetManageBulletins(2, "Crime Alert", userID), "Bulletin_Title"));

            // The copy gets a new ID and is renamed under the "Bulletins" content type. It must
            // keep the source's HTML but start unpublished.
            int copy = bulletins.CopyBulletin(robbery, "Robbery (2)", userID, profileID);
            Assert.Equal(1, bulletins.RenameContent(copy, "Armed Robbery", userID, "Bulletins", profileID));
            DataRow copied = bulletins.GetBulletinByID(copy).Rows[0];
            Assert.Equal(new object[] { "Armed Robbery", "<p>Bank robbed</p>", false }, new[] { copied["Bulletin_Title"], copied["Bulletin_HTML"], copied["IsPublished"] });
            // Copying also writes an image file named after the copy's ID in the profile's
            // bulletin upload folder. The bytes FF D8 are the JPEG start-of-image marker.
            byte[] image = File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Upload", "Bulletins", profileID.ToString(), copy + ".jpg"));
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, image.Take(2));

            // Archiving the copy is expected to make it the only row of the mode-3 listing and to
            // set its IsArchive column.
            Assert.Equal(1, bulletins.UpdateBusinessBulletinStatus(copy, true, profileID, userID));
            Assert.Equal(new[] { "Armed Robbery" }, Column(bulletins.GetManageBulletins(3, "", userID), "Bulletin_Title"));
            Assert.Equal(true, bulletins.UpdateBusinessBulletinDetails(copy).Rows[0]["IsArchive"]);
        }

        [Fact]
        public void TakenNameIsReportedAndDeletedBulletinIsNoLongerListed()
        {
            var agency = NewAgency();
            int bulletin = NewBulletin(agency, "Road Closure", "Community News");
            // A null publish date is passed here, unlike the explicit times in the other tests.
            bulletins.UpdateBulletinPublish(true, agency.UserID, agency.UserID, bulletin, null, true);

            // With ID 0 the same title in the same category counts as one clash. Passing the
            // bulletin's own ID excludes that row, so no clash is reported.
            Assert.Single(bulletins.CheckBulletin(agency.UserID, "Road Closure", 0, "Community News").Rows);
            Assert.Empty(bulletins.CheckBulletin(agency.UserID, "Road Closure", bulletin, "Community News").Rows);

            // After the delete, the bulletin is absent from the management list, from the
            // published list and from the name check.
            bulletins.DeleteBulletin(bulletin);
            Assert.Empty(bulletins.GetManageBulletins(0, "", agency.UserID).Rows);
            Assert.Empty(bulletins.GetBulletins(agency.UserID).Rows);
            Assert.Empty(bulletins.CheckBulletin(agency.UserID, "Road Closure", 0, "Community News").Rows);
        }

        [Fact]
        public void BulletinsAreReportedByDates()
        {
            var agency = NewAgency();
            int published = NewBulletin(agency, "Shooting");
            NewBulletin(agency, "Burglary");
            bulletins.UpdateBulletinPublish(true, agency.UserID, agency.UserID, published, DateTime.Now, true);
            // Dates go in as MM/dd/yyyy strings. Both bulletins were made today, so a range from
            // today to today holds both, with the published one first.
            string today = DateTime.Today.ToString("MM/dd/yyyy");

            Assert.Equal(new[] { "Shooting", "Burglary" }, Column(bulletins.GetBulletinDetailsByDates(today, today, agency.ProfileID), "Bulletin_Title"));
            // The seven-day window (today minus 6 through today) with the last flag true yields
            // only the published bulletin.
            Assert.Equal(new[] { "Shooting" }, Column(bulletins.GetCrimeWeeklyReportsDetailsByDates(DateTime.Today.AddDays(-6), DateTime.Today, agency.ProfileID, true), "Bulletin_Title"));
            // A range that ends yesterday finds neither bulletin, since both were created today.
            Assert.Empty(bulletins.GetBulletinDetailsByDates(DateTime.Today.AddDays(-7).ToString("MM/dd/yyyy"), DateTime.Today.AddDays(-1).ToString("MM/dd/yyyy"), agency.ProfileID).Rows);
        }

        [Fact]
        public void CampaignsAreScheduledSentAndReported()
        {
            var agency = NewAgency();
            var (userID, profileID) = agency;
            int bulletin = NewBulletin(agency, "Robbery");
            // Both times are 9:00: one today and one three days later.
            DateTime today = DateTime.Today.AddHours(9), later = DateTime.Today.AddDays(3).AddHours(9);
            // The first schedule goes to three addresses with status 1 and the flag true. The
            // second goes to one address three days later with status 0 and the flag false. The
            // assertions below treat the first as sent and the second as pending.
            int sent = bulletins.InsertBulletinScheduleDetails(bulletin, profileID, userID, "Robbery on Main St", "a@example.test, b@example.test, c@example.test", today, today, 1, true, "", false, "", userID, 1, false);
            int pending = bulletins.InsertBulletinScheduleDetails(bulletin, profileID, userID, "Reminder", "a@example.test", later, today, 0, false, "", false, "", userID, 1, false);

            // The expected values are a count of 1, the later date as the latest scheduled date,
            // and one schedule on each of the two dates.
            Assert.Equal(1, bulletins.CheckforBulletinSchedule(userID));
            Assert.Equal(later, Convert.ToDateTime(bulletins.GetBulletinMaxScheduleingDate(userID)));
            Assert.Equal(1, bulletins.CheckBulletinSendingCountforSendingDate(userID, later));
            Assert.Equal(1, bulletins.GetBulletinCountforDayforUserDateAndBulletinID(userID, today, bulletin));
            // The per-bulletin listing holds only the pending schedule. The campaign listing holds
            // both, with the later one first.
            Assert.Equal(new[] { pending.ToString() }, Column(bulletins.GetBulletinDetailsByBulletinID(bulletin), "Schedule_ID"));
            Assert.Equal(new[] { pending.ToString(), sent.ToString() }, Column(bulletins.GetCampaignBulletinDetailsByDates(bulletin), "Schedule_ID"));
            Assert.Equal(new[] { "Robbery on Main St" }, Column(bulletins.GetSendBulletinsByProfileID(profileID), "Subject"));
            Assert.Equal("Robbery", bulletins.GetBulletinDetailsBySchID(sent).Rows[0]["Bulletin_Title"]);

            // T_ScheduleHistory has one row per recipient. Ordering by Email makes history[0] the
            // first address and history[1] the second, so the three recipients end up opened,
            // bounced and unsubscribed respectively.
            int[] history = Column(DataAccess.GetDataTable("SELECT SchHis_ID FROM T_ScheduleHistory WHERE Schedule_ID=@sent ORDER BY Email", new { sent }), "SchHis_ID").Select(int.Parse).ToArray();
            new CommonBLL().UpdateUserTracking(history[0], "BULLETINS", "US", "United States", "Springfield", "IL", "Illinois", "62701", "39.8", "-89.6", "127.0.0.1", "Firefox");
            DataAccess.ExecuteNonQuery("UPDATE T_ScheduleHistory SET IsBounced=1 WHERE SchHis_ID=@id", new { id = history[1] });
            Assert.Equal(1, bulletins.UnsubscribeBulletinForSchMasterHisIDandUserID(bulletin, userID, "c@example.test"));

            Assert.Equal(new[] { "a@example.test" }, Column(bulletins.GetOpenedMailsForBulletinID(bulletin, "BULLETINS"), "Email"));
            Assert.Equal(new[] { "b@example.test" }, Column(bulletins.GetBouncedEMailsForBulletinID(bulletin, "BULLETINS"), "Email"));
            // The count comes back boxed as a long, so the expected value is 1L rather than 1.
            Assert.Equal(1L, bulletins.GetOptOutCountForBulletinID(bulletin).Rows[0]["OptOut_Count"]);
            DataRow counts = bulletins.GetBulletinsCounts(bulletin, 1, profileID).Tables[0].Rows[0];
            // Sent is 3 because the sent schedule had three recipients. Each of the other counts
            // is 1, one per recipient marked above.
            Assert.Equal(new[] { 3, 1, 1, 1 }, new[] { "Sent_Count", "Opened_Count", "Bounced_Count", "OptOut_Count" }.Select(c => Convert.ToInt32(counts[c])));
        }

        [Fact]
        public void CancelledCampaignIsNoLongerListedOrCounted()
        {
            var agency = NewAgency();
            int bulletin = NewBulletin(agency, "Robbery");
            DateTime later = DateTime.Today.AddDays(2);
            bulletins.InsertBulletinScheduleDetails(bulletin, agency.ProfileID, agency.UserID, "Reminder", "a@example.test", later, DateTime.Now, 0, false, "", false, "", agency.UserID, 1, false);

            bulletins.CancelBulletinCampaign(bulletin);
            Assert.Equal(0, bulletins.CheckforBulletinSchedule(agency.UserID));
            // Once the campaign is cancelled, the latest scheduling date comes back as an empty
            // string, not null.
            Assert.Equal("", bulletins.GetBulletinMaxScheduleingDate(agency.UserID));
            Assert.Equal(0, bulletins.CheckBulletinSendingCountforSendingDate(agency.UserID, later));
            Assert.Empty(bulletins.GetBulletinDetailsByBulletinID(bulletin).Rows);
            Assert.Empty(bulletins.GetCampaignBulletinDetailsByDates(bulletin).Rows);
        }

        [Fact]
        public void CategoriesAndTemplatesAreListedForTheVertical()
        {
            var (userID, profileID) = NewAgency();
            DataTable categories = bulletins.GetBulletinCategories(userID, "USPDhub");
            // Two categories are expected in this order. The first category, "Crime Alert", has
            // exactly one template.
            Assert.Equal(new[] { "Crime Alert", "Community News" }, Column(categories, "Category_Name"));
            Assert.Equal(new[] { "Crime Alert" }, Column(bulletins.GetBulletins(userID, (int)categories.Rows[0]["Category_ID"], "USPDhub"), "Template_Name"));
            // The first table holds the two categories and the second holds the templates, "Crime
            // Alert" before "Blank".
            DataSet all = bulletins.GetAllCategoryTemplates(userID);
            Assert.Equal(2, all.Tables[0].Rows.Count);
            Assert.Equal(new[] { "Crime Alert", "Blank" }, Column(all.Tables[1], "Template_Name"));
            // The blank template is looked up by the profile ID passed as a string.
            Assert.Equal("Blank", bulletins.GetBulletinBlankTemplateDetails(profileID.ToString()).Rows[0]["Template_Name"]);
        }

        [Fact]
        public void FavouriteIsAddedListedAndNoLongerListedOnceRemoved()
        {
            var (userID, profileID) = NewAgency();
            // The second table of available favourites lists templates, and its first row is the
            // "Crime Alert" template.
            DataRow template = bulletins.GetAvailableFavorites(userID).Tables[1].Rows[0];
            int categoryID = (int)template["Category_ID"];

            // Once added as a favourite, the template leaves the available list, which then holds
            // only "Blank". Removing it restores both.
            int favorite = bulletins.AddFavoriteTemplate(profileID, userID, userID, (int)template["Template_ID"], "Bulletins");
            Assert.Equal(new[] { "Crime Alert" }, Column(bulletins.GetFavoriteCategories(userID), "Category_Name"));
            Assert.Equal(new[] { "Crime Alert" }, Column(bulletins.GetFavoriteBulletins(userID, categoryID), "Template_Name"));
            Assert.Equal(new[] { favorite.ToString() }, Column(bulletins.GetRemoveFavoritesList(userID).Tables[1], "Favorite_ID"));
            Assert.Equal(new[] { "Blank" }, Column(bulletins.GetAvailableFavorites(userID).Tables[1], "Template_Name"));

            bulletins.RemoveFavoriteTemplate(favorite);
            Assert.Empty(bulletins.GetFavoriteCategories(userID).Rows);
            Assert.Empty(bulletins.GetFavoriteBulletins(userID, categoryID).Rows);
            Assert.Empty(bulletins.GetRemoveFavoritesList(userID).Tables[1].Rows);
            Assert.Equal(2, bulletins.GetAvailableFavorites(userID).Tables[1].Rows.Count);
        }

        [Fact]
        public void CrisisLogDownloadsAndOfficersAreReported()
        {
            var (userID, profileID) = NewAgency();
            // One Police region and one Fire station are inserted, followed by two officers under
            // the Police region via INSERT ... SELECT. The Police region name carries the profile
            // ID, so the lookup by name finds only this test's region.
            DataAccess.ExecuteNonQuery("INSERT INTO T_Regions (Profile_ID, Region_Name, Department_Type) VALUES (@profileID, @north, 'Police'), (@profileID, 'Station 1', 'Fire');"
                + " INSERT INTO T_Officers (Region_ID, Officer_Name, Officer_Type) SELECT Region_ID, 'Sgt. Kim', 'Sergeant' FROM T_Regions WHERE Region_Name=@north UNION ALL"
                + " SELECT Region_ID, 'Ofc. Diaz', 'Patrol' FROM T_Regions WHERE Region_Name=@north", new { profileID, north = "North " + profileID });

            // The "Police" filter drops the Fire station.
            Assert.Equal(new[] { "North " + profileID }, Column(bulletins.GetAllRegionsByPID(profileID, "Police"), "Region_Name"));
            // Both officer names and officer types are expected in alphabetical order.
            Assert.Equal(new[] { "Ofc. Diaz", "Sgt. Kim" }, Column(bulletins.GetOfficersByRegionName("North " + profileID), "Officer_Name"));
            Assert.Equal(new[] { "Patrol", "Sergeant" }, Column(bulletins.GetOfficerTypes(profileID, "Police"), "Officer_Type"));
            Assert.Equal("Test Agency", bulletins.GetCallerAgencyByPID(profileID).Rows[0]["Profile_name"]);

            // Only the download made with the flag true is listed back, with its ID and its start
            // date seven days ago.
            int download = bulletins.InsertCrisisLogDownloads(DateTime.Today.AddDays(-7), DateTime.Today, true, userID);
            bulletins.InsertCrisisLogDownloads(DateTime.Today.AddDays(-30), DateTime.Today, false, userID);
            DataRow row = bulletins.GetCrisisLogDownloads(userID).Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { download, DateTime.Today.AddDays(-7) }, new[] { row["Download_ID"], row["Start_Date"] });
        }
    }
}
