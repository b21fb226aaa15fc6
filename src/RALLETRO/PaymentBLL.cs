/*
 * Sends card payments and customer-profile operations to a payment gateway and turns the replies
 * into simple return values. AdvanceIntegrationForAuthorizedNet builds a URL-encoded form post by
 * hand and returns the first '|'-delimited field of the reply. The CIM methods each build a typed
 * request object, have XmlAPIUtilities add merchant credentials, post it, deserialize the reply,
 * and return true, an id or a profile only when the reply has the expected response type.
 * CIMAuthorizedNet chains them in a fixed order, because every later call needs the profile id
 * returned by CreateCustomerProfile.
 */
using System;
using System.Linq;
using AnetApi.Schema;
using System.Configuration;
using System.Collections;

namespace RALLETRO
{
    /// <summary>
    /// String constants for payment modes, so that callers compare against one shared spelling
    /// rather than repeating literals.
    /// </summary>
    public class PaymentModes
    {
        public const string PayPal = "PayPal";
        public const string CreditCard = "CreditCard";
        public const string ECS = "ECS";
        /// <summary>
        /// Unlike the other values, this one is lower case, and ordinary string comparisons are
        /// case-sensitive, so a "Check" spelling will not match it.
        /// </summary>
        public const string Check = "check";
        public const string BillMe = "BillMe";
    }

    /// <summary>
    /// Wraps the gateway calls; every method reads credentials from the static fields below, and
    /// the two update methods log through the CommonBLL instance.
    /// </summary>
    public class AuthorizedNet
    {
        /// <summary>
        /// Each AuthorizedNet instance gets its own CommonBLL, used only to write the log entries
        /// in UpdateCustomerProfile and UpdateCustomerAddress.
        /// </summary>
        private CommonBLL objCommonBLL = new CommonBLL();

        /// <summary>
        /// Read once, when the type is first used; if the "CheckPC" key is absent, AppSettings
        /// returns null and ToString throws, which surfaces as a TypeInitializationException on any
        /// first use of the class.
        /// </summary>
        public static readonly string ApiLoginID = ConfigurationSettings.AppSettings["CheckPC"].ToString();
        public static readonly string TransactionKey = ConfigurationSettings.AppSettings["CheckPCKey"].ToString();

