/*
 * Runs the add-on items business layer against a real database and checks its listings after each
 * write. NewAddOnButton creates a profile and a purchased "Most Wanted" button through CommonBLL.
 * NewItem adds bulletin items to that button through AddOnBLL.AddUpdateItem. The tests then
 * update, reorder, publish, copy, delete, schedule, unsubscribe and cancel those items, and read
 * the results back as DataTable rows through Column. Further tests cover default and initial app
 * buttons, renaming and reordering them, and which forms remain to be purchased.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

namespace RALLETRO.Tests
{
    [Collection("Database")]
    public class AddOnBLLItemsTests
    {
        private readonly AddOnBLL addOn = new AddOnBLL();

        /// <summary>
        /// The button is active from now until one year ahead. The returned tuple gives later calls
        /// the user, profile and button ids together.
        /// </summary>
        private static (int UserID, int ProfileID, int ButtonID) NewAddOnButton()
        {
            var (userID, profileID) = DatabaseFixture.NewProfile();
            int buttonID = new CommonBLL().InsertUserCustomModules(profileID, userID, userID, 1, "AppIcons/wanted.png", "Most Wanted", true, DateTime.Now, DateTime.Now,
                DateTime.Now.AddYears(1), "ManageAddOns.aspx", true, "AddOn", "Purchased");
            return (userID, profileID, buttonID);
        }

        /// <summary>
        /// AspNetHost.BeginRequest runs before each AddUpdateItem call. Passing an item id of 0
        /// creates a new item, and category defaults to "Wanted".
        /// </summary>
        private int NewItem((int UserID, int ProfileID, int ButtonID) button, string title, string category = "Wanted")
        {
            AspNetHost.BeginRequest();
            return addOn.AddUpdateItem(button.ProfileID, button.UserID, button.UserID, 0, button.ButtonID, 1, title, "<p>" + title + "</p>", "<Item/>", false, true, false, true,
                null, false, null, null, category);
        }

        private static string[] Column(DataTable table, string name)
        {
            return table.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[name])).ToArray();
        }

        [Fact]
        public void ItemIsSavedOrderedPublishedAndCopied()
        {
            var button = NewAddOnButton();
            var (userID, profileID, buttonID) = button;
            Assert.Equal("Most Wanted", addOn.GetAddOnById(buttonID).Rows[0]["TabName"]);

            int john = NewItem(button, "John Doe");
            int jane = NewItem(button, "Jane Roe");
            // Passing john's id updates that item in place. Re-reading it shows the new escaped
            // HTML.
            addOn.AddUpdateItem(profileID, userID, userID, john, buttonID, 1, "John Doe", "<p>Armed &amp; dangerous</p>", "<Item/>", false, true, false, true, null, false, null, null, "Wanted");
            Assert.Equal("<p>Armed &amp; dangerous</p>", addOn.GetCustomModuleByID(john).Rows[0]["Bulletin_HTML"]);

            // Moving John to position 2 puts Jane first in the managed list.
            Assert.Equal(1, addOn.UpdateOrder(john, 2, userID));
            Assert.Equal(new[] { "Jane Roe", "John Doe" }, Column(addOn.GetAllManageAddOns(0, "", userID, buttonID), "Bulletin_Title"));

            // Jane is published with a time one minute in the past, so only she appears among the
            // published items. Filtering the managed list with 2 and "Wanted" returns just the
            // unpublished John, while 0 and "" return every item.
            addOn.UpdateCustomModulePublish(true, userID, userID, jane, DateTime.Now.AddMinutes(-1), true);
            Assert.Equal(new[] { "Jane Roe" }, Column(addOn.GetPublishedItemsByID(userID, buttonID), "Bulletin_Title"));
            Assert.Equal(new[] { "John Doe" }, Column(addOn.GetAllManageAddOns(2, "Wanted", userID, buttonID), "Bulletin_Title"));

            // The copy gets the new title and keeps the HTML, but it starts unpublished. An image
            // file named after the copy's id is written under Upload/CustomModules/<profileID>,
            // and it begins with the JPEG start marker FF D8.
            int copy = addOn.CopyItem(john, "John Doe (2)", userID, profileID, userID);
            DataRow copied = addOn.GetCustomModuleByID(copy).Rows[0];
            Assert.Equal("John Doe (2)", copied["Bulletin_Title"]);
            Assert.Equal("<p>Armed &amp; dangerous</p>", copied["Bulletin_HTML"]);
            Assert.False((bool)copied["IsPublished"]);
            byte[] image = File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Upload", "CustomModules", profileID.ToString(), copy + ".jpg"));
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, image.Take(2));
        }

        [Fact]
        public void TakenNameIsReportedAndDeletedItemIsNoLongerListed()
        {
            var button = NewAddOnButton();
            var (userID, _, buttonID) = button;
            int item = NewItem(button, "Road Closure", "Notices");
            addOn.UpdateCustomModulePublish(true, userID, userID, item, null, true);

            // The title check is scoped to the button: the same title and category on a fresh
            // button report no clash.
            Assert.Single(addOn.CheckAvailability(userID, "Road Closure", "Notices", buttonID).Rows);
            Assert.Empty(addOn.CheckAvailability(userID, "Road Closure", "Notices", NewAddOnButton().ButtonID).Rows);

            // After deletion, the item leaves the managed list, the published list and the title
            // check.
            addOn.DeleteCustomModule(item);
            Assert.Empty(addOn.GetAllManageAddOns(0, "", userID, buttonID).Rows);
            Assert.Empty(addOn.GetPublishedItemsByID(userID, buttonID).Rows);
            Assert.Empty(addOn.CheckAvailability(userID, "Road Closure", "Notices", buttonID).Rows);
        }

        [Fact]
        public void CampaignsAreScheduledSentAndReported()
        {
            var button = NewAddOnButton();
            var (userID, profileID, buttonID) = button;
            int item = NewItem(button, "John Doe");
            // Both times are 9:00, with later three days after today.
            DateTime today = DateTime.Today.AddHours(9), later = DateTime.Today.AddDays(3).AddHours(9);
            // The first schedule is already sent to two addresses. The second is still pending for
            // the later date.
            int sent = addOn.InsertItemScheduleDetails(item, profileID, userID, "Wanted: John Doe", "a@example.test, b@example.test", today, today, 1, true, "", false, "", userID, 1, false);
            int pending = addOn.InsertItemScheduleDetails(item, profileID, userID, "Reminder", "a@example.test", later, today, 0, false, "", false, "", userID, 1, false);

            // Only the pending schedule counts here, and its date is the maximum scheduled date.
            Assert.Equal(1, addOn.CheckforItemSchedule(userID, buttonID));
            Assert.Equal(later, Convert.ToDateTime(addOn.GetItemMaxScheduleingDate(userID, buttonID)));
            Assert.Equal(1, addOn.CheckItemSendingCountforSendingDate(userID, later, buttonID));
            Assert.Equal(1, addOn.GetItemCountforDayforUserDateAndCustomID(userID, today, item));
            // The scheduled details hold only the pending row. The campaign listing holds both,
            // later date first.
            Assert.Equal(new[] { pending.ToString() }, Column(addOn.GetScheduledDetailsByCustomID(item), "Schedule_ID"));
            Assert.Equal(new[] { pending.ToString(), sent.ToString() }, Column(addOn.GetCampaignItemDetailsByDates(item), "Schedule_ID"));
            Assert.Equal(new[] { "Wanted: John Doe" }, Column(addOn.GetSendItemsByProfileID(profileID, buttonID), "Subject"));
            Assert.Equal("John Doe", addOn.GetItemDetailsBySchID(sent).Rows[0]["Bulletin_Title"]);
            Assert.Equal(2, Convert.ToInt32(addOn.GetItemsCounts(item, 1, profileID).Tables[0].Rows[0]["Sent_Count"]));
        }

        [Fact]
        public void UnsubscribedRecipientIsCountedAsOptOut()
        {
            var button = NewAddOnButton();
            int item = NewItem(button, "John Doe");
            addOn.InsertItemScheduleDetails(item, button.ProfileID, button.UserID, "Wanted", "a@example.test,b@example.test", DateTime.Now, DateTime.Now, 1, true, "", false, "", button.UserID, 1, false);

            // Unsubscribing one of the two recipients returns 1, and that recipient then appears
            // as one opt-out in both counts.
            Assert.Equal(1, addOn.UnsubscribeItemForSchMasterHisIDandUserID(item, button.UserID, "b@example.test"));
            Assert.Equal(1L, addOn.GetOptOutCountForItems(item).Rows[0]["OptOut_Count"]);
            Assert.Equal(1, Convert.ToInt32(addOn.GetItemsCounts(item, 1, button.ProfileID).Tables[0].Rows[0]["OptOut_Count"]));
        }

        [Fact]
        public void CancelledCampaignIsNoLongerListedOrCounted()
        {
            var button = NewAddOnButton();
            var (userID, profileID, buttonID) = button;
            int item = NewItem(button, "John Doe");
            DateTime later = DateTime.Today.AddDays(2);
            addOn.InsertItemScheduleDetails(item, profileID, userID, "Reminder", "a@example.test", later, DateTime.Now, 0, false, "", false, "", userID, 1, false);

            // Cancelling clears the pending schedule. The checks return 0, the max date becomes
            // "", and both listings are empty.
            addOn.CancelItemCampaign(item);
            Assert.Equal(0, addOn.CheckforItemSchedule(userID, buttonID));
            Assert.Equal("", addOn.GetItemMaxScheduleingDate(userID, buttonID));
            Assert.Equal(0, addOn.CheckItemSendingCountforSendingDate(userID, later, buttonID));
            Assert.Empty(addOn.GetScheduledDetailsByCustomID(item).Rows);
            Assert.Empty(addOn.GetCampaignItemDetailsByDates(item).Rows);
        }

        [Fact]
        public void DefaultAndInitialButtonsAreAddedRenamedAndOrdered()
        {
            var (userID, profileID) = DatabaseFixture.NewProfile();
            addOn.InsertDefaultAppButtons(profileID, userID, "uspdhub.com", userID);
            // Exactly one initial AddOn is offered. Installing it at 820 removes it from the
            // offered list.
            DataRow initial = addOn.GetInitialAddOns("uspdhub.com", "AddOn", userID).Rows.Cast<DataRow>().Single();
            addOn.InsertInitialAddOns((int)initial["DefaultButton_ID"], (int)initial["Module_ID"], userID, profileID, userID);
            Assert.Empty(addOn.GetInitialAddOns("uspdhub.com", "AddOn", userID).Rows);
            addOn.AddAdditionalTab("uspdhub.com", profileID, "Bulletins");

            DataTable buttons = addOn.GetUserCustomModules(userID);
            // The defaults, the extra "Bulletins" tab and the installed add-on give three buttons,
            // and the third row is "Most Wanted".
            Assert.Equal(new[] { "Bulletins", "Bulletins", "Most Wanted" }, Column(buttons, "TabName"));
            int wanted = (int)buttons.Rows[2]["UserModule_ID"];
            addOn.UpdateCustomModuleIcon(wanted, false, "Wanted Persons", "AppIcons/wanted2.png", false, userID);
            // The second call passes empty name and icon, and those are kept from the first call
            // while IsVisible ends up true.
            addOn.UpdateCustomModuleIcon(wanted, true, "", "", true, userID);
            DataRow renamed = addOn.GetUserCustomModuleById(wanted).Rows[0];
            Assert.Equal(new object[] { "Wanted Persons", "AppIcons/wanted2.png", true }, new[] { renamed["TabName"], renamed["App_Icon"], renamed["IsVisible"] });

            // Order 0 moves the button to the first row of the unfiltered manage list. Passing its
            // id instead narrows the list to one row.
            Assert.Equal(1, addOn.UpdateAppButtnOrder(wanted, 0, userID));
            Assert.Equal("Wanted Persons", addOn.GetManageAddOns(userID, null).Tables[0].Rows[0]["TabName"]);
            Assert.Single(addOn.GetManageAddOns(userID, wanted).Tables[0].Rows);
            Assert.Equal("Wanted Persons", addOn.GetAppVerionDetailsByUMID(userID, profileID, wanted).Rows[0]["TabName"]);
        }

        [Fact]
        public void PurchasedFormIsActiveAndNoLongerRemaining()
        {
            var (userID, _, buttonID) = NewAddOnButton();
            // Both forms are offered before any purchase. After form 1 is purchased, "Incident
            // Report" is active and only "Volunteer Sign-up" remains.
            Assert.Equal(2, addOn.GetRemainingForms(buttonID, "uspdhub.com", userID).Rows.Count);

            addOn.InsertPurchasedForms(1, buttonID, 1, userID, true);
            Assert.Equal(new[] { "Volunteer Sign-up" }, Column(addOn.GetRemainingForms(buttonID, "uspdhub.com", userID), "Form_Name"));
            Assert.Equal(new[] { "Incident Report" }, Column(addOn.GetActiveForms(buttonID, null), "Form_Name"));
        }
    }
}
