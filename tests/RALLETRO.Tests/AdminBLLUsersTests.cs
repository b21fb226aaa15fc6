/*
 * Exercises AdminBLL against a shared database. Each test creates its own users, profiles or
 * catalogue rows under Guid-based names, calls the business-layer methods, and reads the results
 * back through the same layer or through direct SQL via DataAccess. The private helpers turn
 * DataTable results into id arrays, single rows and column-by-column comparisons, so each
 * assertion fits on one line. NewUser wraps AddConsumer, which adds a user when userID is 0 and
 * edits that user otherwise. LoginsToday reads the login log from yesterday to tomorrow. The
 * Database collection keeps these tests from running in parallel with other classes in that
 * collection.
 */
using System;
using System.Data;
using System.Linq;
using WELMEVEXDAL;
using Xunit;

namespace RALLETRO.Tests
{
    [Collection("Database")]
    public class AdminBLLUsersTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test method, so every test gets its own
        /// AdminBLL.
        /// </summary>
        private readonly AdminBLL admin = new AdminBLL();

        /// <summary>
        /// The 32 hex digits of a new Guid make a username no earlier run has used, so lookups by
        /// name match only this test's rows in the shared database.
        /// </summary>
        private static string NewName() => Guid.NewGuid().ToString("N") + "@example.test";