        /// <summary>
        /// Posts one card transaction as form fields and returns only the text before the first '|'
        /// in the reply, for example "1" from a reply that begins "1|1|1|This transaction has been
        /// approved.". Network or HTTP errors from GetRequestStream or GetResponse are not caught
        /// here and reach the caller as exceptions.
        /// </summary>
        public string AdvanceIntegrationForAuthorizedNet(string cardNumber, string expDate, string amount, string firstname, string lastName, string address, string state, string zipCode, string paymentMode, string cvvnumber, string authType)
        {
            // If this key is missing the value is null, and WebRequest.Create then throws before
            // anything is sent.
            string post_url = System.Configuration.ConfigurationSettings.AppSettings["CheckPCName"];  //post_url is your TESTING or RELEASE URL

            //Step1 : Populate your AUTHORIZE.NET keys in your “web.config”, you have got it while creating the AUTH.NET LOGIN   

            //If you have many parameters to post to AUTH.NET, you can maintain a hash table like below


            Hashtable post_values = new Hashtable();

            //the API Login ID and Transaction Key must be replaced with valid values

            post_values.Add("x_login", ApiLoginID);
            // Both credentials come from the static fields, so every call from this process posts
            // under the same merchant account.
            post_values.Add("x_tran_key", TransactionKey);



            // The reply parsing at the end of this method splits on the same '|' character given
            // here, so the delimiter flag, this character and that Split call must stay in step.
            post_values.Add("x_delim_data", "TRUE");
            // Added as a char rather than a string; Convert.ToString later turns it into "|",
            // which EscapeDataString sends as "%7C".
            post_values.Add("x_delim_char", '|');
            post_values.Add("x_relay_response", "FALSE");
            post_values.Add("x_type", authType);
            post_values.Add("x_method", "CC");
            post_values.Add("x_card_num", cardNumber);
            post_values.Add("x_exp_date", expDate);

            post_values.Add("x_amount", amount);
            post_values.Add("x_description", paymentMode);

            post_values.Add("x_first_name", firstname);
            post_values.Add("x_last_name", lastName);
            post_values.Add("x_address", address);
            post_values.Add("x_state", state);
            post_values.Add("x_zip", zipCode);

            post_values.Add("x_card_code", cvvnumber);

            //Step3:Now create a new HttpWebRequest object as shown below.

            string post_string = "";
            // Hashtable enumeration order is not insertion order, so the fields appear in the body
            // in no fixed sequence; this works only because form fields are matched by name.
            foreach (DictionaryEntry post_value in post_values)
            {
                // Each value is escaped so that '&', '=' or spaces inside a name or address cannot
                // break the form; a null value becomes "" through Convert.ToString.
                post_string += post_value.Key + "=" + Uri.EscapeDataString(Convert.ToString(post_value.Value)) + "&";
            }
            // Removes the single '&' left after the last pair; with all fields present the body
            // always ends with one.
            post_string = post_string.TrimEnd('&');

            // ContentLength below is set from the character count, which equals the byte count
            // only because escaped values and the literal keys are plain ASCII; a non-ASCII key
            // would make the declared length wrong.
            System.Net.HttpWebRequest objRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(post_url);
            //point your web address to string post_url
            objRequest.Method = "POST";
            //To Set your Method type to POST
            objRequest.ContentLength = post_string.Length;
            //Get the Length of the your string
            objRequest.ContentType = "application/x-www-form-urlencoded";
            //Create a new Form which you want to submit

            //you can collect all the values whatever you get in the Html form and write it into your post string.

            System.IO.StreamWriter MyWriter = null;
            //Create an object for StreamWriter to Write data to the HttpWebRequest
            MyWriter = new System.IO.StreamWriter(objRequest.GetRequestStream());
            // The header length must match what is written here; writing more or fewer bytes than
            // ContentLength makes the request fail.
            MyWriter.Write(post_string);

            //Once you done this you have written all the information to the HttpWebRequest Object called "objRequest"

            //To Dispose object for StreamWriter
            MyWriter.Close();

            //Step4: All you are doing here is, you are creating another object for HttpWebResponse which will get response from the specified “post_url” , 
            //here it is AUTHORIZE.NET , and you will read the information from the HttpWebRequest object “objRequest

            System.Net.HttpWebResponse objResponse = (System.Net.HttpWebResponse)objRequest.GetResponse();
            // Holds the full reply text first, then is overwritten below with just its first
            // field.
            string post_response;

            //Step5:Now it will do a post transaction with AUTHORIZE.NET and will give you a response save that response in string post_response

            using (System.IO.StreamReader responseStream = new System.IO.StreamReader(objResponse.GetResponseStream()))
            {
                // Reads the whole body as one string; the using block disposes the reader even if
                // ReadToEnd throws.
                post_response = responseStream.ReadToEnd();
                responseStream.Close();
                responseStream.Dispose();
            }

            //Step6:Now actually that response value is an continues string which will come out like
            //(1|1|1|This transaction has been approved.|D4CNMP|Y|22632907100| #1010|Test Transaction|1.00|CC|auth_capture||||||||||||||||||||||||||||||||)
            //which is not very easy to read, so you can seperate them based on |

            string[] strmain = post_response.Split('|');

            // Split always returns at least one element, so this loop runs exactly once and keeps
            // element zero; a reply with no '|' is returned whole, and an empty reply returns "".
            foreach (string format in strmain)
            {
                post_response = format;
                break;
            }

            // The caller receives a single field, not the full reply, so any other field (such as
            // a message text) is lost here.
            return post_response;
        }

