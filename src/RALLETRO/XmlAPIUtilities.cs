/*
 * A request goes through three steps: PopulateMerchantAuthentication fills in its credentials from
 * app settings, PostRequest serializes it and returns the reply as an XmlDocument, and
 * ProcessXmlResponse turns that document into the matching AnetApi.Schema object. Both later steps
 * catch every exception, print it and return false with a null out value.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Xml;
using System.Xml.Serialization;
using AnetApi.Schema;

namespace RALLETRO
{
    /// <summary>
    /// Posts Authorize.Net XML API requests to the address in the CheckPCXmlApiUrl setting and reads the replies back
    /// </summary>
    public static class XmlAPIUtilities
    {
        /// <summary>
        /// Public and mutable; when it is true, both the serialized request and the raw reply are
        /// echoed to the console.
        /// </summary>
        public static bool PRINT_POST = false;

        public static void PopulateMerchantAuthentication(ANetApiRequest request)
        {
            request.merchantAuthentication = new merchantAuthenticationType();
            request.merchantAuthentication.name = ConfigurationManager.AppSettings["CheckPC"];
            request.merchantAuthentication.transactionKey = ConfigurationManager.AppSettings["CheckPCKey"];
        }

        public static bool PostRequest(object apiRequest, out XmlDocument xmldoc)
        {
            xmldoc = null;
            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(ConfigurationManager.AppSettings["CheckPCXmlApiUrl"]);
                webRequest.Method = "POST";
                webRequest.ContentType = "text/xml";
                MemoryStream post = new MemoryStream();
                // Serializes with the runtime type, so a derived request keeps its own root
                // element and fields.
                new XmlSerializer(apiRequest.GetType()).Serialize(post, apiRequest);
                if (PRINT_POST)
                    Console.WriteLine(System.Text.Encoding.UTF8.GetString(post.ToArray()));
                using (Stream requestStream = webRequest.GetRequestStream())
                {
                    post.WriteTo(requestStream);
                }
                using (HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse())
                using (Stream responseStream = webResponse.GetResponseStream())
                {
                    xmldoc = new XmlDocument();
                    xmldoc.Load(responseStream);
                }
                if (PRINT_POST)
                    Console.WriteLine(xmldoc.OuterXml);
                // A result of true means only that a reply arrived and parsed as XML; an API error
                // reply also returns true here.
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.GetType() + ": " + ex.Message);
                return false;
            }
        }

        public static bool ProcessXmlResponse(XmlDocument xmldoc, out object apiResponse)
        {
            apiResponse = null;
            try
            {
                string rootName = xmldoc.DocumentElement.LocalName;
                // The reply's root name picks the type: a root named X maps to AnetApi.Schema.X,
                // looked up in the assembly that defines ANetApiResponse.
                Type responseType = rootName == "ErrorResponse" ? typeof(ANetApiResponse) : typeof(ANetApiResponse).Assembly.GetType("AnetApi.Schema." + rootName);
                // Unknown names and types outside the ANetApiResponse hierarchy give false without
                // printing anything.
                if (responseType == null || !typeof(ANetApiResponse).IsAssignableFrom(responseType))
                    return false;
                using (XmlNodeReader reader = new XmlNodeReader(xmldoc.DocumentElement))
                {
                    apiResponse = new XmlSerializer(responseType).Deserialize(reader);
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.GetType() + ": " + ex.Message);
                return false;
            }
        }
    }
}
