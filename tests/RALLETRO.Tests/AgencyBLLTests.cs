/*
 * Exercises AgencyBLL against the shared database. Sign-up inquiries from NewInquiry are edited,
 * verified into users and profiles, annotated with notes, filtered in listings and deleted. Other
 * tests cover associate permissions, catalogue lookups, promo codes, invitation codes, audio tips
 * and pin codes. Each test keeps to its own rows through a unique email, a vertical name no other
 * test uses, or a fresh DatabaseFixture profile. Rows the business layer cannot create are
 * inserted directly with DataAccess. Results are checked with helpers that read a column as
 * strings, require exactly one row, or compare several columns at once.
 */
using System;
using System.Data;
using System.Linq;
using WELMEVEXDAL;
using Xunit;

namespace RALLETRO.Tests
{
    [Collection("Database")]
    public class AgencyBLLTests
    {
        /// <summary>
        /// xUnit creates a new class instance per test, so each test has its own AgencyBLL.
        /// </summary>
        private readonly AgencyBLL bll = new AgencyBLL();

        /// <summary>
        /// A new Guid in the local part gives every inquiry an email no other row has, which the
        /// email checks rely on.
        /// </summary>
        private static string NewEmail() => Guid.NewGuid().ToString("N") + "@example.test";

        /// <summary>
        /// Convert.ToString makes mixed columns comparable as text: an id reads as its digits and a
        /// bool as "True" or "False", as the IsDefault check relies on.
        /// </summary>
        private static string[] Col(DataTable dt, string name) => dt.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[name])).ToArray();

        private static DataRow Single(DataTable dt) => dt.Rows.Cast<DataRow>().Single();

        /// <summary>
        /// Compares the listed columns, in order, with the expected values; the boxed types must
        /// match, hence 39.8m and 99.50m.
        /// </summary>
        private static void Has(DataRow row, string columns, params object[] expected) => Assert.Equal(expected, columns.Split(',').Select(c => row[c]));

        /// <summary>
        /// Creates an inquiry with fixed details and returns its id. Vertical and country are
        /// parameters because the listing filters and the email check use them. Created_By is 9,
        /// and the inquiry date is passed and read back as text.
        /// </summary>
        private int NewInquiry(string vertical, string email, string country = "United States")
        {
            return bll.AddAgencyUser("SC1", "Metro PD", email, "Pat", "555", "12/10/2025", "", 9, "Chief", "Web", vertical, "", null, null, "Lee", country, "1 Main St", "Springfield", "IL", "62701");
        }

        [Fact]
        public void SignUpIsEditedAndFoundByTheListingFilters()
        {
            string email = NewEmail();
            int inquiryID = NewInquiry("Filters", email);
            // Passing 1 makes IsLiteVersion read back as true.
            bll.UpdateLiteVersion(inquiryID, 1);
            Has(bll.GetAgencydetailsByAgencyID(inquiryID).Rows[0], "Inquiry_Date,Created_By,IsLiteVersion", "12/10/2025", 9, true);

            // SELECT LAST_INSERT_ID() in the same command returns the id generated by the INSERT.
            int salesID = Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_SalesPersons (Name) VALUES ('Dana Cole'); SELECT LAST_INSERT_ID();"));
            // The update sets the status to "Called" and links the sales person by id.
            // GetVerifyDetailsById then returns that person's name, along with the second address
            // line and the optional details from InsertOptionalDtlsbyId.
            Assert.Equal(1, bll.UpdateAgencyDtlsById(inquiryID, "Metro Police", email, "Pat", "Lee", "555", "IL", "Springfield", "62701", "1 Main St", "", salesID, "Called", "Filters", "", "", "United States", null, "Suite 4"));
            Assert.Equal(1, bll.InsertOptionalDtlsbyId("fb.com/metro", "@metro", inquiryID, "logo.png", true));
            Has(bll.GetVerifyDetailsById(inquiryID).Rows[0], "Agency_Name,SalesPerson_Name,Address2,Twitter_Link,IsOptionalDone", "Metro Police", "Dana Cole", "Suite 4", "@metro", true);

            int otherID = NewInquiry("Filters", NewEmail(), "Australia");
            // With id 0 and status All, every inquiry of the vertical is listed, newest first, so
            // otherID comes before inquiryID. A status filter keeps only the edited inquiry and a
            // country filter only the other one. A nonzero id returns that inquiry alone when the
            // other filters are empty.
            Assert.Equal(new[] { $"{otherID}", $"{inquiryID}" }, Col(bll.GetVerifyListingDtls(0, "All", "Filters", ""), "Inquiry_ID"));
            Assert.Equal(inquiryID, Single(bll.GetVerifyListingDtls(0, "Called", "Filters", ""))["Inquiry_ID"]);
            Assert.Equal(otherID, Single(bll.GetVerifyListingDtls(0, "", "Filters", "Australia"))["Inquiry_ID"]);
            Assert.Single(bll.GetVerifyListingDtls(otherID, "", "", "").Rows);
            // The email check returns 1 when an unverified inquiry in that vertical and country
            // already has the email, and 0 for another country. It returns 2 once the inquiry is
            // verified, and 0 after the listing is deleted.
            Assert.Equal((1, 0), (bll.ValidateAgencyEmailID(email, "Filters", "United States"), bll.ValidateAgencyEmailID(email, "Filters", "Australia")));
        }

        [Fact]
        public void VerifiedSignUpsGetTheirUserAndProfileOnce()
        {
            string email = NewEmail();
            int inquiryID = NewInquiry("Verified", email);
            // InsertUserDetails creates a user and a profile at the given latitude and longitude,
            // sets the inquiry to Verified and stores both ids on it. A second call for the same
            // inquiry returns the same user id.
            int userID = bll.InsertUserDetails(39.8, -89.6, "secret", inquiryID);
            DataRow inquiry = bll.GetVerifyDetailsById(inquiryID).Rows[0];
            Has(inquiry, "Status,User_ID", "Verified", userID);
            int profileID = (int)inquiry["Profile_ID"];
            // Latitude goes in as a double but reads back as a decimal.
            Has(Single(bll.GetProfilesByVertical("Verified")), "User_ID,Profile_ID,Profile_name,latitude1", userID, profileID, "Metro PD", 39.8m);
            Assert.Equal(2, bll.ValidateAgencyEmailID(email, "Verified", "United States"));
            Assert.Equal(userID, bll.InsertUserDetails(39.8, -89.6, "secret", inquiryID));
            Assert.Equal(1, bll.UpdateLogoPath(profileID, "Logos/metro.png"));
            // The order id 77, period 12 and plan "Branded" are saved against the inquiry and read
            // back by profile id.
            Assert.Equal(1, bll.UpdateAgencySubscription(inquiryID, 77, 12, "Branded", true));
            Has(Single(bll.GetUpgradeInfoByProfileID(profileID)), "Order_ID,Subscription_Period,Branded", 77, 12, "Branded");

            // This variant also sets the subscription type, 102 here. InsertTrainingUserDetails
            // makes the user and profile straight from its arguments, with no inquiry, and sets
            // IsTraining on the user.
            bll.InsertNewSubcriptionUserDetails(0, 0, "secret", NewInquiry("Subscribed", NewEmail()), 102);
            Assert.Equal(102, Single(bll.GetProfilesByVertical("Subscribed"))["SubscriptionType_ID"]);
            userID = bll.InsertTrainingUserDetails("Training PD", "Sam", NewEmail(), "secret", "1 Main St", "Springfield", "IL", "62701", "555", 0, 0, "Training");
            Assert.Equal(userID, Single(bll.GetProfilesByVertical("Training"))["User_ID"]);
            Assert.Equal(true, DataAccess.ExecuteScalar("SELECT IsTraining FROM T_Users WHERE User_ID=@userID", new { userID }));
            Assert.Equal("Logos/metro.png", Single(bll.GetProfilesByVertical("Verified"))["Profile_logo_path"]);
        }

        [Fact]
        public void NotesAreAddedEditedAndListedNewestFirst()
        {
            int inquiryID = NewInquiry("Notes", NewEmail());
            var nextAction = new DateTime(2026, 1, 5, 10, 0, 0);
            // An id of 0 inserts and returns the note id; that id then edits the note in place and
            // returns the same id. The action-date variant also stores Next_Action_Date.
            int first = bll.InsertEnquiryNotes(0, "Called", "admin", inquiryID, true);
            bll.InsertEnquiryNotesWithActioDate(0, "Demo booked", "admin", inquiryID, false, nextAction);
            Assert.Equal(first, bll.InsertEnquiryNotes(first, "Called twice", "admin", inquiryID, true));

            // Notes come newest first: the demo note, added second, leads, so editing the first
            // note does not move it ahead.
            DataTable notes = bll.GetEnquiryNotes(0, "", "", inquiryID, false);
            Assert.Equal(new[] { "Demo booked", "Called twice" }, Col(notes, "Note_Text"));
            Assert.Equal(nextAction, notes.Rows[0]["Next_Action_Date"]);
            Assert.Equal(true, notes.Rows[1]["Note_Flag"]);
        }

        [Fact]
        public void AssociatePermissionsAreSavedChangedAndDeleted()
        {
            var (userID, profileID) = DatabaseFixture.NewProfile();
            var (associateID, _) = DatabaseFixture.NewProfile();
            // Permissions are stored under the associate's user id. An id of 0 inserts; an
            // existing id updates Settings and IsTipsAdmin on that row and returns the same id.
            int bulletins = bll.InsertUserPermissionDetails(userID, "Bulletins", 1, 0, associateID, false, userID);
            int contacts = bll.InsertUserPermissionDetails(userID, "Contacts", 1, 0, associateID, false, userID);
            Assert.Equal(bulletins, bll.InsertUserPermissionDetails(userID, "Bulletins", 2, bulletins, associateID, true, userID));
            DataTable saved = bll.GetPermissionsById(associateID);
            Assert.Equal(new[] { "Bulletins", "Contacts" }, Col(saved, "ModuleName"));
            Has(saved.Rows[0], "Settings,IsTipsAdmin", 2, true);
            // Deleting by permission row id returns 1 and leaves only the Bulletins row.
            Assert.Equal(1, bll.DeletePermissions(contacts));
            Assert.Single(bll.GetPermissionsById(associateID).Rows);

            // The overload with a trailing nullable flag is used for the last two calls. The third
            // call targets the same associate and Bulletins button, so it changes the first row
            // rather than adding one, leaving two rows.
            bll.InsertUpdateUserPermissions(profileID, userID, null, true, false, false, associateID, "Bulletins", userID);
            bll.InsertUpdateUserPermissions(profileID, userID, 7, true, false, true, associateID, "AddOn", userID, null);
            bll.InsertUpdateUserPermissions(profileID, userID, null, true, true, false, associateID, "Bulletins", userID, true);
            DataTable rows = bll.GetPermissionsByAssociateId(associateID);
            Assert.Equal(new[] { "Bulletins", "AddOn" }, Col(rows, "ButtonType"));
            Has(rows.Rows[0], "IsPublisher,IsDeleter", true, true);
            Has(bll.GetPermissionValueByUserModuleID(7, associateID).Rows[0], "IsAuthor,IsReviewer,IsDeleter", true, true, false);
            Assert.Equal(2, bll.SaveUserPermissionsById(associateID).Rows.Count);
            // DeletePermissionsByAssociate removes every row of the associate at once.
            bll.DeletePermissionsByAssociate(associateID);
            Assert.Empty(bll.GetPermissionsByAssociateId(associateID).Rows);
        }

        [Fact]
        public void CatalogueListsActiveRowsOfTheDomainAndProfile()
        {
            var (_, profileID) = DatabaseFixture.NewProfile();
            // Each insert puts an inactive or out-of-scope row beside a matching one, so the
            // assertions show which methods filter on IsActive, domain, profile and module id.
            // LAST_INSERT_ID() ties the order detail to the order inserted just before it.
            DataAccess.ExecuteNonQuery("INSERT INTO T_Verticals (Vertical_Name, Domain_Name, IsActive) VALUES ('Retired', 'retired.test', 0);"
                + " INSERT INTO T_Products (Domain_Name, Product_Name, Price, IsActive) VALUES ('shop.test', 'App', 99, 1), ('shop.test', 'Old App', 50, 0);"
                + " INSERT INTO T_SalesPersons (Name, IsActive) VALUES ('Gone Seller', 0);"
                + " INSERT INTO T_Orders (Profile_ID) VALUES (@profileID); INSERT INTO T_OrderDetails (Order_ID, Item_Name) VALUES (LAST_INSERT_ID(), 'Custom Module');"
                + " INSERT INTO T_DataFeeds (Profile_ID, Feeds_Type, UserModule_ID, Feed_Title, IsActive) VALUES (@profileID, 'RSS', 0, 'News', 1), (@profileID, 'RSS', 5, 'Alerts', 1), (@profileID, 'RSS', 5, 'Off', 0)",
                new { profileID });

            Assert.DoesNotContain("Retired", Col(bll.GetActiveVerticals(), "Vertical_Name"));
            Assert.Equal(new[] { "App" }, Col(bll.GetProductsByDomain("shop.test"), "Product_Name"));
            Assert.DoesNotContain("Gone Seller", Col(bll.GetSalesPerson(), "Name"));
            Assert.Equal(new[] { "Custom Module" }, Col(bll.GetPurchaseAddOnsByProfileID(profileID), "Item_Name"));
            // The module templates and app icons come from rows this test does not insert; the
            // private icon is expected before the default one.
            Assert.Equal(new[] { "Most Wanted" }, Col(bll.GetCustomModuleTemplates("uspdhub.com", true), "Module_Name"));
            Assert.Equal(new[] { "AppIcons/wanted-private.png", "AppIcons/default.png" }, Col(bll.GetCustomModuleAppIcons(1, "uspdhub.com", true), "Icon_Path"));
            // Module id 0 returns every active RSS feed of the profile, while 5 returns only that
            // module's active feed; the inactive row appears in neither.
            Assert.Equal(new[] { "News", "Alerts" }, Col(bll.GetDataFeeds(profileID, "RSS", 0), "Feed_Title"));
            Assert.Equal(new[] { "Alerts" }, Col(bll.GetDataFeeds(profileID, "RSS", 5), "Feed_Title"));
        }

        [Fact]
        public void PromoCodeIsRefusedForAnotherDomainAndWhenExpiredOrUsedUp()
        {
            // Each promo row covers one rule: domain, expiry, lifetime, usage limit or archive.
            DataAccess.ExecuteNonQuery("INSERT INTO T_Promocodes (Promocode_Name, Domain_Name, IsSingle, Allowed_Count, Used_Count, IsLifeTime, Expiry_Date, IsArchive) VALUES"
                + " ('SPRING', 'uspdhub.com', 1, 5, 4, 0, CURDATE(), 0), ('OLD', 'uspdhub.com', 0, 0, 0, 0, CURDATE() - INTERVAL 1 DAY, 0),"
                + " ('FOREVER', 'uspdhub.com', 0, 0, 0, 1, '2001-01-01', 0), ('FULL', 'uspdhub.com', 1, 2, 2, 0, NULL, 0), ('SHELVED', 'uspdhub.com', 0, 0, 0, 1, NULL, 1)");

            // Counts the rows CheckPromoCode returns, so 1 means accepted and 0 refused;
            // checkDomain false skips the domain comparison.
            int Valid(string code, string domain = "uspdhub.com", bool checkDomain = true) => bll.CheckPromoCode(code, domain, checkDomain).Rows.Count;
            Assert.Equal((1, 0, 1), (Valid("SPRING"), Valid("SPRING", "twovie.com"), Valid("SPRING", "twovie.com", false)));
            // OLD expired yesterday. FOREVER is lifetime, so its old expiry date is ignored. FULL
            // is single-use with 2 of 2 uses taken. SPRING above, with 4 of 5 used and an expiry
            // of today, is still accepted.
            Assert.Equal((0, 1, 0), (Valid("OLD"), Valid("FOREVER"), Valid("FULL")));
            // Details are still returned for a used-up code but not for an archived one.
            Assert.Single(bll.GetPromocodeDetails("FULL").Rows);
            Assert.Empty(bll.GetPromocodeDetails("SHELVED").Rows);
        }

        [Fact]
        public void InvitationUsesAGeneratedCodeAndCancellingFreesIt()
        {
            var (userID, profileID) = DatabaseFixture.NewProfile();
            // Returns how many codes it made. The filter counts distinct codes of 8 uppercase
            // letters or digits, so 3 means every code is well formed and unique.
            Assert.Equal(3, bll.GenerateSubAppCodes(profileID, userID, 3, true));
            DataTable codes = bll.GetSubAppsByPID(profileID);
            Assert.Equal(3, Col(codes, "Invitation_Code").Distinct().Count(c => c.Length == 8 && c.All(char.IsLetterOrDigit) && c == c.ToUpper()));
            int codeID = (int)codes.Rows[0]["InvCode_ID"];

            string email = NewEmail();
            // The invitation takes a code id. It marks that code used and shows the email on it,
            // and CheckSendInvitationEmail returns 1 while the invitation is active.
            int invitationID = bll.AddInvitation("Ann", "Ray", email, profileID, userID, codeID);
            Assert.Equal(email, Single(bll.GetActiveInvitations(profileID))["Email"]);
            Assert.Equal(1, bll.CheckSendInvitationEmail(email));
            Assert.Equal(email, bll.GetSubAppsByPID(profileID).Rows[0]["Email"]);
            Assert.Equal(true, bll.GetInvitatioCodeDetailsByID(codeID).Rows[0]["IsUsed"]);

            // Cancelling undoes each effect: the status becomes Cancelled, the code is freed with
            // its email reset to DBNull, and the email check drops to 0.
            bll.CancelInvitation(invitationID, userID);
            Assert.Empty(bll.GetActiveInvitations(profileID).Rows);
            Assert.Equal(0, bll.CheckSendInvitationEmail(email));
            Assert.Equal("Cancelled", bll.GetInvitationDetailsByID(invitationID).Rows[0]["Status"]);
            Assert.Equal(false, bll.GetInvitatioCodeDetailsByID(codeID).Rows[0]["IsUsed"]);
            Assert.Equal(DBNull.Value, bll.GetSubAppsByPID(profileID).Rows[0]["Email"]);
        }

        [Fact]
        public void AudioTipsAutoEmailAndPinCodeAreKept()
        {
            var (userID, profileID) = DatabaseFixture.NewProfile();
            // Rows with profile 0 are shared, and only the one whose domain matches the requested
            // domain is listed, after the profile's own rows.
            DataAccess.ExecuteNonQuery("INSERT INTO T_AudioTipsManager (Profile_ID, Audio_Name, Vertical_Domain) VALUES (0, 'System Intro', 'audio.test'), (0, 'Elsewhere', 'other.test')");
            bll.Insert_UpdateAudio_TipsManager(0, profileID, userID, "Welcome", "welcome.mp3", true, 0, "Intro");
            bll.Insert_UpdateAudio_TipsManager(0, profileID, userID, "Tips", "tips.mp3", true, 0, "Tips");

            DataTable audios = bll.GetAudio_TipsManager(profileID, userID, "audio.test");
            // Both profile rows were saved as default, yet only Tips, the newer one, still reads
            // True, so adding a default clears the earlier one.
            Assert.Equal(new[] { "Tips", "Welcome", "System Intro" }, Col(audios, "Audio_Name"));
            Assert.Equal(new[] { "True", "False" }, Col(audios, "IsDefault").Take(2));

            // An existing Audio_ID edits that row, turning Welcome into Hello with no default.
            // Deleting Tips leaves Hello and then the shared row.
            bll.Insert_UpdateAudio_TipsManager((int)audios.Rows[1]["Audio_ID"], profileID, userID, "Hello", "hello.mp3", false, 0, "Intro");
            bll.DeleteAudio_TipsManager((int)audios.Rows[0]["Audio_ID"]);
            Assert.Equal(new[] { "Hello", "System Intro" }, Col(bll.GetAudio_TipsManager(profileID, userID, "audio.test"), "Audio_Name"));

            bll.UpdateAutoOnOff(userID, false);
            Assert.Equal(false, DataAccess.ExecuteScalar("SELECT Auto_Email FROM T_Users WHERE User_ID=@userID", new { userID }));
            DataAccess.ExecuteNonQuery("UPDATE T_Profiles SET App_Name='MetroApp' WHERE Profile_ID=@profileID", new { profileID });
            // Pin codes are kept per app name: the second call replaces 1111 with 2468, and
            // GetAppPinCode for the profile's user returns a single row.
            bll.CreateUpdatePinCode("1111", "MetroApp");
            bll.CreateUpdatePinCode("2468", "MetroApp");
            Assert.Equal("2468", Single(bll.GetAppPinCode(userID))["Pin_Code"]);
        }

        [Fact]
        public void DeletedListingIsNoLongerListed()
        {
            string email = NewEmail();
            // Deleting the inquiry removes it from its vertical's listing and frees its email for
            // a new sign-up.
            bll.DeleteSelectedListing(NewInquiry("Deleted", email));
            Assert.Empty(bll.GetVerifyListingDtls(0, "All", "Deleted", "").Rows);
            Assert.Equal(0, bll.ValidateAgencyEmailID(email, "Deleted", "United States"));
        }
    }
}