        /// <summary>
        /// Runs a full profile lifecycle in a required order: create profile, add shipping address,
        /// add payment profile, charge, read back, update, then delete. Each step after the first
        /// uses customerProfileId; if creation failed it is 0 and every later request is sent with
        /// "0".
        /// </summary>
        public string CIMAuthorizedNet()
        {
            string errMsg = "";
            string errCode = "";

            string result = "";
            // This is a static member of XmlAPIUtilities, so the value set here stays in effect
            // for all later calls in the process, including ones from other instances.
            XmlAPIUtilities.PRINT_POST = false;

            bool ret_val = false;

            //currently authorize.net does not support the create profile & 
            //and create payment profile
            //in the same transaction and hence I have used three functions below

            long customerProfileId = CreateCustomerProfile("billing.customer@mail.example", "Example Tranctions", out errMsg, out errCode);

            // Needs the profile id from the previous call; a value of 0 here means the address
            // could not be created.
            long customerShippingAddress = CreateCustomerAddress(customerProfileId, "100 Sample Street", "Springfield", "CA", "99999");

            //YYYY-MM
            long customerPaymentProfileId = CreateCustomerPaymentProfile(customerProfileId, "4111111111111111", "2010-10", "", out errMsg, out errCode);

            //currently authorize.net does not support subscriptions/ recurring payments transactions 
            //from newly created profile ids/payment profile ids
            //the below transaction is failing even when correct values are found
            //hence once you use a real production gateway account then the below will work

            bool success = CreateTransaction(customerProfileId, customerPaymentProfileId, (decimal)1.00, DateTime.Now.ToShortDateString());

            // customer profile update
            AnetApi.Schema.customerProfileMaskedType in_profile = GetCustomerProfile(customerProfileId);

            // GetCustomerProfile returns null on any failed or unexpected reply, so the update
            // steps are skipped in that case.
            if (in_profile != null)
            {
                in_profile.description = "Update customer " + DateTime.Now.Ticks.ToString();
                // Passing "" sends an empty email in the update, because UpdateCustomerProfile
                // takes the email only from its parameter and not from in_profile.
                ret_val = UpdateCustomerProfile(in_profile, "");

                // The length check guards the [0] index; a profile without payment profiles skips
                // this update.
                if (in_profile.paymentProfiles != null && in_profile.paymentProfiles.Length > 0)
                {
                    ret_val = UpdateCustomerPaymentProfile(customerProfileId, in_profile.paymentProfiles[0].customerPaymentProfileId, "4111111111111111", "2010-10", "Rob", "", "", "", "", "", "", "", "", "");
                }

                if (in_profile.shipToList != null && in_profile.shipToList.Length > 0)
                {
                    ret_val = UpdateCustomerAddress(customerProfileId, "", "", "", "", "", in_profile.shipToList[0].customerAddressId);
                }
            }



            // Delete comes last because every call above uses the profile; moving it earlier would
            // make those calls target a removed profile.
            ret_val = DeleteCustomerProfile(customerProfileId);

            return result;
        }

        /// <summary>
        /// Charges a stored payment profile by wrapping an auth-only transaction element in the
        /// request and returns true only when the reply deserializes to the matching response type
        /// and both processing steps reported success.
        /// </summary>
        public bool CreateTransaction(long profile_id, long payment_profile_id, decimal transctionAmount, string pInvoiceNumber)
        {
            bool ret_val = false;

            // instantiate the contoller that will call the service
            createCustomerProfileTransactionRequest apiRequest = new createCustomerProfileTransactionRequest();

            // setup authentication
            XmlAPIUtilities.PopulateMerchantAuthentication(apiRequest);

            // hook transaction with profile
            profileTransactionType transaction = new profileTransactionType();
            // Ids are sent as decimal strings, so a 0 id from a failed creation goes out as "0".
            profileTransAuthOnlyType authTransaction = new profileTransAuthOnlyType();
            authTransaction.customerProfileId = profile_id.ToString();
            authTransaction.customerPaymentProfileId = payment_profile_id.ToString();
            authTransaction.amount = transctionAmount;

            orderExType newOrderType = new orderExType();
            // The invoice number is whatever string the caller passes; CIMAuthorizedNet uses
            // ToShortDateString, whose format depends on the current culture.
            newOrderType.invoiceNumber = pInvoiceNumber;

            authTransaction.order = newOrderType;

            transaction.Item = authTransaction;

            apiRequest.transaction = transaction;

            System.Xml.XmlDocument response = null;

            // On failure deserializedResponse stays null, and "null is T" is false, so the type
            // check below sends control to the early return with false.
            bool status = XmlAPIUtilities.PostRequest(apiRequest, out response);

            object deserializedResponse = null;

            createCustomerProfileTransactionResponse apiResponse = null;

            // ProcessXmlResponse runs only after a successful post; its result is kept in status
            // and checked again before the cast below.
            if (status) status = XmlAPIUtilities.ProcessXmlResponse(response, out deserializedResponse);

            // A reply of another type is treated as failure; the cast to ANetApiResponse throws
            // InvalidCastException if the object is neither type.
            if (!(deserializedResponse is createCustomerProfileTransactionResponse))
            {
                ANetApiResponse errorResponse = (ANetApiResponse)deserializedResponse;
                return ret_val;
            }

            // Even with the right type, a false status leaves apiResponse null, so the method
            // returns false; success needs both the type match and status true.
            if (status)
                apiResponse = (createCustomerProfileTransactionResponse)deserializedResponse;

            if (apiResponse != null)
            {
                ret_val = true;
            }

            return ret_val;

        }

