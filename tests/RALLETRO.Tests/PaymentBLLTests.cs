/*
 * Tests the AuthorizedNet payment wrapper against a gateway that each test instance starts on a
 * loopback address. The tests cover one-off card charges, the full customer-profile lifecycle,
 * error codes read back from the gateway, an unreachable endpoint and a sample round trip. The
 * static ApproveCharges flag decides whether charges pass, so tests that raise it set it back
 * before they end. One test rewrites the API URL in the process-wide app settings and restores it
 * in a finally block.
 */
using System.Configuration;
using AuthorizeNet;
using WELMEVEXDAL;
using Xunit;

namespace RALLETRO.Tests
{
    /// <summary>
    /// xUnit does not run tests in the same collection in parallel, which matters here because the
    /// approval flag and the app settings are shared by the whole process.
    /// </summary>
    [Collection("Database")]
    public class PaymentBLLTests
    {
        private readonly AuthorizedNet gateway = new AuthorizedNet();

        /// <summary>
        /// xUnit builds a new instance for each test, so this constructor resets ApproveCharges to
        /// false before every test, even when an earlier test failed while the flag was raised.
        /// </summary>
        public PaymentBLLTests()
        {
            AuthorizeNetGateway.Start("http://127.0.0.1:8931/", ConfigurationManager.AppSettings["CheckPC"], ConfigurationManager.AppSettings["CheckPCKey"]);
            AuthorizeNetGateway.ApproveCharges = false;
        }

        [Fact]
        public void CardChargeIsDeclinedUnlessTheGatewayApprovesIt()
        {
            // With approval off the call is expected to return the string "2", and with approval
            // on it returns "1", so the result is a string code and not a bool.
            Assert.Equal("2", gateway.AdvanceIntegrationForAuthorizedNet("4111111111111111", "1230", "49.95", "Pat", "Lee", "1 Main St", "IL", "62701", "CreditCard", "123", "AUTH_CAPTURE"));
            AuthorizeNetGateway.ApproveCharges = true;
            Assert.Equal("1", gateway.AdvanceIntegrationForAuthorizedNet("4111111111111111", "1230", "49.95", "Pat", "Lee", "1 Main St", "IL", "62701", "CreditCard", "123", "AUTH_CAPTURE"));
            AuthorizeNetGateway.ApproveCharges = false;
        }

        [Fact]
        public void CustomerProfileIsCreatedChargedUpdatedAndDeleted()
        {
            long profileID = gateway.CreateCustomerProfile("chief@springfield.test", "Springfield PD", out string message, out string code);
            Assert.True(profileID > 0);
            Assert.Equal(("Successful.", "I00001"), (message, code));
            long addressID = gateway.CreateCustomerAddress(profileID, "1 Main St", "Springfield", "IL", "62701");
            long paymentID = gateway.CreateCustomerPaymentProfile(profileID, "4111111111111111", "2030-12", "123", out message, out code);
            Assert.True(addressID > 0 && paymentID > 0);

            // A declined charge comes back from CreateTransaction as false rather than as an
            // exception.
            Assert.False(gateway.CreateTransaction(profileID, paymentID, 49.95m, "INV-1"));
            AuthorizeNetGateway.ApproveCharges = true;
            Assert.True(gateway.CreateTransaction(profileID, paymentID, 49.95m, "INV-1"));
            AuthorizeNetGateway.ApproveCharges = false;

            AnetApi.Schema.customerProfileMaskedType profile = gateway.GetCustomerProfile(profileID);
            Assert.Equal("Springfield PD", profile.description);
            // Ids in the gateway schema are strings, so the numeric payment id is converted before
            // it is compared.
            Assert.Equal(paymentID.ToString(), profile.paymentProfiles[0].customerPaymentProfileId);
            Assert.Equal("Springfield", profile.shipToList[0].city);

            profile.description = "Springfield PD billing";
            Assert.True(gateway.UpdateCustomerProfile(profile, "billing@springfield.test"));
            Assert.True(gateway.UpdateCustomerAddress(profileID, "", "2 Oak Ave", "Chicago", "IL", "60601", addressID.ToString()));
            // Ids are passed as strings here, and the call also rewrites the billing address,
            // which the billTo check below reads back.
            Assert.True(gateway.UpdateCustomerPaymentProfile(profileID, paymentID.ToString(), "4012888888881881", "2031-01", "Pat", "Lee", "", "2 Oak Ave", "Chicago", "IL", "60601", "US", "", ""));
            profile = gateway.GetCustomerProfile(profileID);
            Assert.Equal(("billing@springfield.test", "Springfield PD billing"), (profile.email, profile.description));
            Assert.Equal("Chicago", profile.shipToList[0].city);
            Assert.Equal("Chicago", profile.paymentProfiles[0].billTo.city);
            // The newest LOG row must be the one UpdateCustomerAddress wrote, so the
            // payment-profile update and the fetch that follow it are expected to add no LOG row.
            Assert.Equal("UpdateCustomerAddress() -  Message: Successful.", DataAccess.ExecuteScalar("SELECT Message FROM T_ErrorLog WHERE Error_Type='LOG' ORDER BY ErrorLog_ID DESC LIMIT 1"));

            Assert.True(gateway.DeleteCustomerProfile(profileID));
            Assert.Null(gateway.GetCustomerProfile(profileID));
            // Once the profile is deleted, fetching it yields null and a second delete returns
            // false.
            Assert.False(gateway.DeleteCustomerProfile(profileID));
        }