        /// <summary>
        /// Convert.ToInt32 rather than a cast lets integer columns of any width compare with int
        /// ids. The column defaults to User_ID.
        /// </summary>
        private static int[] Ids(DataTable dt, string name = "User_ID") => dt.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[name])).ToArray();

        /// <summary>
        /// Enumerable.Single throws on zero rows or on more than one, so every call also asserts
        /// exactly one match.
        /// </summary>
        private static DataRow Single(DataTable dt) => dt.Rows.Cast<DataRow>().Single();

        /// <summary>
        /// Compares the row's values, in the order the columns are listed, with expected. For
        /// example, Has(row, "User_ID,Role_ID", 5, 3) passes only if the columns hold 5 and 3. The
        /// boxed values must also match in type, which is why decimals are written as 549.00m and
        /// longs as 1L.
        /// </summary>
        private static void Has(DataRow row, string columns, params object[] expected) => Assert.Equal(expected, columns.Split(',').Select(c => row[c]));

        /// <summary>
        /// The window starts the day before and ends the day after today, so a login made during
        /// the test falls inside it at any hour.
        /// </summary>
        private DataTable LoginsToday(int userID) => admin.GetLoginDetailsbyUserID(userID, DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"), DateTime.Today.AddDays(1).ToString("yyyy-MM-dd"));

        /// <summary>
        /// The name is used as both username and email, and the other fields are fixed so tests can
        /// assert on them. A userID of 0 creates a user; an existing id makes AddConsumer update
        /// that user and return the same id.
        /// </summary>
        private int NewUser(string name, string password, int roleId, bool isActive = true, int userID = 0, string firstname = "Pat")
        {
            return admin.AddConsumer(name, password, name, firstname, "Lee", "First pet?", "Rex", "Home town?", "Springfield", roleId, isActive, "1 Main St", "Suite 4", "Springfield", "IL", "United States", "0", "62701", "5551230001", userID, false);
        }

        [Fact]
        public void AdminSignsInWithItsStoredPasswordAndTheSignInIsLogged()
        {
            string name = NewName();
            int adminID = NewUser(name, "Secret-1", 3);
            // Right after creation the row from ValidateConsumer has DBNull for Last_Login.
            Has(Single(admin.ValidateConsumer(name, "Secret-1")), "User_ID,Role_ID,Last_Login", adminID, 3, DBNull.Value);
            Assert.Equal(adminID, admin.CheckAdminUser(name, "Secret-1"));
            // Two sign-ins have happened by now, yet Single expects one login row for today. That
            // row's Login_Date must equal the Last_Login stored on the admin record.
            Assert.Equal(Single(LoginsToday(adminID))["Login_Date"], Single(admin.GetAdminDetails(adminID))["Last_Login"]);
            Assert.Equal(adminID, Single(admin.GetAdminUserDetails(name))["User_ID"]);
            Assert.Equal(adminID, Single(admin.GetAdminUserDetailsCheck(name))["User_ID"]);

            // Saving again with isActive false under the same id deactivates the admin.
            // CheckAdminUser then returns 0 and GetAdminDetailsCheck finds nothing, while
            // GetAdminDetails still returns the row.
            NewUser(name, "Secret-1", 3, false, adminID);
            Assert.Equal(0, admin.CheckAdminUser(name, "Secret-1"));
            Assert.Empty(admin.GetAdminDetailsCheck(adminID).Rows);
            Assert.Single(admin.GetAdminDetails(adminID).Rows);

            string consumer = NewName();
            // A role 1 user passes ValidateConsumer, but CheckAdminUser returns 0 for it and
            // GetAdminUserDetails finds nothing. The same calls accept the role 3 user above.
            int consumerID = NewUser(consumer, "pw", 1);
            Assert.Equal(consumerID, Single(admin.ValidateConsumer(consumer, "pw"))["User_ID"]);
            Assert.Equal(0, admin.CheckAdminUser(consumer, "pw"));
            Assert.Empty(admin.GetAdminUserDetails(consumer).Rows);
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            string name = NewName();
            int adminID = NewUser(name, "Secret-1", 3);
            // "secret-1" differs from the stored "Secret-1" only in case and is refused, so
            // matching is case-sensitive. An empty password is refused too, and none of the failed
            // attempts adds a row to the login log.
            Assert.Empty(admin.ValidateConsumer(name, "secret-1").Rows);
            Assert.Empty(admin.ValidateConsumer(name, "").Rows);
            Assert.Equal(0, admin.CheckAdminUser(name, "Secret-2"));
            Assert.Empty(LoginsToday(adminID).Rows);
        }

        [Fact]
        public void UsersAreEditedTypedSearchedAndGetNewPasswords()
        {
            string name = NewName();
            int userID = NewUser(name, "pw", 2);
            // Only the first name changes in this edit; the next line checks that the address, the
            // second question and IsFree (the last AddConsumer argument) kept their values.
            Assert.Equal(userID, NewUser(name, "pw", 2, userID: userID, firstname: "Sam"));
            Has(Single(admin.GetUserDetailsByID(userID)), "Firstname,User_address2,Password_Question2,IsFree", "Sam", "Suite 4", "Home town?", false);
            Assert.Contains(userID, Ids(admin.FillUsersData(2)));
            Assert.Contains(userID, Ids(admin.FillUsersData(false)));
            // A 12-character prefix of the username finds the user, so the Username search matches
            // part of the text; the last argument filters by country.
            Assert.Single(admin.GetUsersData(name.Substring(0, 12), "Username", false, "", "United States").Rows);

            // UpdateUserType returns 1 for the one row changed. After it sets the flag to true, a
            // search with the flag false misses the user and one with true finds it. The
            // User_email search works because NewUser stores the name as the email.
            Assert.Equal(1, admin.UpdateUserType(userID, true));
            Assert.Empty(admin.GetUsersData(name, "Username", false, "", "").Rows);
            Assert.Equal(userID, Single(admin.GetUsersData(name, "User_email", true, "", "United States"))["User_ID"]);
            // The bool overload of FillUsersData splits users on the same flag; the int overload
            // lists by role, as the role 2 check above shows.
            Assert.DoesNotContain(userID, Ids(admin.FillUsersData(false)));
            Assert.Contains(userID, Ids(admin.FillUsersData(true)));

            // ChangePasswordByAdmin is keyed by username and returns 1. The old password stops
            // validating at once.
            Assert.Equal(1, admin.ChangePasswordByAdmin(name, "New-2"));
            Assert.Equal("New-2", Single(admin.GetPasswordByUserName(name))["Password"]);
            Assert.Empty(admin.ValidateConsumer(name, "pw").Rows);
            Assert.Single(admin.ValidateConsumer(name, "New-2").Rows);
        }

        [Fact]
        public void ArchivedUserIsNoLongerListed()
        {
            string name = NewName();
            int userID = NewUser(name, "pw", 1);
            // Archiving hides the user from every listing, search and sign-in checked below.
            // GetUserDetailsByID still returns the row with IsArchived true, so the record is
            // kept.
            Assert.Equal(1, admin.ArchiveUser(userID, true));
            Assert.DoesNotContain(userID, Ids(admin.FillUsersData(false)));
            Assert.DoesNotContain(userID, Ids(admin.FillUsersData(1)));
            Assert.DoesNotContain(userID, Ids(admin.FillUsersAnalysisData()));
            Assert.Empty(admin.GetUsersData(name, "Username", false, "", "").Rows);
            Assert.Empty(admin.ValidateConsumer(name, "pw").Rows);
            Assert.Equal(true, Single(admin.GetUserDetailsByID(userID))["IsArchived"]);

            // Passing false to ArchiveUser brings the user back into the role listing.
            admin.ArchiveUser(userID, false);
            Assert.Contains(userID, Ids(admin.FillUsersData(1)));
        }

        [Fact]
        public void MembersAreFoundAndAssociatesLatestLoginsShown()
        {
            // NewProfile returns a new user and its profile. The UPDATE moves that profile into
            // the Members vertical with subscription type 101, which GetMemberDetails reports as
            // Premium.
            var (userID, profileID) = DatabaseFixture.NewProfile("Member PD");
            DataAccess.ExecuteNonQuery("UPDATE T_Profiles SET Vertical='Members', SubscriptionType_ID=101 WHERE Profile_ID=@profileID", new { profileID });
            string name = (string)Single(admin.GetUserDetailsByProfileID(profileID))["Username"];
            Has(Single(admin.GetMemberDetails(userID)), "Profile_ID,Profile_name,Subscription_Name", profileID, "Member PD", "Premium");
            // With one argument GetMemberDetails takes a user id. With two it takes a profile id,
            // or a username when the id is 0. Both lookups must return the same user.
            Assert.Equal(new[] { userID, userID }, new[] { admin.GetMemberDetails(profileID, ""), admin.GetMemberDetails(0, name) }.Select(dt => (int)Single(dt)["User_ID"]));
            // The second argument is the vertical; the same email under another vertical finds
            // nothing.
            Assert.Equal(profileID, Single(admin.GetProfileIDByUserEmail(name, "Members"))["Profile_ID"]);
            Assert.Empty(admin.GetProfileIDByUserEmail(name, "Other").Rows);

            string associate = NewName();
            int associateID = NewUser(associate, "pw", 2);
            // Parent_UserID links the new user to the member as its associate. The
            // ValidateConsumer call then writes the associate's login that the next lines read.
            DataAccess.ExecuteNonQuery("UPDATE T_Users SET Parent_UserID=@userID WHERE User_ID=@associateID", new { userID, associateID });
            admin.ValidateConsumer(associate, "pw");
            var login = (DateTime)Single(LoginsToday(associateID))["Login_Date"];
            // Only logins strictly after the given time count: one second earlier includes the
            // login, and the exact login time excludes it.
            Has(Single(admin.GetAssociateLatestLogin(userID, login.AddSeconds(-1))), "User_ID,Latest_Login", associateID, login);
            Assert.Empty(admin.GetAssociateLatestLogin(userID, login).Rows);
            // FillUsersAnalysisData gives a login count per user; it comes back as a 64-bit
            // integer, hence 1L.
            Assert.Equal(1L, admin.FillUsersAnalysisData().Rows.Cast<DataRow>().Single(r => (int)r["User_ID"] == associateID)["Login_Count"]);
        }

        [Fact]
        public void DeletedUserIsGoneWithItsProfileAndTheDeletionIsKept()
        {
            var (userID, profileID) = DatabaseFixture.NewProfile();
            // DeleteUsersRecord takes the user id, the id of whoever deletes (7) and an IP
            // address, and returns 1. It removes the user and its profile and records the deleter
            // and IP in T_DeletedUsers, which is read directly with SQL.
            Assert.Equal(1, admin.DeleteUsersRecord(userID, 7, "127.0.0.1"));
            Assert.Empty(admin.GetUserDetailsByID(userID).Rows);
            Assert.Empty(admin.GetUserDetailsByProfileID(profileID).Rows);
            Has(Single(DataAccess.GetDataTable("SELECT Deleted_By, IP_Address FROM T_DeletedUsers WHERE User_ID=@userID", new { userID })), "Deleted_By,IP_Address", 7, "127.0.0.1");
        }

        [Fact]
        public void CatalogueRowsAreAddedEditedAndSearched()
        {
            // The 8-character tag makes each catalogue name unique to this run, so Where and
            // Single find only these rows.
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            // An empty id string makes AddSubscription insert. The new id is then found by name in
            // the full list, and the test expects it above 101.
            admin.AddSubscription("", "12", "Gold " + tag, "Yearly gold", "499.00", "Yearly", "admin", true);
            int subscriptionID = admin.FillSubscriptionData().Rows.Cast<DataRow>().Where(r => (string)r["Subscription_Name"] == "Gold " + tag).Select(r => (int)r["SubscriptionType_ID"]).Single();
            Assert.True(subscriptionID > 101);
            // Passing the id as text makes the same method update that row; the price, modifier
            // and active flag change.
            admin.AddSubscription(subscriptionID.ToString(), "12", "Gold " + tag, "Yearly gold", "549.00", "Yearly", "cs", false);
            Has(Single(admin.GetSubscriptionDetails(subscriptionID)), "Subscription_Price,Modified_By,IsActive", 549.00m, "cs", false);

            // AddIndustry takes "0" rather than an empty string for a new row. GetIndustryData
            // searches for the tag in whichever column is named, so the Keywords search only
            // matches after the update appends the tag.
            admin.AddIndustry("0", "Security " + tag, "Public Safety", "admin", "Alarms and guards", "alarm,guard", true);
            string industryID = Single(admin.GetIndustryData(tag, "Industry_name"))["Industry_ID"].ToString();
            admin.AddIndustry(industryID, "Security " + tag, "Safety", "admin", "Alarms and guards", "alarm,guard," + tag, true);
            Has(Single(admin.GetIndustryDetails(industryID)), "Industry_Category,Industry_Keywords", "Safety", "alarm,guard," + tag);
            Assert.Single(admin.GetIndustryData(tag, "Industry_Keywords").Rows);
            Assert.Contains(int.Parse(industryID), Ids(admin.FillIndustryData(), "Industry_ID"));

            // Business links are inserted with an empty id and found by name, and their id is
            // passed back as text to update the URL and the active flag.
            admin.AddBussinessLink("", "Links " + tag, "http://localhost/a", "Agency links", "admin", true);
            string linkID = Single(admin.BussinessLinkNameSearch("Links " + tag))["BLink_ID"].ToString();
            admin.AddBussinessLink(linkID, "Links " + tag, "http://localhost/b", "Agency links", "admin", false);
            Has(Single(admin.GetBusinessLinksDetails(linkID)), "BLink_Url,IsActive", "http://localhost/b", false);
            Assert.Contains(int.Parse(linkID), Ids(admin.FillBussinessData(), "BLink_ID"));

            // The slot arguments are page name, maximum, available and cost. The edit lowers the
            // available slots from 4 to 3 while the maximum stays 10.
            admin.AddAdsSlots("", "Home " + tag, "10", "4", "25.50", true, "admin");
            string slotID = admin.FillAdsData().Rows.Cast<DataRow>().Single(r => (string)r["Page_Name"] == "Home " + tag)["Slot_ID"].ToString();
            admin.AddAdsSlots(slotID, "Home " + tag, "10", "3", "25.50", true, "admin");
            Has(Single(admin.GetAdsDetails(slotID)), "Max_Slots,Available_Slots,Slot_Cost", 10, 3, 25.50m);
        }

        [Fact]
        public void DiscountCodesWordFiltersAndBusinessTypesAreListed()
        {
            // These rows are not created by this test. The expectations are two discount codes in
            // descending id order, code 2 found by "school", code 1 being SPRING10 at 10 percent,
            // and two filter words in alphabetical order.
            Assert.Equal(new[] { 2, 1 }, Ids(admin.FillDiscountData(), "DiscountCode_ID"));
            Assert.Equal(2, Single(admin.GetDiscountData("school"))["DiscountCode_ID"]);
            Has(Single(admin.GetDiscountCodeDetails("1")), "Discount_Code,Discount_Percentage", "SPRING10", 10.00m);
            Assert.Equal(new[] { "scam", "spam" }, admin.FillWordFilterData().Rows.Cast<DataRow>().Select(r => (string)r["Word"]));
            Assert.Equal("spam", Single(admin.GetWordFilterDetails("1"))["Word"]);

            string type = "Fire " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // An id of 0 inserts and returns the new id; an existing id updates that row and
            // returns the same id.
            int typeID = admin.InsertUpdateBusinessType(0, type, true);
            Assert.Equal(typeID, admin.InsertUpdateBusinessType(typeID, type + " Dept", false));
            Has(Single(admin.GetBusinessTypedetailsByID(typeID)), "Business_Type,IsActive", type + " Dept", false);
            Assert.Contains(typeID, Ids(admin.GetallBusinessTypes(), "BusinessType_ID"));
            // The usability count is the number of profiles using the type: 0 at first, then 1
            // after one profile's BusinessType_ID is set directly.
            Assert.Equal(0, admin.GetBusinessTypeUsabilityCount(typeID));
            var (_, profileID) = DatabaseFixture.NewProfile();
            DataAccess.ExecuteNonQuery("UPDATE T_Profiles SET BusinessType_ID=@typeID WHERE Profile_ID=@profileID", new { typeID, profileID });
            Assert.Equal(1, admin.GetBusinessTypeUsabilityCount(typeID));
        }

        [Fact]
        public void ProfilesAreEditedSwitchedOffAndOnAndGetTheirTools()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            var (userID, profileID) = DatabaseFixture.NewProfile();
            // Arguments run in profile field order, with the categories as the list "3,5", a
            // template name, the modifying user id 9 and the profile id last. The call returns 1
            // and leaves IsEzSmartSite false.
            Assert.Equal(1, admin.UpdateBusinessProfileDetails("Metro " + tag, "http://localhost/metro", "City police", "Pat Lee", "Mon-Fri", "9-5", "1 Main St", "", "Springfield", "IL",
                "3,5", "62701", "5551230001", "5551230002", "ClassicBlue", 9, profileID));
            Has(Single(admin.GetProfileDetailsByProfileID(profileID)), "Profile_name,Profile_Categories,Template_Name,Modified_By,IsEzSmartSite", "Metro " + tag, "3,5", "ClassicBlue", 9, false);
            Assert.Single(admin.Searchprofiles(tag, "Profile_name").Rows);

            // Switching the profile off moves it from Searchprofiles to SearchInActiveprofiles and
            // into FillProfileActiveData(0); switching it back lists it under
            // FillProfileActiveData(1).
            Assert.Equal(1, admin.UpdateInActiveflagByprofileID(profileID));
            Assert.Empty(admin.Searchprofiles(tag, "Profile_name").Rows);
            Assert.Equal(profileID, Single(admin.SearchInActiveprofiles(tag, "Profile_name"))["Profile_ID"]);
            Assert.Contains(profileID, Ids(admin.FillProfileActiveData(0), "Profile_ID"));
            Assert.Equal(1, admin.UpdateActiveflagByprofileID(profileID));
            Assert.Contains(profileID, Ids(admin.FillProfileActiveData(1), "Profile_ID"));

            admin.UpdateEzsmartSiteByprofileID(true, profileID);
            Assert.Equal(true, Single(admin.GetProfileDetailsByProfileID(profileID))["IsEzSmartSite"]);

            // Eight tool flags come first, then two counts, the modifier, the total price and one
            // more amount. Selected_Emails_Count reads back 200, the second count, not 500.
            admin.UpdateUserSelectedTools(userID, true, false, true, false, true, false, true, false, 500, 200, "admin", 99.50m, 10m);
            Has(Single(admin.GetUpdateToolsByUserID(userID)), "IsWebsite,IsFlyers,IsSocialmedia,Selected_Emails_Count,Tools_Total_Price,Tools_Modified_By", true, false, true, 200, 99.50m, "admin");
        }
    }
}