        /// <summary>
        /// Sends the profile id, description and merchant customer id from in_profile with the
        /// email from billingemail, and logs the gateway's first message code and text once a reply
        /// of the expected type arrives.
        /// </summary>
        public bool UpdateCustomerProfile(AnetApi.Schema.customerProfileMaskedType in_profile, string billingemail)
        {
            bool ret_val = false;
            string code = "";
            string text = "";

            AnetApi.Schema.updateCustomerProfileRequest apiRequest = new AnetApi.Schema.updateCustomerProfileRequest();

            XmlAPIUtilities.PopulateMerchantAuthentication(apiRequest);

            apiRequest.profile = new AnetApi.Schema.customerProfileExType();
            apiRequest.profile.customerProfileId = in_profile.customerProfileId;
            // The email comes only from the parameter, so an empty argument sends an empty email
            // regardless of what in_profile holds.
            apiRequest.profile.email = billingemail;
            apiRequest.profile.description = in_profile.description;
            apiRequest.profile.merchantCustomerId = in_profile.merchantCustomerId;

            System.Xml.XmlDocument response = null;

            bool status = XmlAPIUtilities.PostRequest(apiRequest, out response);

            object deserializedResponse = null;

            AnetApi.Schema.updateCustomerProfileResponse apiResponse = null;

            if (status) status = XmlAPIUtilities.ProcessXmlResponse(response, out deserializedResponse);

            if (!(deserializedResponse is AnetApi.Schema.updateCustomerProfileResponse))
            {
                AnetApi.Schema.ANetApiResponse errorResponse = (AnetApi.Schema.ANetApiResponse)deserializedResponse;

                // A null here means nothing was deserialized, so there are no messages to read and
                // the method returns false without logging.
                if (errorResponse == null)
                    return ret_val;
                // Only the first message is read; the values are assigned but this path returns
                // before the log call, so they are not recorded.
                code = errorResponse.messages.message[0].code;
                text = errorResponse.messages.message[0].text;

                return ret_val;
            }

            if (status)
                apiResponse = (AnetApi.Schema.updateCustomerProfileResponse)deserializedResponse;

            if (apiResponse != null)
            {
                ret_val = true;
                code = apiResponse.messages.message[0].code;
                text = apiResponse.messages.message[0].text;
            }

            // Reached only when the reply had the expected type; if status was false, code and
            // text are still "" and the entry is written with empty values.
            this.objCommonBLL.InsertErrorLog("LOG", "UpdateCustomerProfile() -  Message: " + text, "Code: " + code, "", "", "ReviewOrder.aspx.cs", "lnkPlaceOrder_Click");

            return ret_val;
        }

