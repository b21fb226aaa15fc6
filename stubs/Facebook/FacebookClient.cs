// Stand-in for the Facebook Graph API client (Facebook C# SDK): an in-memory graph on this machine, no network.
// Post stores what it is given under the access token and path; Get answers /me, /me/accounts, {id}/feed and
// oauth/access_token from what was stored.
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

namespace Facebook
{
    public class FacebookClient
    {
        private static readonly Dictionary<string, List<GraphObject>> Graph = new Dictionary<string, List<GraphObject>>();

        public string AccessToken { get; set; }
        public string AppId { get; set; }
        public string AppSecret { get; set; }

        public FacebookClient()
        {
        }

        public FacebookClient(string accessToken)
        {
            AccessToken = accessToken;
        }

        public object Get(string path)
        {
            return Get(path, null);
        }

        /// <summary>
        /// Reads only what Post stored in this process; no request reaches Facebook's Graph API.
        /// </summary>
        public object Get(string path, object parameters)
        {
            path = "/" + path.TrimStart('/');
            lock (Graph)
            {
                if (path == "/oauth/access_token")
                    return IssueToken(GraphObject.From(parameters));
                if (path.EndsWith("/feed"))
                    return new GraphObject { ["data"] = Stored(path).Cast<object>().ToArray() };
                List<GraphObject> items = Stored(Key(path));
                if (path == "/me")
                    return items.LastOrDefault() ?? throw new InvalidOperationException("(OAuthException) Invalid OAuth access token.");
                return new GraphObject { ["data"] = items.Cast<object>().ToArray() };
            }
        }

        public object Post(string path, object parameters)
        {
            if (string.IsNullOrEmpty(AccessToken))
                throw new InvalidOperationException("(OAuthException) An active access token must be used.");
            path = "/" + path.TrimStart('/');
            GraphObject item = GraphObject.From(parameters);
            lock (Graph)
            {
                if (path.EndsWith("/feed"))
                {
                    item["id"] = path.Split('/')[1] + "_" + (Stored(path).Count + 1);
                    Stored(path).Add(item);
                    return new GraphObject { ["id"] = item["id"] };
                }
                Stored(Key(path)).Add(item);
                return item;
            }
        }

        private GraphObject IssueToken(GraphObject request)
        {
            if ((string)request["grant_type"] == "client_credentials")
                return new GraphObject { ["access_token"] = request["client_id"] + "|" + request["client_secret"] };
            string shortLived = (string)request["fb_exchange_token"];
            string extended = "extended-" + shortLived;
            foreach (var entry in Graph.Where(e => e.Key.StartsWith(shortLived + " ")).ToList())
                Graph[extended + entry.Key.Substring(shortLived.Length)] = entry.Value;
            return new GraphObject { ["access_token"] = extended, ["expires_in"] = 5184000 };
        }

        private string Key(string path)
        {
            return AccessToken + " " + path;
        }

        private static List<GraphObject> Stored(string key)
        {
            if (!Graph.TryGetValue(key, out List<GraphObject> items))
                Graph[key] = items = new List<GraphObject>();
            return items;
        }
    }

    /// <summary>
    /// A Graph API object: members read dynamically, printed as JSON
    /// </summary>
    public class GraphObject : DynamicObject
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public object this[string name]
        {
            get { return values.TryGetValue(name, out object value) ? value : null; }
            set { values[name] = value; }
        }

        public static GraphObject From(object source)
        {
            GraphObject result = new GraphObject();
            if (source is IDictionary<string, object> dictionary)
                foreach (var pair in dictionary)
                    result[pair.Key] = pair.Value;
            else if (source != null)
                foreach (var property in source.GetType().GetProperties())
                    result[property.Name] = property.GetValue(source, null);
            return result;
        }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            result = this[binder.Name];
            return true;
        }

        /// <summary>
        /// Every value is printed as a quoted string with no escaping, so numbers such as
        /// expires_in and nested data arrays do not come out as the SDK's JSON would.
        /// </summary>
        public override string ToString()
        {
            return "{" + string.Join(",", values.Select(v => "\"" + v.Key + "\":\"" + v.Value + "\"")) + "}";
        }
    }
}
