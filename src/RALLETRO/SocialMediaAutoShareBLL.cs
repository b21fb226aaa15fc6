/*
 * Connects a user's Facebook and Twitter accounts to a profile and later posts content to them.
 * The Facebook setup calls work in steps: they read the user with a user access token, get an app
 * token through a client-credentials grant, and exchange each managed page's token for an extended
 * one. The results then go to SocialMediaAutoShareDAL for storage. The share methods read those
 * stored rows back. FacebookAutoShare posts to the profile wall with the stored app token and to
 * flagged pages with their stored page tokens. TwitterAutoShare sets Tweetinvi credentials from
 * the stored token and pin before publishing, so the add and insert calls must run before sharing
 * finds anything to post.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Configuration;
using System.Dynamic;
using System.Data;
using IO = System.IO;

using Twitter = Tweetinvi;
using Facebook;
using WELMEVEXDAL;

namespace RALLETRO
{
    public class SocialMediaAutoShareBLL
    {
        /// <summary>
        /// Returns the Facebook id of the token's owner, or an empty string if any Graph call or
        /// the insert throws, since exceptions are caught here rather than rethrown. The value
        /// passed to the DAL as profileImage is the name field of /me.
        /// </summary>
        public string AddFacebookProfileData(int profileID, int userId, int createduserId, string userAccessToken, string AppID, string AppSecret, bool isAutoShare, bool isDefault)
        {
            string profileImage = "";
            string fbprofileID = "";
            string appTokenResult = "";

            try
            {

                var fb = new FacebookClient(userAccessToken);
                dynamic me = fb.Get("/me");

                profileImage = me.name;
                fbprofileID = me.id;

                var fbAppToken = new FacebookClient();

                // This client-credentials grant trades the app id and secret for an app access
                // token. That token is stored with the profile and is the one FacebookAutoShare
                // later passes to FacebookPostToUserWall.
                dynamic appAccess = fbAppToken.Get("oauth/access_token", new
                {
                    client_id = AppID,
                    client_secret = AppSecret,
                    grant_type = "client_credentials"

                });

                appTokenResult = appAccess.access_token;

                //Insert User and Facebook Wall Data

                SocialMediaAutoShareDAL.InsertFacebookProfileDate(profileID, userId, createduserId, profileImage, fbprofileID, userAccessToken, appTokenResult, isAutoShare, isDefault);

            }
            catch (Exception ex)
            {
                // Resets the id so that a failure after /me has succeeded still returns empty,
                // letting callers treat an empty result as not added.
                fbprofileID = "";
            }
            return fbprofileID;
        }

        /// <summary>
        /// Stores every page returned by /me/accounts under the given wall id, each with an
        /// extended page token. A failure partway through is rethrown with the method name
        /// prefixed, and pages inserted before it remain stored.
        /// </summary>
        public void AddFacebookPagesData(string userAccessToken, string AppID, string AppSecret, string FbWallID, bool isDefault, int ProfileID)
        {
            try
            {
                FacebookClient fb = new FacebookClient(userAccessToken);
                dynamic result = fb.Get("/me/accounts");

                foreach (var account in result.data)
                {

                    // Each page's token from /me/accounts is exchanged for an extended one before
                    // it is stored for later posting.
                    dynamic accessToken = this.GetExtendedAccessToken(account.access_token, AppID, AppSecret);

                    var pageToken = accessToken.access_token;

                    SocialMediaAutoShareDAL.InsertFacebookPagesData(account.id, account.name, FbWallID, pageToken, isDefault, ProfileID);
                }
            }
            catch (Exception ex)
            {
                string errorMessage = "Error at method 'AddFacebookPagesData()' in SocialMediaAutoShareBLL.";
                errorMessage += ex.Message;

                throw new Exception(errorMessage);
            }
        }

        /// <summary>
        /// Posts args to the given wall's feed using the supplied app token and returns the Graph
        /// response as a string. When the post throws, it returns empty and writes the message to
        /// the console.
        /// </summary>
        public string FacebookPostToUserWall(string userWallID, string appToken, object args)
        {
            var fb = new FacebookClient();
            fb.AccessToken = appToken;
            string fbPostId = "";

            try
            {
                dynamic fbPostTaskId = fb.Post("/" + userWallID + "/feed", args);
                fbPostId = fbPostTaskId.ToString();

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            finally
            {

            }

            return fbPostId;
        }

        /// <summary>
        /// Looks up the page's stored token through the DAL and posts to that page's feed. An empty
        /// pageId skips the post, and any exception yields an empty result instead of propagating.
        /// </summary>
        public string FacebookPostToUserPage(string pageId, object args)
        {
            string pageToken = SocialMediaAutoShareDAL.GetPageAccessTokenByPageID(pageId);
            var fb = new FacebookClient();
            fb.AccessToken = pageToken;
            string fbPsotId = "";
            try
            {
                if (pageId != "")
                {
                    dynamic fbPostTaskId = fb.Post("/" + pageId + "/feed", args);
                    fbPsotId = fbPostTaskId.ToString();
                }


            }
            catch (Exception ex)
            {

            }
            return fbPsotId;
        }

        /// <summary>
        /// Performs the fb_exchange_token grant, trading a short-lived token for an extended one.
        /// Callers read access_token from the returned dynamic object, and failures are rethrown
        /// with the method name prefixed.
        /// </summary>
        public dynamic GetExtendedAccessToken(string shortLivedToken, string appID, string appSecret)
        {
            dynamic result = new System.Dynamic.ExpandoObject();

            try
            {
                var client = new FacebookClient();
                client.AccessToken = shortLivedToken;
                client.AppId = appID;
                client.AppSecret = appSecret;

                dynamic parameters = new ExpandoObject();
                parameters.grant_type = "fb_exchange_token";
                parameters.fb_exchange_token = shortLivedToken;
                parameters.client_id = appID;
                parameters.client_secret = appSecret;

                result = client.Get("oauth/access_token", parameters);

            }
            catch (Exception ex)
            {
                string errorMessage = "Error at method 'GetExtendedAccessToken()' in SocialMediaAutoShareBLL.";
                errorMessage += ex.Message;

                throw new Exception(errorMessage);
            }
            finally
            {

            }
            return result;
        }

        /*******Open SnS AutoShare/AutoPost related Code******/

        public DataTable GetExistingUserData(int profileID)
        {
            return SocialMediaAutoShareDAL.GetExistingUserData(profileID);

        }

        public void InsertTwitterData(string twrToken, string pin, string userName, bool isAutoPost, int userId, int createdUserId, int profileID)
        {
            SocialMediaAutoShareDAL.InsertTwitterData(twrToken, pin, userName, isAutoPost, userId, createdUserId, profileID);

        }

        public DataTable GetTwitterDataByUserID(int profileID)
        {
            return SocialMediaAutoShareDAL.GetTwitterDataByUserID(profileID);

        }

        public void DeleteSocialMediaData(int userID, string mediaType)
        {
            SocialMediaAutoShareDAL.DeleteSocialMediaData(userID, mediaType);
        }

        /// <summary>
        /// Builds a single post carrying the message, the link title and the link, then reads the
        /// profile's stored rows to decide where to send it.
        /// </summary>
        public void FacebookAutoShare(int profileID, string description, string title, string url)
        {
            Dictionary<string, object> postInput = new Dictionary<string, object>();
            postInput["message"] = description;
            postInput["name"] = title;// link content title
            postInput["link"] = url;
            string fbPostId = string.Empty;

            DataTable dt = GetExistingUserData(profileID);
            if(dt.Rows.Count > 0)
            {
                // Checks only the first row, so the wall post is sent at most once per call. It
                // goes out when that row's IsAutoShare and IsDefault are both true, using that
                // row's FbProfileID and app token.
                for (int i = 0; i < 1; i++)
                {
                    // Convert.ToBoolean on the cell's string form accepts values such as "True"
                    // and "False". A DBNull cell becomes an empty string, which makes this throw.
                    if(Convert.ToBoolean(dt.Rows[i]["IsAutoShare"].ToString()))
                    { 
                        if (Convert.ToBoolean(dt.Rows[i]["IsDefault"].ToString()))
                            FacebookPostToUserWall(dt.Rows[0]["FbProfileID"].ToString(), dt.Rows[0]["FbAppAccessToken"].ToString(), postInput);
                    }
                }

                // Posts to the PageId of every row whose IsAutoShare and PageDefault are both
                // true. For example, with three auto-share rows flagged true, false and true on
                // PageDefault, pages one and three receive the post.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dt.Rows[i]["IsAutoShare"].ToString()))
                    {
                        if (Convert.ToBoolean(dt.Rows[i]["PageDefault"].ToString()))
                            fbPostId = FacebookPostToUserPage(dt.Rows[i]["PageId"].ToString(), postInput);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false when no Twitter row is stored for the id or when PublishTweet returns
        /// null, and true otherwise. The consumer key and secret come from app settings.
        /// </summary>
        public bool TwitterAutoShare(int appUserID, string description)
        {
            string twitterKey = ConfigurationManager.AppSettings.Get("TwitterConsumerID");
            string twitterSecret = ConfigurationManager.AppSettings.Get("TwitterConsumerSecret");

            DataTable dt = GetTwitterDataByUserID(appUserID);
            if (dt.Rows.Count == 0)
                return false;

            // Credentials are set through the static TwitterCredentials class, using the first
            // stored row, which is why this must come before PublishTweet.
            Twitter.TwitterCredentials.SetCredentials(dt.Rows[0]["TwitterAccessToken"].ToString(), dt.Rows[0]["TwitterPin"].ToString(), twitterKey, twitterSecret);


            var tweet = Twitter.Tweet.PublishTweet(description);

            if (tweet == null)
                return false;
            else
                return true;
        }

        public void SetDefaultFBWall(string ID, bool updateFlag, string Type, string pageID)
        {
            SocialMediaAutoShareDAL.SetDefaultFBWall(ID, updateFlag, Type, pageID);
        }

        public void SetDefaultTwitter(int userID, bool isAutoShare)
        {
            SocialMediaAutoShareDAL.SetDefaultTwitterWall(userID, isAutoShare);
        }

        /// <summary>
        /// Lists the user's pages as rows of PageId, PageName and FbProfileID without storing
        /// anything. An id already added is skipped, so a page returned twice appears only once.
        /// </summary>
        public DataTable GetFacebookPages(string userAccessToken, string AppID, string AppSecret, string fbProfileID)
        {
            DataTable dt = new DataTable();

            dt.Columns.Add("PageId");
            dt.Columns.Add("PageName");
            dt.Columns.Add("FbProfileID");

            //remove duplicate page propertly
            List<string> dublicate = new List<string>();

            try
            {
                FacebookClient fb = new FacebookClient(userAccessToken);
                dynamic result = fb.Get("/me/accounts");

                foreach (var account in result.data)
                {
                   
                    // The token exchange still runs for every page. If any one exchange fails, the
                    // whole listing is rethrown as a wrapped exception and no table is returned.
                    dynamic accessToken = this.GetExtendedAccessToken(account.access_token, AppID, AppSecret);
                    var pageToken = accessToken.access_token;
                   
                    if(!dublicate.Contains(account.id.ToString()))
                    {
                        DataRow dr = dt.NewRow();
                        dr["PageId"] = account.id;
                        dr["PageName"] = account.name;
                        dr["FbProfileID"] = fbProfileID;

                        dt.Rows.Add(dr);

                        dublicate.Add(account.id.ToString());
                    }
                }
            }
            catch (Exception ex) 
            {
                string errorMessage = "Error at method 'GetFacebookPages()' in SocialMediaAutoShareBLL.";
                errorMessage += ex.Message;

                throw new Exception(errorMessage);
            }
            
            return dt;
        }

        /// <summary>
        /// Returns the /me id for the token. Unlike AddFacebookProfileData, a failure here is
        /// rethrown with the method name prefixed rather than turned into an empty string.
        /// </summary>
        public string GetFacebookProfileId(string userAccessToken)
        {
            string uid = string.Empty;
            try
            {
                var fb = new FacebookClient(userAccessToken);
                dynamic me = fb.Get("/me");

                uid = me.id;
            }
            catch (Exception ex)
            {
                string errorMessage = "Error at method 'GetFacebookProfileId()' in SocialMediaAutoShareBLL.";
                errorMessage += ex.Message;

                throw new Exception(errorMessage);
            }

            return uid;
        }

        public DataTable GetSharedMediaHistory(int UserID)
        {
            return SocialMediaAutoShareDAL.GetSharedMediaHistory(UserID);
        }
    }
}