        /// <summary>
        /// Deletes the profile by id and returns true only when the reply is a delete response and
        /// both processing steps succeeded; the messages of an error reply are not read.
        /// </summary>
        public bool DeleteCustomerProfile(long profile_id)
        {
            bool ret_val = false;

            AnetApi.Schema.deleteCustomerProfileRequest apiRequest = new AnetApi.Schema.deleteCustomerProfileRequest();

            XmlAPIUtilities.PopulateMerchantAuthentication(apiRequest);

            apiRequest.customerProfileId = profile_id.ToString();

            System.Xml.XmlDocument response = null;

            bool status = XmlAPIUtilities.PostRequest(apiRequest, out response);

            object deserializedResponse = null;

            AnetApi.Schema.deleteCustomerProfileResponse apiResponse = null;

            if (status) status = XmlAPIUtilities.ProcessXmlResponse(response, out deserializedResponse);

            // Failure of the post, failure of processing or a different reply type all end here or
            // leave apiResponse null, so each gives false.
            if (!(deserializedResponse is AnetApi.Schema.deleteCustomerProfileResponse))
            {
                AnetApi.Schema.ANetApiResponse errorResponse = (AnetApi.Schema.ANetApiResponse)deserializedResponse;

                return ret_val;
            }

            if (status)
                apiResponse = (AnetApi.Schema.deleteCustomerProfileResponse)deserializedResponse;

            if (apiResponse != null)
            {
                ret_val = true;
            }

            return ret_val;
        }

        /// <summary>
        /// Returns the masked profile from the reply, or null when the post fails, processing fails
        /// or the reply has another type.
        /// </summary>
        public AnetApi.Schema.customerProfileMaskedType GetCustomerProfile(long profile_id)
        {
            AnetApi.Schema.customerProfileMaskedType ret_val = null;

            AnetApi.Schema.getCustomerProfileRequest apiRequest = new AnetApi.Schema.getCustomerProfileRequest();

            XmlAPIUtilities.PopulateMerchantAuthentication(apiRequest);

            apiRequest.customerProfileId = profile_id.ToString();

            System.Xml.XmlDocument response = null;

            bool status = XmlAPIUtilities.PostRequest(apiRequest, out response);

            object deserializedResponse = null;

            AnetApi.Schema.getCustomerProfileResponse apiResponse = null;

            if (status) status = XmlAPIUtilities.ProcessXmlResponse(response, out deserializedResponse);

            // Callers can tell failure only by the null result; no error code or text is passed
            // back.
            if (!(deserializedResponse is AnetApi.Schema.getCustomerProfileResponse))
            {
                AnetApi.Schema.ANetApiResponse errorResponse = (AnetApi.Schema.ANetApiResponse)deserializedResponse;

                return ret_val;
            }

            if (status)
                apiResponse = (AnetApi.Schema.getCustomerProfileResponse)deserializedResponse;

            if (apiResponse != null)
            {
                // The profile object is returned as the deserializer produced it, so changes made
                // by the caller, as CIMAuthorizedNet does to description, act on this same object.
                ret_val = apiResponse.profile;
            }

            return ret_val;
        }

