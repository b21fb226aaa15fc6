/*
 * Tests Facebook and Twitter auto-sharing in SocialMediaAutoShareBLL. Users and pages are
 * registered through the Facebook client, and posts are checked by reading the feeds back.
 * FacebookUser creates a user with one page under a fresh random token, so tests never see each
 * other's posts. Feed returns the posts on a user's or a page's feed, and Twitter posts are
 * checked through Tweetinvi's Tweet.Published list.
 */
using System;
using System.Data;
using System.Linq;
using Facebook;
using WELMEVEXDAL;
using Xunit;

namespace RALLETRO.Tests
{
    [Collection("Database")]
    public class SocialMediaAutoShareBLLTests
    {
        private readonly SocialMediaAutoShareBLL share = new SocialMediaAutoShareBLL();

        /// <summary>
        /// A Facebook user with one page, as the Graph service knows them
        /// </summary>
        private static (string Token, string FbID, string PageID) FacebookUser()
        {
            // The token is a 32-character hex GUID, and the user id reuses its first 8 characters,
            // so a token starting 3f2a9c1d gives the id fb3f2a9c1d.
            string token = Guid.NewGuid().ToString("N");
            string fbID = "fb" + token.Substring(0, 8);
            var fb = new FacebookClient(token);
            fb.Post("/me", new { id = fbID, name = "Pat Lee" });
            // The page id and page token are derived from the user id, so each user's page is
            // unique as well.
            fb.Post("/me/accounts", new { id = "page" + fbID, name = "Springfield PD", access_token = "pagetoken" + fbID });
            return (token, fbID, "page" + fbID);
        }

        private static object[] Feed(string id, string token)
        {
            dynamic feed = new FacebookClient(token).Get("/" + id + "/feed");
            return feed.data;
        }

        [Fact]
        public void LinkedFacebookAccountAndPageReceiveTheAutoShare()
        {
            var (userID, profileID) = DatabaseFixture.NewProfile();
            var (token, fbID, pageID) = FacebookUser();

            Assert.Equal(fbID, share.GetFacebookProfileId(token));
            // The call returns the Facebook id on success. The first flag turns auto-share on, as
            // the second test shows when it passes false and nothing is posted.
            Assert.Equal(fbID, share.AddFacebookProfileData(profileID, userID, userID, token, "app1", "secret1", true, true));
            share.AddFacebookPagesData(token, "app1", "secret1", fbID, true, profileID);
            Assert.Equal(pageID, share.GetFacebookPages(token, "app1", "secret1", fbID).Rows[0]["PageId"]);
            DataTable linked = share.GetExistingUserData(profileID);
            // The app access token is stored as the app id and secret joined by a pipe.
            Assert.Equal("app1|secret1", linked.Rows[0]["FbAppAccessToken"]);
            Assert.Equal(pageID, linked.Rows[0]["PageId"]);

            // One share posts once to the user's wall and once to the linked page.
            share.FacebookAutoShare(profileID, "Road closed", "Traffic alert", "http://localhost/alert/1");
            Assert.Single(Feed(fbID, token));
            Assert.Single(Feed(pageID, token));

            // Both the wall and the page are turned off as defaults, so the next share posts
            // nowhere and each feed still holds a single post.
            share.SetDefaultFBWall(fbID, false, "Wall", "");
            share.SetDefaultFBWall(fbID, false, "Page", pageID);
            share.FacebookAutoShare(profileID, "Road open", "Traffic alert", "http://localhost/alert/2");
            Assert.Single(Feed(fbID, token));
            Assert.Single(Feed(pageID, token));

            share.DeleteSocialMediaData(userID, "Facebook");
            Assert.Empty(share.GetExistingUserData(profileID).Rows);
        }

        [Fact]
        public void AutoShareIsSkippedWhenNotEnabledAndWorksWithoutPages()
        {
            var (userID, profileID) = DatabaseFixture.NewProfile();
            var (token, fbID, pageID) = FacebookUser();
            share.AddFacebookProfileData(profileID, userID, userID, token, "app1", "secret1", false, true);
            share.FacebookAutoShare(profileID, "Road closed", "Traffic alert", "http://localhost/alert/1");
            Assert.Empty(Feed(fbID, token));

            var (otherUserID, otherProfileID) = DatabaseFixture.NewProfile();
            var (otherToken, otherFbID, _) = FacebookUser();
            // This user has no linked pages, yet the share still reaches the wall.
            share.AddFacebookProfileData(otherProfileID, otherUserID, otherUserID, otherToken, "app1", "secret1", true, true);
            share.FacebookAutoShare(otherProfileID, "Road closed", "Traffic alert", "http://localhost/alert/1");
            Assert.Single(Feed(otherFbID, otherToken));
        }

        [Fact]
        public void UnknownFacebookTokenIsReported()
        {
            // Assert.Throws requires exactly System.Exception and not a subtype. For the same
            // token, AddFacebookProfileData returns an empty string instead of throwing.
            Assert.Throws<Exception>(() => share.GetFacebookProfileId("no-such-token"));
            Assert.Equal("", share.AddFacebookProfileData(1, 1, 1, "no-such-token", "app1", "secret1", true, true));
        }

        [Fact]
        public void TwitterAccountTweetsUntilItsCredentialsAreMissing()
        {
            var (userID, profileID) = DatabaseFixture.NewProfile();
            Assert.False(share.TwitterAutoShare(userID, "Road closed on Main St"));
            share.InsertTwitterData("twtoken", "twsecret", "springfieldpd", true, userID, userID, profileID);
            Assert.Equal("springfieldpd", share.GetTwitterDataByUserID(userID).Rows[0]["Twitter_UserName"]);
            // Clearing IsAutoShare does not stop TwitterAutoShare below from tweeting, since it is
            // expected to return true regardless.
            share.SetDefaultTwitter(userID, false);
            Assert.False((bool)share.GetTwitterDataByUserID(userID).Rows[0]["IsAutoShare"]);

            Assert.True(share.TwitterAutoShare(userID, "Road closed on Main St"));
            // The published tweet is found by its creator, which here is the access token given
            // above.
            Assert.Equal("Road closed on Main St", Tweetinvi.Tweet.Published.Last(t => t.CreatedBy == "twtoken").Text);

            // After an insert with an empty token and secret, the next auto-share is expected to
            // return false.
            share.InsertTwitterData("", "", "springfieldpd", true, userID, userID, profileID);
            Assert.False(share.TwitterAutoShare(userID, "Road open"));
        }

        [Fact]
        public void SharedMediaHistoryListsTheUsersSharesNewestFirst()
        {
            var (userID, _) = DatabaseFixture.NewProfile();
            DataAccess.ExecuteNonQuery("INSERT INTO T_AutoShareDetails (Content_Type, Content_ID, Content_Title, Send_Status, Send_Date, Media_Type, User_ID, Sent_Flag) VALUES"
                + " ('Bulletins', 1, 'Old', 1, '2026-01-01', 'Facebook', @userID, 1), ('Updates', 2, 'New', 1, '2026-02-01', 'Twitter', @userID, 1)", new { userID });
            // Rows come back with the newest Send_Date first, regardless of media type.
            Assert.Equal(new[] { "New", "Old" }, share.GetSharedMediaHistory(userID).Rows.Cast<DataRow>().Select(r => (string)r["Content_Title"]));
        }
    }
}
