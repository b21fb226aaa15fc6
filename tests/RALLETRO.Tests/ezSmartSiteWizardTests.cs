/*
 * Tests ezSmartSiteWizard against the shared database: the wizard steps write into a user's
 * profile, and the template, help, glossary and sales-code lookups read seeded rows. Each test
 * calls the wizard methods in step order, then checks the outcome either through the wizard's own
 * getters or by reading T_Profiles directly.
 */
using System.Data;
using WELMEVEXDAL;
using Xunit;

namespace RALLETRO.Tests
{
    [Collection("Database")]
    public class ezSmartSiteWizardTests
    {
        private readonly RALLETRO.ezSmartSiteWizard wizard = new RALLETRO.ezSmartSiteWizard();

        [Fact]
        public void WizardStepsFillTheProfileAndPickATemplate()
        {
            // The new profile is the one every later wizard step writes into.
            var (userID, profileID) = DatabaseFixture.NewProfile("Draft");
            wizard.InsertezSmartSiteWizard(userID, 2);
            wizard.InsertezSmartSiteOption(userID, 3);
            wizard.InsertBusinessContactDetails(profileID, "Pat Lee", "Springfield PD", "chief@springfield.test");
            wizard.InsertBusinessAddress(profileID, "1 Main St", "Suite 2", "Springfield", "IL", "62701", "5551234567", "12", "5557654321", "www.springfield.test", "");
            wizard.InsertBusinessHours(profileID, "9-5", "Mon-Fri", "police, safety");
            wizard.InsertBusinessDescription(profileID, "Serving since 1900", "120", "125 years", "Protect", "Integrity", "About the department", "Public");
            wizard.InsertBusinessMembership(profileID, "Chamber of Commerce");

            // The mode and option saved by the first two steps read back from the status row.
            DataTable status = wizard.CheckEzsmartsiteStatus(userID);
            Assert.Equal(2, status.Rows[0]["Wizard_Mode"]);
            Assert.Equal(3, status.Rows[0]["Wizard_Option"]);

            // Contacts are found by username, so the username is read from T_Users first.
            DataTable contacts = wizard.PopulateUserContacts((string)DataAccess.ExecuteScalar("SELECT Username FROM T_Users WHERE User_ID=@userID", new { userID }));
            Assert.Equal("Springfield PD", contacts.Rows[0]["Profile_name"]);
            Assert.Equal("chief@springfield.test", contacts.Rows[0]["Profile_ContactEmail"]);

            // Takes the first master template and the second child under it. The child is assigned
            // by name, and the seed makes it ClassicGreen.
            int masterID = (int)wizard.GetezSmartSiteMasterTemplates().Rows[0]["Template_ID"];
            string child = (string)wizard.GetezSmartSiteChildTemplatesForMasterID(masterID).Rows[1]["Template_Name"];
            // The child's details point back to the master it was listed under.
            Assert.Equal(masterID, wizard.GetezSmartSiteTemplateDetailsForTemplateName(child).Rows[0]["Master_ID"]);
            wizard.UpdateezSmartSiteTemaplteForProfileID(profileID, child, userID);

            // One read of T_Profiles shows that the address, hours, description and membership
            // steps all landed in the same row.
            DataTable profile = DataAccess.GetDataTable("SELECT * FROM T_Profiles WHERE Profile_ID=@profileID", new { profileID });
            Assert.Equal("ClassicGreen", profile.Rows[0]["Template_Name"]);
            Assert.Equal("Springfield", profile.Rows[0]["Profile_City"]);
            Assert.Equal("Mon-Fri", profile.Rows[0]["Profile_BusinessDays"]);
            Assert.Equal("120", profile.Rows[0]["No_Of_Emp"]);
            Assert.Equal("Chamber of Commerce", profile.Rows[0]["Local_memberships"]);
        }

        [Fact]
        public void HelpAndGlossaryMenusAreBrowsedAndEdited()
        {
            DataTable masters = wizard.GetHelpMasterMenuItems(false, "USPDhub");
            Assert.Equal("Getting Started", masters.Rows[0]["Help_Name"]);
            // The true flag switches to the lite menu set, whose first entry differs from the full
            // set.
            Assert.Equal("Lite Getting Started", wizard.GetHelpMasterMenuItems(true, "USPDhub").Rows[0]["Help_Name"]);
            int helpID = (int)wizard.GetHelpChildMenuForMasterID((int)masters.Rows[0]["Help_ID"]).Rows[0]["Help_ID"];
            // The content and video file are stored together, and each reads back from the same
            // help row.
            wizard.UpdateHelpContentbyHelpID(helpID, "<p>New steps</p>", "bulletin.flv");
            Assert.Equal("<p>New steps</p>", wizard.GetHelpmenuDetailsbyHelpID(helpID).Rows[0]["Help_Content"]);
            Assert.Equal("bulletin.flv", wizard.GetHelpmenuDetailsbyHelpID(helpID).Rows[0]["Video_File"]);

            // Glossary browsing follows the same master-then-child path as help, using
            // Glossary_ID.
            int glossaryMasterID = (int)wizard.GetGlossaryMasterMenuItems().Rows[0]["Glossary_ID"];
            int glossaryID = (int)wizard.GetGlossaryChildMenuForMasterID(glossaryMasterID).Rows[0]["Glossary_ID"];
            wizard.UpdateGlossaryContentbyGlossaryID(glossaryID, "<p>A tile on the app's home screen.</p>");
            Assert.Equal("<p>A tile on the app's home screen.</p>", wizard.GetGlossarymenuDetailsbyGlossaryID(glossaryID).Rows[0]["Glossary_Content"]);
        }

        [Fact]
        public void SalesCodeIsValidOnlyWhileActive()
        {
            var salesCodes = new SalesCodeBLL();
            // SC-100 relies on the column default for IsActive, while SC-OLD is stored as
            // inactive.
            DataAccess.ExecuteNonQuery("INSERT INTO T_SalesCodeConfig (Sales_Code) VALUES ('SC-100'); INSERT INTO T_SalesCodeConfig (Sales_Code, IsActive) VALUES ('SC-OLD', 0)");
            Assert.True(salesCodes.validateSalesCode("SC-100"));
            // An inactive code and a code that does not exist both validate as false.
            Assert.False(salesCodes.validateSalesCode("SC-OLD"));
            Assert.False(salesCodes.validateSalesCode("SC-999"));
        }
    }
}