        /// <summary>
        /// Replaces the shipping address with the given id, sending street, city, state and zip,
        /// and logs the first reply message when the reply has the expected type; returns true only
        /// when the update reply came back with status true.
        /// </summary>
        public bool UpdateCustomerAddress(long profile_id, string Address1, string pStreetAddress, string pCity, string pState, string pZipcode, string AddressID)
        {
            bool ret_val = false;
            string code = "";
            string text = "";

            AnetApi.Schema.updateCustomerShippingAddressRequest apiRequest = new AnetApi.Schema.updateCustomerShippingAddressRequest();

            XmlAPIUtilities.PopulateMerchantAuthentication(apiRequest);

            AnetApi.Schema.customerAddressExType address = new AnetApi.Schema.customerAddressExType();

            address.address = pStreetAddress;
            address.city = pCity;
            address.state = pState;
            address.zip = pZipcode;

            apiRequest.customerProfileId = profile_id.ToString();
            apiRequest.address = address;
            // apiRequest.address is the same object as address above, so setting the id through it
            // is the same as setting address.customerAddressId.
            apiRequest.address.customerAddressId = AddressID;

            System.Xml.XmlDocument response = null;

            bool status = XmlAPIUtilities.PostRequest(apiRequest, out response);

            object deserializedResponse = null;

            AnetApi.Schema.updateCustomerShippingAddressResponse apiResponse = null;

            if (status) status = XmlAPIUtilities.ProcessXmlResponse(response, out deserializedResponse);

            if (!(deserializedResponse is AnetApi.Schema.updateCustomerShippingAddressResponse))
            {
                AnetApi.Schema.ANetApiResponse errorResponse = (AnetApi.Schema.ANetApiResponse)deserializedResponse;

                if (errorResponse == null)
                    return ret_val;
                code = errorResponse.messages.message[0].code;
                text = errorResponse.messages.message[0].text;

                return ret_val;
            }

            if (status)
                apiResponse = (AnetApi.Schema.updateCustomerShippingAddressResponse)deserializedResponse;

            if (apiResponse != null)
            {
                ret_val = true;

                code = apiResponse.messages.message[0].code;
                text = apiResponse.messages.message[0].text;
            }

            // As in UpdateCustomerProfile, a matching reply type with a false status logs empty
            // code and text while returning false.
            this.objCommonBLL.InsertErrorLog("LOG", "UpdateCustomerAddress() -  Message: " + text, "Code: " + code, "", "", "ReviewOrder.aspx.cs", "lnkPlaceOrder_Click");

            return ret_val;
        }

        /// <summary>
        /// Sends a full replacement payment profile: card number, expiration and every billing
        /// field are set from the parameters, so empty strings are sent for any the caller leaves
        /// blank.
        /// </summary>
        public bool UpdateCustomerPaymentProfile(long profile_id, string PaymentProfileID, string CardNumber, string ExpirationDate, string BillToFirstName, string LastName, string CompanyName, string Address, string City, string State, string Zip, string Country, string PhoneNumber, string FaxNumber)
        {
            bool ret_val = false;

            AnetApi.Schema.updateCustomerPaymentProfileRequest apiRequest = new AnetApi.Schema.updateCustomerPaymentProfileRequest();

            XmlAPIUtilities.PopulateMerchantAuthentication(apiRequest);

            // create the payment profile
            AnetApi.Schema.customerPaymentProfileExType paymentProfile = new AnetApi.Schema.customerPaymentProfileExType();
            AnetApi.Schema.paymentType paymentType = new AnetApi.Schema.paymentType();
            AnetApi.Schema.creditCardType creditCard = new AnetApi.Schema.creditCardType();

            // set up the credit card info
            creditCard.cardNumber = CardNumber;
            creditCard.expirationDate = ExpirationDate;

            paymentType.Item = creditCard;
            paymentProfile.payment = paymentType;

            paymentProfile.billTo = new AnetApi.Schema.customerAddressType();
            paymentProfile.billTo.firstName = BillToFirstName;
            paymentProfile.billTo.lastName = LastName;
            paymentProfile.billTo.company = CompanyName;
            paymentProfile.billTo.address = Address;
            paymentProfile.billTo.city = City;
            paymentProfile.billTo.state = State;
            paymentProfile.billTo.zip = Zip;
            paymentProfile.billTo.country = Country;
            paymentProfile.billTo.phoneNumber = PhoneNumber;
            paymentProfile.billTo.faxNumber = FaxNumber;

            apiRequest.customerProfileId = profile_id.ToString();

            apiRequest.paymentProfile = paymentProfile;
            // Sets the id after attaching the profile; it works because apiRequest.paymentProfile
            // refers to the same object as paymentProfile.
            apiRequest.paymentProfile.customerPaymentProfileId = PaymentProfileID;

            System.Xml.XmlDocument response = null;

            bool status = XmlAPIUtilities.PostRequest(apiRequest, out response);

            object deserializedResponse = null;

            AnetApi.Schema.updateCustomerPaymentProfileResponse apiResponse = null;

            if (status) status = XmlAPIUtilities.ProcessXmlResponse(response, out deserializedResponse);

            if (!(deserializedResponse is AnetApi.Schema.updateCustomerPaymentProfileResponse))
            {
                AnetApi.Schema.ANetApiResponse errorResponse = (AnetApi.Schema.ANetApiResponse)deserializedResponse;

                return ret_val;
            }

            if (status)
                apiResponse = (AnetApi.Schema.updateCustomerPaymentProfileResponse)deserializedResponse;

            if (apiResponse != null)
            {
                ret_val = true;
            }

            return ret_val;
        }

