// Stand-in for the Tweetinvi Twitter client: it keeps the credentials set and publishes tweets in memory, no network.
using System.Collections.Generic;

namespace Tweetinvi
{
    public static class TwitterCredentials
    {
        internal static string[] Current;

        public static void SetCredentials(string accessToken, string accessTokenSecret, string consumerKey, string consumerSecret)
        {
            Current = new[] { accessToken, accessTokenSecret, consumerKey, consumerSecret };
        }
    }

    public class Tweet
    {
        public static readonly List<Tweet> Published = new List<Tweet>();

        public long Id { get; private set; }
        public string Text { get; private set; }
        public string CreatedBy { get; private set; }

        public static Tweet PublishTweet(string text)
        {
            string[] credentials = TwitterCredentials.Current;
            if (credentials == null || System.Array.Exists(credentials, string.IsNullOrEmpty) || string.IsNullOrEmpty(text))
                return null;
            lock (Published)
            {
                // Ids here count up from 1 in publishing order and CreatedBy holds the access
                // token, unlike the tweet id and author that Twitter itself returns.
                Tweet tweet = new Tweet { Id = Published.Count + 1, Text = text, CreatedBy = credentials[0] };
                Published.Add(tweet);
                return tweet;
            }
        }
    }
}
