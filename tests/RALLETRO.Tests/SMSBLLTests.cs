/*
 * Tests the SMS business layer against the shared test database. The tests cover sending and
 * deleting messages, looking up purchases per profile, and drawing recipients from contact groups.
 * Each test makes its own profile through DatabaseFixture, so rows written by other tests don't
 * enter its counts.
 */
using System;
using System.Data;
using System.Linq;
using WELMEVEXDAL;
using Xunit;

namespace RALLETRO.Tests
{
    [Collection("Database")]
    public class SMSBLLTests
    {
        private readonly SMSBLL sms = new SMSBLL();

        [Fact]
        public void SentSmsIsListedCountedAndGoneOnceDeleted()
        {
            var (userID, profileID) = DatabaseFixture.NewProfile();
            int smsID = sms.InsertSMSDetails("Road closed on Main St", userID, profileID, "5551230001,5551230002");

            Assert.Equal("Road closed on Main St", sms.GetManageSMS(profileID).Rows[0]["Message"]);
            Assert.Equal("5551230001,5551230002", sms.GetSMSDetailsBySMSID(smsID).Rows[0]["Mobile_Numbers"]);
            // The count comes back as a boxed 64-bit integer, so the expected value must be 1L,
            // because a boxed int 1 would not compare equal.
            Assert.Equal(1L, sms.GetAllSMSCount(profileID).Rows[0]["Sent_Count"]);

            sms.DeleteSMS(smsID);
            Assert.Empty(sms.GetManageSMS(profileID).Rows);
            Assert.Empty(sms.GetSMSDetailsBySMSID(smsID).Rows);
        }

        [Fact]
        public void PurchaseOfSmsIsFoundOnlyForItsProfile()
        {
            var (_, profileID) = DatabaseFixture.NewProfile();
            var (_, otherProfileID) = DatabaseFixture.NewProfile();
            Assert.False(sms.CheckPurchaseSMSExists(profileID));

            // This inserts an order and, through LAST_INSERT_ID, a detail row tied to that order,
            // which gives this profile an SMS purchase of 500.
            DataAccess.ExecuteNonQuery("INSERT INTO T_Orders (Profile_ID) VALUES (@profileID); INSERT INTO T_OrderDetails (Order_ID, Item_Type, Item_Name, Quantity) VALUES (LAST_INSERT_ID(), 20001, 'SMS', 500)", new { profileID });
            Assert.True(sms.CheckPurchaseSMSExists(profileID));
            Assert.False(sms.CheckPurchaseSMSExists(otherProfileID));
            // The value is converted to decimal so the check holds whatever numeric type the
            // purchased total comes back as.
            Assert.Equal(500m, Convert.ToDecimal(sms.GetAllSMSCount(profileID).Rows[0]["Purchased_Count"]));
        }

        [Fact]
        public void RecipientsComeOnceFromTheChosenGroupsAndNotificationIsStored()
        {
            var (userID, profileID) = DatabaseFixture.NewProfile();
            var contacts = new AddOnBLL();
            int staff = contacts.AddGroup(0, "Staff", "", true, false, 0, profileID, userID, userID);
            int parents = contacts.AddGroup(0, "Parents", "", true, false, 0, profileID, userID, userID);
            // The lambda imports a contact with only a name and a mobile number set into one
            // group, and it returns the new contact id.
            Func<string, string, int, int> import = (name, mobile, groupID) => contacts.InsertImportContacts(0, name, "", "", "", "", "", "", "", "", mobile, "", true, false, 0, profileID, userID, userID, groupID, "", "");
            // The first contact lands in Staff on import and is then also assigned to Parents, so
            // it belongs to both groups. The second contact has no mobile number.
            contacts.AssignGroupContactID(0, parents, import("Ann", "5550001", staff));
            import("Bob", "", staff);
            import("Cy", "5550003", parents);

            Func<DataTable> groups = () => sms.GetGroupsByUserID(userID, false);
            // Groups are expected in name order.
            Assert.Equal(new[] { "Parents", "Staff" }, groups().Rows.Cast<DataRow>().Select(r => (string)r["GroupName"]));
            Assert.Empty(sms.GetGroupsByUserID(userID, true).Rows);

            // Asking for both groups with a mobile number required yields the shared contact once
            // rather than twice, leaves out the contact without a number, and adds the
            // Parents-only contact.
            DataTable withMobile = sms.GetContactsByContactGroupID(staff + "," + parents, userID, true);
            Assert.Equal(new[] { "Ann", "Cy" }, withMobile.Rows.Cast<DataRow>().Select(r => (string)r["FirstName"]));
            // Without the mobile filter, Staff alone returns both of its contacts, including the
            // one with no number.
            Assert.Equal(2, sms.GetContactsByContactGroupID(staff.ToString(), userID, false).Rows.Count);

            int contactID = Convert.ToInt32(withMobile.Rows[0]["Contact_ID"]);
            int notificationID = sms.AddSMSNotification("Meeting at 6", contactID, staff, 0, new DateTime(2026, 12, 10, 9, 0, 0), profileID, 1);
            Assert.Equal("Meeting at 6", DataAccess.ExecuteScalar("SELECT Message FROM T_SMSNotifications WHERE SMSNotification_ID=@notificationID AND Contact_ID=@contactID", new { notificationID, contactID }));

            // DeleteGroups takes a comma-separated list of ids, the same form as the contact query
            // above.
            contacts.DeleteGroups(parents.ToString());
            Assert.Equal("Staff", Assert.Single(groups().Rows.Cast<DataRow>())["GroupName"]);
        }
    }
}