        /// <summary>
        /// Adds a card to an existing profile in live validation mode and returns the new payment
        /// profile id, or 0 on failure. ErrorMessage and StatusCode carry the first reply message
        /// on both success and error replies, and stay "" when nothing was deserialized.
        /// </summary>
        public long CreateCustomerPaymentProfile(long profile_id, string pCreditCardNumber, string pExDate, string pCVV, out string ErrorMessage, out string StatusCode)
        {
            ErrorMessage = "";
            StatusCode = "";

            long ret_val = 0;

            // create the payment profile
            AnetApi.Schema.customerPaymentProfileType paymentProfile = new AnetApi.Schema.customerPaymentProfileType();

            AnetApi.Schema.paymentType paymentType = new AnetApi.Schema.paymentType();

            AnetApi.Schema.creditCardType creditCard = new AnetApi.Schema.creditCardType();

            // set up the credit card info
            creditCard.cardNumber = pCreditCardNumber;
            creditCard.expirationDate = pExDate;

            paymentType.Item = creditCard;

            // Set after the card was attached to paymentType; because creditCard is the same
            // object, the card code still goes out with the request.
            creditCard.cardCode = pCVV;

            paymentProfile.payment = paymentType;

            AnetApi.Schema.createCustomerPaymentProfileRequest apiRequest = new AnetApi.Schema.createCustomerPaymentProfileRequest();

            XmlAPIUtilities.PopulateMerchantAuthentication(apiRequest);

            apiRequest.customerProfileId = profile_id.ToString();

            apiRequest.paymentProfile = paymentProfile;

            // The validation mode is fixed here, so callers cannot choose a different mode through
            // this method.
            apiRequest.validationMode = AnetApi.Schema.validationModeEnum.liveMode;

            System.Xml.XmlDocument response = null;

            bool status = XmlAPIUtilities.PostRequest(apiRequest, out response);

            object deserializedResponse = null;

            AnetApi.Schema.createCustomerPaymentProfileResponse apiResponse = null;

            if (status) status = XmlAPIUtilities.ProcessXmlResponse(response, out deserializedResponse);

            // When nothing was deserialized, the null check below returns 0 with both out values
            // still "".
            if (!(deserializedResponse is AnetApi.Schema.createCustomerPaymentProfileResponse))
            {
                AnetApi.Schema.ANetApiResponse errorResponse = (AnetApi.Schema.ANetApiResponse)deserializedResponse;

                if (errorResponse == null)
                    return ret_val;
                // Only the first message is copied; an error reply whose messages or message array
                // is null throws here.
                ErrorMessage = errorResponse.messages.message[0].text;
                StatusCode = errorResponse.messages.message[0].code;

                return ret_val;
            }

            if (status)
                apiResponse = (AnetApi.Schema.createCustomerPaymentProfileResponse)deserializedResponse;

            if (apiResponse != null)
            {
                // Convert.ToInt64 returns 0 for a null id and throws FormatException for text that
                // is not a whole number.
                ret_val = Convert.ToInt64(apiResponse.customerPaymentProfileId);
                ErrorMessage = apiResponse.messages.message[0].text;
                StatusCode = apiResponse.messages.message[0].code;
            }

            return ret_val;
        }

