/*
 * Runs the call-index add-on business layer against a real database and checks what its read
 * methods return after each write. Each test makes its own profile through
 * DatabaseFixture.NewProfile, adds an app button row directly in SQL, and then drives AddOnBLL
 * (and CommonBLL for module defaults) through create, update, reorder, visibility, group, contact,
 * duplicate-check and delete calls. Results come back as DataTable or DataSet rows and are
 * compared through Col, which turns a column into strings. The tests cover private and public call
 * items, contact groups, default items, dashboard message counts and credit usage.
 */
using System;
using System.Data;
using System.Linq;
using WELMEVEXDAL;
using Xunit;

namespace RALLETRO.Tests
{
    /// <summary>
    /// Tests in the same xUnit collection do not run in parallel with each other, so tests that
    /// share the database do not interleave their writes.
    /// </summary>
    [Collection("Database")]
    public class AddOnBLLCallIndexTests
    {
        private readonly AddOnBLL bll = new AddOnBLL();

        /// <summary>
        /// Convert.ToString turns each cell into text. Booleans become "True" or "False", ids
        /// become digits, and DBNull becomes "", so one helper can compare any column against a
        /// string array.
        /// </summary>
        private static string[] Col(DataTable dt, string name) => dt.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[name])).ToArray();

        /// <summary>
        /// An app button of the profile, as the manage-buttons page makes them
        /// </summary>
        private static int NewButton(int userID, int profileID, string buttonType)
        {
            // TabName and ButtonType both get buttonType. The new id comes from LAST_INSERT_ID()
            // in the same command, and the anonymous object supplies @userID, @profileID and
            // @buttonType by name.
            return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_UserCustomModules (Profile_ID, User_ID, TabName, ButtonType) VALUES (@profileID, @userID, @buttonType, @buttonType); SELECT LAST_INSERT_ID();",
                new { userID, profileID, buttonType }));
        }

        /// <summary>
        /// Passing 0 as the first argument creates a new item, and the new id is returned.
        /// emailGroups holds the group ids as text; 609 passes the staff group's id so the item
        /// resolves to that group's contacts.
        /// </summary>
        private int NewPrivateItem(int userID, int profileID, int moduleID, string title, string emailGroups = "")
        {
            return bll.InsertUpdateCallIndexData(0, profileID, userID, title, "", "5550100", true, "Help needed", emailGroups, false, "", "", false, "", "", true, false, true,
                userID, userID, moduleID, false, true, false, "Alert", "", "", "Calls the office", "<p>" + title + "</p>", true, true, false, false);
        }

        /// <summary>
        /// Passing 0 creates a new contact under moduleID. CheckEmailExists later treats that
        /// button as the scope for duplicate checks.
        /// </summary>
        private int NewContact(int userID, int profileID, int moduleID, string firstName, string email, string mobile = "")
        {
            return bll.InsertUpdateContacts(0, firstName, "Lee", email, "", "", "", "", "", "", mobile, "", true, false, moduleID, profileID, userID, userID, "Officer", "Metro PD", false, false);
        }

        [Fact]
        public void PrivateCallItemsAreSavedReorderedAndDeleted()
        {
            AspNetHost.BeginRequest();
            var (userID, profileID) = DatabaseFixture.NewProfile();
            int moduleID = NewButton(userID, profileID, "PrivateCallAddOns");
            int first = NewPrivateItem(userID, profileID, moduleID, "Dispatch");
            int second = NewPrivateItem(userID, profileID, moduleID, "Front Desk");
            // The managed list returns items in the order they were created.
            Assert.Equal(new[] { "Dispatch", "Front Desk" }, Col(bll.GetAllManageCallIndexAddOns(userID, moduleID), "Title"));

            // Passing an existing id updates that row instead of inserting one, and the same id
            // comes back. The re-read row shows the new title, mobile number and group ids "7",
            // while Order_No stays 1 from when it was created first.
            Assert.Equal(first, bll.InsertUpdateCallIndexData(first, profileID, userID, "Dispatch 24/7", "", "5550199", false, "", "", true, "Help", "7", false, "", "", false, false, true,
                userID, userID, moduleID, false, true, false, "", "Alert", "", "", "", true, false, false, false));
            DataRow row = bll.GetCallIndexDetailsByID(first).Rows[0];
            Assert.Equal(new object[] { "Dispatch 24/7", "5550199", true, "7", 1 }, new[] { row["Title"], row["Mobile_Number"], row["IsAutoPushNotification"], row["PushNotification_GroupIDs"], row["Order_No"] });

            // The order is set explicitly as second=1 and first=2, so the by-order listing must
            // return second before first, even though first was created earlier.
            bll.UpdateCallAddonOrder(second, 1, userID);
            bll.UpdateCallAddonOrder(first, 2, userID);
            Assert.Equal(new[] { $"{second}", $"{first}" }, Col(bll.GetAllCallIndexAddOnsByorder(moduleID), "Custom_ID"));
            // The profile's private-call button is the first row of the first table.
            Assert.Equal(moduleID, bll.GetPrivateCallAddOnsButtons(userID).Tables[0].Rows[0]["UserModule_ID"]);

            // After deletion, the item is gone both from the managed list and from the lookup by
            // id.
            bll.DeleteCallIndexItem(second, userID);
            Assert.Equal(new[] { "Dispatch 24/7" }, Col(bll.GetAllManageCallIndexAddOns(userID, moduleID), "Title"));
            Assert.Empty(bll.GetCallIndexByID(second).Tables[0].Rows);
        }

        [Fact]
        public void HiddenItemLeavesTheAppButtonsButStaysManaged()
        {
            AspNetHost.BeginRequest();
            var (userID, profileID) = DatabaseFixture.NewProfile();
            int moduleID = NewButton(userID, profileID, "PrivateCallAddOns");
            int shown = NewPrivateItem(userID, profileID, moduleID, "Dispatch");
            int hidden = NewPrivateItem(userID, profileID, moduleID, "Records");

            // The call toggles visibility and returns 1. Listing buttons with a null module covers
            // the whole profile and leaves out the now-hidden item. The managed list still shows
            // both items, with IsVisible True and False.
            Assert.Equal(1, bll.ChangeCallAddOnVisiblity(hidden, userID));
            Assert.Equal(new[] { $"{shown}" }, Col(bll.GetCallIndex_Buttons(profileID, null), "Custom_ID"));
            Assert.Equal(new[] { "True", "False" }, Col(bll.GetAllManageCallIndexAddOns(userID, moduleID), "IsVisible"));

            // A second toggle makes the item visible again, so the module-filtered listing has 2
            // rows.
            bll.ChangeCallAddOnVisiblity(hidden, userID);
            Assert.Equal(2, bll.GetCallIndex_Buttons(profileID, moduleID).Rows.Count);
        }

        [Fact]
        public void ContactsAssignedToAGroupAreListedByItUntilDeleted()
        {
            AspNetHost.BeginRequest();
            var (userID, profileID) = DatabaseFixture.NewProfile();
            int moduleID = NewButton(userID, profileID, "PrivateCallAddOns");
            // A group id of 0 creates a group. Passing an existing id, as at 594, renames "Chiefs"
            // to "Command" and returns the same id.
            int staff = bll.AddGroup(0, "Staff", "On duty", true, false, moduleID, profileID, userID, userID);
            int chiefs = bll.AddGroup(0, "Chiefs", "", true, false, moduleID, profileID, userID, userID);
            Assert.Equal(chiefs, bll.AddGroup(chiefs, "Command", "Chiefs", true, false, moduleID, profileID, userID, userID));

            int ann = NewContact(userID, profileID, moduleID, "Ann", "ann@example.test");
            // Importing with staff as the group assigns Bob at creation, so 602 sees him in the
            // group without a separate AssignGroupContactID call.
            int bob = bll.InsertImportContacts(0, "Bob", "Ray", "bob@example.test", "", "", "", "", "", "", "5550002", "", true, false, moduleID, profileID, userID, userID, staff, "Clerk", "Metro PD");
            NewContact(userID, profileID, moduleID, "Cy", "cy@example.test");
            // Before the assignment the check gives 0. After AssignGroupContactID it gives 1.
            Assert.Equal(0, bll.CheckAssignGroupToContact(ann, staff));
            bll.AssignGroupContactID(0, staff, ann);
            bll.AssignGroupContactID(0, chiefs, ann);
            Assert.Equal((1, 1), (bll.CheckAssignGroupToContact(ann, staff), bll.CheckCallIndexAssignGroupToContact(bob, staff, moduleID)));

            // Cy has no group, so only Ann and Bob are active under staff.
            Assert.Equal(new[] { "Ann", "Bob" }, Col(bll.GetActiveContacts(moduleID, $"{staff}"), "FirstName"));
            // Groups come back by name, Command before Staff, not in creation order. The counts at
            // 606 follow the same order: Command has Ann (1), and Staff has Ann and Bob (2).
            Assert.Equal(new[] { "Command", "Staff" }, Col(bll.GetCallIndexGroups(moduleID).Tables[0], "GroupName"));
            Assert.Equal(new[] { "1", "2" }, Col(bll.GetGroupsData(moduleID).Tables[0], "Contacts_Count"));
            // Ann's groups are joined with ", " in name order.
            Assert.Equal("Command, Staff", bll.GetCallContactGroups(ann));
            Assert.Equal("Clerk", bll.GetContactByID(bob).Tables[0].Rows[0]["Position"]);
            Assert.Equal(new[] { "Ann", "Bob" }, Col(bll.GetGroupContactsByID(NewPrivateItem(userID, profileID, moduleID, "Dispatch", $"{staff}")), "FirstName"));
            // The search text "bob" narrows the staff group's invitation list to Bob alone.
            Assert.Equal(new[] { "Bob" }, Col(bll.GetAllContactsForSendInvitation(moduleID, userID, $"{staff}", "bob"), "FirstName"));
            Assert.Equal(new[] { "Ann" }, Col(bll.SearchEmailID("ann@", moduleID), "FirstName"));

            // DeleteContacts takes the ids as a string and returns 1 for the single deleted
            // contact. Bob then drops out of both the group listing and the full contact list.
            Assert.Equal(1, bll.DeleteContacts($"{bob}"));
            Assert.Equal(new[] { "Ann" }, Col(bll.GetActiveContacts(moduleID, $"{staff}"), "FirstName"));
            Assert.Equal(new[] { "Ann", "Cy" }, Col(bll.GetAllContacts(moduleID), "FirstName"));
            // Deleting staff removes it from the invitation group names and from Ann's group text,
            // and the group can no longer be read by id.
            bll.DeleteGroups($"{staff}");
            Assert.Equal(new[] { "Command" }, Col(bll.GetGroupNamesForSendInvitation(moduleID, userID), "GroupName"));
            Assert.Equal("Command", bll.GetCallContactGroups(ann));
            Assert.Empty(bll.GetGroupByID(staff).Tables[0].Rows);
        }

        [Fact]
        public void DuplicateEmailOrMobileIsRefusedWithinTheButton()
        {
            var (userID, profileID) = DatabaseFixture.NewProfile();
            int moduleID = NewButton(userID, profileID, "PrivateCallAddOns");
            int ann = NewContact(userID, profileID, moduleID, "Ann", "ann@example.test", "5550001");

            // The check gives 1 when the email or the mobile number is already used on the button.
            // It gives 0 when the only match is the contact named by the third argument (an edit
            // of that contact), or when the match is on a different button.
            Assert.Equal(1, bll.CheckEmailExists("ann@example.test", moduleID, 0, ""));
            Assert.Equal(1, bll.CheckEmailExists("new@example.test", moduleID, 0, "5550001"));
            Assert.Equal(0, bll.CheckEmailExists("ann@example.test", moduleID, ann, "5550001"));
            Assert.Equal(0, bll.CheckEmailExists("ann@example.test", NewButton(userID, profileID, "PrivateCallAddOns"), 0, ""));
        }

        [Fact]
        public void PublicCallItemsGroupsAndTheDefaultContact()
        {
            AspNetHost.BeginRequest();
            var (userID, profileID) = DatabaseFixture.NewProfile();
            int moduleID = NewButton(userID, profileID, "PublicCallAddOns");
            // A private item on another button shows that the public listing at 646 returns only
            // public items.
            NewPrivateItem(userID, profileID, NewButton(userID, profileID, "PrivateCallAddOns"), "Private line");
            int itemID = bll.InsertUpdatePublicCallIndexData(0, profileID, userID, "Report a Tip", "", "5550100", true, "A tip", "", true, "A tip", "", true, false, true,
                userID, userID, moduleID, false, true, true, "Tip", "Tip", "Send a tip", "<p>Tip</p>", true, false, true, true, false, 2, 5);
            DataRow row = bll.GetPublicCallIndexDetailsByID(itemID).Rows[0];
            // The trailing arguments 2 and 5 come back as AppUserAnonymousType and Category_ID.
            // Short_Url is stored as "".
            Assert.Equal(new object[] { "Report a Tip", true, 2, 5, "" }, new[] { row["Title"], row["IsAnonymous"], row["AppUserAnonymousType"], row["Category_ID"], row["Short_Url"] });
            Assert.Equal(new[] { "Report a Tip" }, Col(bll.GetPublicCallIndex_Buttons(profileID, null), "Title"));

            // Calling this twice still leaves a single "Pat" contact, so a repeated call does not
            // add a duplicate.
            bll.InsertDefaultContact(itemID, userID);
            bll.InsertDefaultContact(itemID, userID);
            DataTable contacts = bll.GetSmartConnectContactsbyUserModuleID(moduleID);
            Assert.Equal(new[] { "Pat" }, Col(contacts, "FirstName"));
            int contactID = (int)contacts.Rows[0]["Contact_ID"];
            int groupID = bll.AddGroupForPublicCallIndex(0, "Tip Line", "", true, false, moduleID, profileID, userID, userID);
            bll.AssignPublicCallIndexGroupContactID(0, groupID, contactID);
            Assert.Equal(1, bll.CheckPublicAssignGroupToContact(contactID, groupID, moduleID));
            Assert.Equal("Tip Line", bll.GetCallContactGroupsForPublicCallIndex(contactID));
        }

        [Fact]
        public void CallModuleDefaultsDashboardMessagesAndCredits()
        {
            AspNetHost.BeginRequest();
            var common = new CommonBLL();
            var (userID, profileID) = DatabaseFixture.NewProfile();
            int moduleID = NewButton(userID, profileID, "PublicCallAddOns");
            // The profile's Vertical is set before the defaults are inserted for "uspdhub.com".
            DataAccess.ExecuteNonQuery("UPDATE T_Profiles SET Vertical='USPDhub' WHERE Profile_ID=@profileID", new { profileID });
            // The defaults produce exactly one public item, "Report a Tip", and one profile image.
            // GetCallModuleDefaultitems reports the same title as CallTitle.
            common.InsertDefaultCallItems(moduleID, profileID, userID, "uspdhub.com");
            DataRow item = bll.GetAllPublicCallIndexAddOnsByorder(moduleID).Rows.Cast<DataRow>().Single();
            Assert.Equal("Report a Tip", item["Title"]);
            Assert.Single(common.GetCallModuleProfileImages(moduleID, "").Rows);
            int itemID = Convert.ToInt32(item["Custom_ID"]);
            Assert.Equal("", bll.GetPublicCallIndexDetailsByID(itemID).Rows[0]["Short_Url"]);
            Assert.Equal("Report a Tip", bll.GetCallModuleDefaultitems("uspdhub.com", "PublicCallAddOns").Rows[0]["CallTitle"]);

            // Two messages for the item are inserted, and only one is unread (IsRead 0). The
            // dashboard row must give Total_Count 2 as a long and Unread_Count 1 after
            // Convert.ToDecimal.
            DataAccess.ExecuteNonQuery("INSERT INTO T_AppMessages (UserModule_ID, Custom_ID, Message, IsRead) VALUES (@moduleID, @itemID, 'Loud party', 0), (@moduleID, @itemID, 'Lost dog', 1)", new { moduleID, itemID });
            DataRow counts = common.GetAllAppMessagesCountForDashboard(userID, profileID).Rows.Cast<DataRow>().Single();
            Assert.Equal((2L, 1m), ((long)counts["Total_Count"], Convert.ToDecimal(counts["Unread_Count"])));

            // Successive reductions add up: 3 + 2 gives 5 used credits.
            common.UpdatePrivateQRConnectCreditsReduceUsage(profileID, 3);
            common.UpdatePrivateQRConnectCreditsReduceUsage(profileID, 2);
            Assert.Equal(5, DataAccess.ExecuteScalar("SELECT PrivateQRConnect_UsedCredits FROM T_Profiles WHERE Profile_ID=@profileID", new { profileID }));
        }
    }
}
