// Stand-in for the Authorize.Net payment gateway (the AIM form post and the customer-profile XML API): a small HTTP
// listener on a loopback address. It answers unpaid: charges and profile transactions are declined unless a caller
// sets ApproveCharges. Customer profiles, shipping addresses and payment profiles are kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace AuthorizeNet
{
    public static class AuthorizeNetGateway
    {
        /// <summary>
        /// The real gateway approves or declines a charge by the card and the merchant account.
        /// This stub approves every charge and profile transaction while this flag is set, and
        /// declines them all otherwise, whatever card or amount is sent.
        /// </summary>
        public static bool ApproveCharges;

        private static readonly XNamespace Ns = "AnetApi/xml/v1/schema/AnetApiSchema.xsd";
        private static readonly Dictionary<string, XElement> Profiles = new Dictionary<string, XElement>();
        private static HttpListener listener;
        private static string apiLoginID, transactionKey;
        private static int nextID = 1000;

        public static void Start(string prefix, string loginID, string key)
        {
            lock (Profiles)
            {
                apiLoginID = loginID;
                transactionKey = key;
                if (listener != null)
                    return;
                listener = new HttpListener();
                listener.Prefixes.Add(prefix);
                listener.Start();
            }
            new Thread(() => { while (true) Serve(listener.GetContext()); }) { IsBackground = true }.Start();
        }

        public static int ProfileCount
        {
            get { lock (Profiles) return Profiles.Count; }
        }

        private static void Serve(HttpListenerContext context)
        {
            string body = new StreamReader(context.Request.InputStream).ReadToEnd();
            string reply;
            lock (Profiles)
                reply = context.Request.Url.AbsolutePath.EndsWith(".api") ? XmlApi(XElement.Parse(body)) : FormPost(body);
            byte[] bytes = Encoding.UTF8.GetBytes(reply);
            context.Response.ContentType = context.Request.Url.AbsolutePath.EndsWith(".api") ? "text/xml" : "text/plain";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private static string FormPost(string body)
        {
            var form = body.Split('&').Select(p => p.Split('=')).ToDictionary(p => p[0], p => Uri.UnescapeDataString(p.Length > 1 ? p[1].Replace('+', ' ') : ""));
            string delimiter = form.TryGetValue("x_delim_char", out string d) ? d : ",";
            string[] fields;
            // The stub checks only the login and key here, while Authorize.Net also checks the
            // card number, expiry and amount before answering.
            if (form["x_login"] != apiLoginID || form["x_tran_key"] != transactionKey)
                fields = new[] { "3", "2", "13", "The merchant login ID or password is invalid or the account is inactive." };
            else if (ApproveCharges)
                fields = new[] { "1", "1", "1", "This transaction has been approved.", "A" + Interlocked.Increment(ref nextID), "Y", nextID.ToString(), "", form["x_description"], form["x_amount"], "CC", form["x_type"] };
            else
                fields = new[] { "2", "1", "2", "This transaction has been declined.", "", "N", "0", "", form["x_description"], form["x_amount"], "CC", form["x_type"] };
            return string.Join(delimiter, fields);
        }

        private static XElement Message(string name, string resultCode, string code, string text, params object[] content)
        {
            return new XElement(Ns + name, new XElement(Ns + "messages", new XElement(Ns + "resultCode", resultCode),
                new XElement(Ns + "message", new XElement(Ns + "code", code), new XElement(Ns + "text", text))), content);
        }

        private static XElement Error(string code, string text)
        {
            return Message("ErrorResponse", "Error", code, text);
        }

        private static XElement Ok(XElement request, params object[] content)
        {
            return Message(request.Name.LocalName.Replace("Request", "Response"), "Ok", "I00001", "Successful.", content);
        }

        private static string Value(XElement element, string name)
        {
            return (string)element.Descendants(Ns + name).FirstOrDefault();
        }

        private static XElement Rename(XElement element, string name, string idName, string id)
        {
            var copy = new XElement(Ns + name, element.Elements().Where(e => e.Name.LocalName != idName));
            copy.Add(new XElement(Ns + idName, id));
            return copy;
        }

        private static string XmlApi(XElement request)
        {
            XElement auth = request.Element(Ns + "merchantAuthentication");
            if (auth == null || Value(auth, "name") != apiLoginID || Value(auth, "transactionKey") != transactionKey)
                return Error("E00007", "User authentication failed due to invalid authentication values.").ToString();
            string name = request.Name.LocalName;
            if (name == "createCustomerProfileRequest")
            {
                string id = (++nextID).ToString();
                // Profiles exist only in this process's memory and are lost when it exits, whereas
                // Authorize.Net keeps them on its servers. Ids for profiles, addresses, payment
                // profiles and transactions all come from one shared counter.
                Profiles[id] = Rename(request.Element(Ns + "profile"), "profile", "customerProfileId", id);
                return Ok(request, new XElement(Ns + "customerProfileId", id)).ToString();
            }
            Profiles.TryGetValue(Value(request, "customerProfileId") ?? "", out XElement profile);
            if (profile == null)
                return Error("E00040", "The record cannot be found.").ToString();
            switch (name)
            {
                case "createCustomerShippingAddressRequest":
                    string addressID = (++nextID).ToString();
                    profile.Add(Rename(request.Element(Ns + "address"), "shipToList", "customerAddressId", addressID));
                    return Ok(request, new XElement(Ns + "customerAddressId", addressID)).ToString();
                case "createCustomerPaymentProfileRequest":
                    string paymentID = (++nextID).ToString();
                    XElement payment = Rename(request.Element(Ns + "paymentProfile"), "paymentProfiles", "customerPaymentProfileId", paymentID);
                    foreach (XElement card in payment.Descendants(Ns + "cardNumber"))
                        card.Value = "XXXX" + card.Value.Substring(Math.Max(0, card.Value.Length - 4));
                    profile.Elements(Ns + "shipToList").FirstOrDefault()?.AddBeforeSelf(payment);
                    if (payment.Parent == null)
                        profile.Add(payment);
                    return Ok(request, new XElement(Ns + "customerPaymentProfileId", paymentID)).ToString();
                case "createCustomerProfileTransactionRequest":
                    if (!profile.Elements(Ns + "paymentProfiles").Any(p => Value(p, "customerPaymentProfileId") == Value(request, "customerPaymentProfileId")))
                        return Error("E00040", "The record cannot be found.").ToString();
                    if (!ApproveCharges)
                        return Error("E00027", "This transaction has been declined.").ToString();
                    return Ok(request, new XElement(Ns + "directResponse", "1,1,1,This transaction has been approved.,A" + (++nextID) + ",Y," + nextID + "," + Value(request, "invoiceNumber") + ",," + Value(request, "amount"))).ToString();
                case "getCustomerProfileRequest":
                    return Ok(request, profile).ToString();
                case "updateCustomerProfileRequest":
                    string profileID = Value(request, "customerProfileId");
                    Profiles[profileID] = new XElement(Ns + "profile", request.Element(Ns + "profile").Elements().Where(e => e.Name.LocalName != "customerProfileId"),
                        new XElement(Ns + "customerProfileId", profileID), profile.Elements(Ns + "paymentProfiles"), profile.Elements(Ns + "shipToList"));
                    return Ok(request).ToString();
                case "updateCustomerShippingAddressRequest":
                case "updateCustomerPaymentProfileRequest":
                    bool isAddress = name == "updateCustomerShippingAddressRequest";
                    string idName = isAddress ? "customerAddressId" : "customerPaymentProfileId";
                    XElement changed = request.Element(Ns + (isAddress ? "address" : "paymentProfile"));
                    XElement stored = profile.Elements(Ns + (isAddress ? "shipToList" : "paymentProfiles")).FirstOrDefault(e => Value(e, idName) == Value(changed, idName));
                    if (stored == null)
                        return Error("E00040", "The record cannot be found.").ToString();
                    stored.ReplaceWith(Rename(changed, stored.Name.LocalName, idName, Value(changed, idName)));
                    return Ok(request).ToString();
                case "deleteCustomerProfileRequest":
                    Profiles.Remove(Value(request, "customerProfileId"));
                    return Ok(request).ToString();
            }
            return Error("E00003", "The element '" + name + "' is not supported.").ToString();
        }
    }
}