        /// <summary>
        /// Adds a shipping address with street, city, state and zip to the given profile and
        /// returns its new id, or 0 on any failure; error messages from the gateway are not
        /// returned.
        /// </summary>
        public long CreateCustomerAddress(long profile_id, string pStreetAddress, string pCity, string pState, string pZipcode)
        {
            // NOTE: if you get an Error: 
            //      E00027: The element has invalid child element
            //      it is because the XML structure is not matching with the expectations of the XSD.
            //		in our case, the field to complain is "address" element.

            long ret_val = 0;

            AnetApi.Schema.customerAddressType address = new AnetApi.Schema.customerAddressType();

            // don't call XmlAPIUtilities.PopulateTestAddress function
            // we have to overlay the addresse here
            address.address = pStreetAddress;
            address.city = pCity;
            address.state = pState;
            address.zip = pZipcode;

            AnetApi.Schema.createCustomerShippingAddressRequest apiRequest = new AnetApi.Schema.createCustomerShippingAddressRequest();

            XmlAPIUtilities.PopulateMerchantAuthentication(apiRequest);

            apiRequest.customerProfileId = profile_id.ToString();
            apiRequest.address = address;

            System.Xml.XmlDocument response = null;

            bool status = XmlAPIUtilities.PostRequest(apiRequest, out response);
            object deserializedResponse = null;

            AnetApi.Schema.createCustomerShippingAddressResponse apiResponse = null;


            if (status) status = XmlAPIUtilities.ProcessXmlResponse(response, out deserializedResponse);

            // Error replies are not examined, so the caller sees only the 0 result.
            if (!(deserializedResponse is AnetApi.Schema.createCustomerShippingAddressResponse))
            {
                AnetApi.Schema.ANetApiResponse errorResponse = (AnetApi.Schema.ANetApiResponse)deserializedResponse;

                return ret_val;
            }

            if (status)
                apiResponse = (AnetApi.Schema.createCustomerShippingAddressResponse)deserializedResponse;

            if (apiResponse != null)
            {
                // A null id in the reply converts to 0, which the caller cannot tell apart from
                // failure.
                ret_val = Convert.ToInt64(apiResponse.customerAddressId);
            }
            return ret_val;
        }

        /// <summary>
        /// Creates a profile from an email and description and returns its numeric id, or 0 on
        /// failure; the out values carry the first reply message code and text whenever a reply was
        /// deserialized.
        /// </summary>
        public long CreateCustomerProfile(string pCustomerEmailID, string pDescription, out string ErrorMessage, out string StatusCode)
        {
            ErrorMessage = "";
            StatusCode = "";

            long ret_val = 0;

            AnetApi.Schema.createCustomerProfileRequest apiRequest = new AnetApi.Schema.createCustomerProfileRequest();

            XmlAPIUtilities.PopulateMerchantAuthentication(apiRequest);

            // create a customer profile
            AnetApi.Schema.customerProfileType profile = new AnetApi.Schema.customerProfileType();
            // Only email and description are set; other profile fields are left at their defaults.
            profile.email = pCustomerEmailID;
            profile.description = pDescription;

            apiRequest.profile = profile;

            System.Xml.XmlDocument response = null;

            bool status = XmlAPIUtilities.PostRequest(apiRequest, out response);

            object deserializedResponse = null;

            AnetApi.Schema.createCustomerProfileResponse apiResponse = null;

            if (status) status = XmlAPIUtilities.ProcessXmlResponse(response, out deserializedResponse);

            // Returns 0 on any reply of another type; the out values are filled only when that
            // reply casts to ANetApiResponse and is not null.
            if (!(deserializedResponse is AnetApi.Schema.createCustomerProfileResponse))
            {
                AnetApi.Schema.ANetApiResponse errorResponse = (AnetApi.Schema.ANetApiResponse)deserializedResponse;

                if (errorResponse == null)
                    return ret_val;
                ErrorMessage = errorResponse.messages.message[0].text;
                StatusCode = errorResponse.messages.message[0].code;

                return ret_val;
            }

            if (status)
                apiResponse = (AnetApi.Schema.createCustomerProfileResponse)deserializedResponse;

            if (apiResponse != null)
            {
                // This id is what every other CIM method takes as profile_id; a 0 here flows into
                // all of them as "0".
                ret_val = Convert.ToInt64(apiResponse.customerProfileId);
                ErrorMessage = apiResponse.messages.message[0].text;
                StatusCode = apiResponse.messages.message[0].code;
            }

            return ret_val;
        }
    }
}