        [Fact]
        public void GatewayErrorsAreReadIntoTheMessageAndCode()
        {
            // For an unknown profile id the create calls return 0, and
            // CreateCustomerPaymentProfile copies the gateway's error text and code into its out
            // parameters.
            Assert.Equal(0, gateway.CreateCustomerPaymentProfile(999999, "4111111111111111", "2030-12", "123", out string message, out string code));
            Assert.Equal(("The record cannot be found.", "E00040"), (message, code));
            Assert.Equal(0, gateway.CreateCustomerAddress(999999, "1 Main St", "Springfield", "IL", "62701"));
        }

        [Fact]
        public void UnreachableGatewayIsReportedAsAFailure()
        {
            AspNetHost.BeginRequest();
            var settings = ConfigurationManager.AppSettings;
            // AppSettings is read-only, so the test clears the protected IsReadOnly flag through
            // reflection in order to overwrite one key in place.
            typeof(System.Collections.Specialized.NameObjectCollectionBase).GetProperty("IsReadOnly", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(settings, false);
            string url = settings["CheckPCXmlApiUrl"];
            // This points the XML API at a loopback port other than the one the gateway was
            // started on, so each call below is expected to report 0 or false.
            settings["CheckPCXmlApiUrl"] = "http://127.0.0.1:9/xml/v1/request.api";
            try
            {
                Assert.Equal(0, gateway.CreateCustomerProfile("chief@springfield.test", "Springfield PD", out string message, out string code));
                Assert.Equal(0, gateway.CreateCustomerPaymentProfile(1001, "4111111111111111", "2030-12", "123", out message, out code));
                Assert.False(gateway.UpdateCustomerProfile(new AnetApi.Schema.customerProfileMaskedType { customerProfileId = "1001" }, "billing@springfield.test"));
                Assert.False(gateway.UpdateCustomerAddress(1001, "", "2 Oak Ave", "Chicago", "IL", "60601", "1002"));
            }
            finally
            {
                // The original URL is restored in finally so that later tests do not inherit the
                // changed URL when an assertion fails.
                settings["CheckPCXmlApiUrl"] = url;
            }
        }

        [Fact]
        public void SampleProfileRoundTripLeavesNoProfileBehind()
        {
            // CIMAuthorizedNet must return an empty string and leave the gateway's profile count
            // as it found it.
            int before = AuthorizeNetGateway.ProfileCount;
            Assert.Equal("", gateway.CIMAuthorizedNet());
            Assert.Equal(before, AuthorizeNetGateway.ProfileCount);
        }
    }
}
