// Stand-in for the Facebook SDK (namespace Facebook: FB, FBResult, HttpMethod and its delegates).
// The sign-in service is not rebuilt: Init answers at once, Login signs the user in unless a test has
// made the next login fail or be cancelled, and API keeps each posted form and answers with an id.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Facebook
{
    public enum HttpMethod { GET, POST, DELETE }

    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate(FBResult result);

    public class FBResult
    {
        public FBResult(string text, string error = null) { Text = text; Error = error; }
        public string Text { get; }
        public string Error { get; }
    }

    public enum NextLogin { Succeeds, Fails, IsCancelled }

    public class FBPost
    {
        public string query;
        public HttpMethod method;
        public Dictionary<string, byte[]> binaryFields;
        public Dictionary<string, string> fields;
        public string id;
    }

    public static class FB
    {
        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn { get; private set; }
        public static int initCount;
        public static NextLogin nextLogin;
        public static readonly List<FBPost> posts = new List<FBPost>();

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null, string authResponse = null)
        {
            IsInitialized = true;
            initCount++;
            onInitComplete?.Invoke();
        }

        public static void Login(string scope, FacebookDelegate callback = null)
        {
            var outcome = nextLogin;
            nextLogin = NextLogin.Succeeds;
            if (outcome == NextLogin.Fails) { callback?.Invoke(new FBResult(null, "login failed")); return; }
            if (outcome == NextLogin.IsCancelled) { callback?.Invoke(new FBResult("{\"cancelled\":true}")); return; }
            IsLoggedIn = true;
            callback?.Invoke(new FBResult("{\"access_token\":\"stand-in\"}"));
        }

        public static void Logout() => IsLoggedIn = false;

        /// <summary>
        /// No request leaves this method: the form is filed in posts, split into binary and text
        /// fields, and the callback runs at once with a numbered id, unlike the Facebook SDK, which
        /// sends the call to the Graph API and calls back when the answer arrives.
        /// </summary>
        public static void API(string query, HttpMethod method, FacebookDelegate callback = null, WWWForm formData = null)
        {
            var entries = formData?.entries ?? new();
            var post = new FBPost
            {
                query = query, method = method, id = (posts.Count + 1).ToString(),
                binaryFields = entries.Where(e => e.data != null).ToDictionary(e => e.field, e => e.data),
                fields = entries.Where(e => e.data == null).ToDictionary(e => e.field, e => e.value),
            };
            posts.Add(post);
            System.Console.WriteLine($"[facebook] {method} {query}");
            callback?.Invoke(new FBResult("{\"id\":\"" + post.id + "\"}"));
        }

        internal static void ResetStandIn()
        {
            IsInitialized = IsLoggedIn = false;
            initCount = 0;
            nextLogin = NextLogin.Succeeds;
            posts.Clear();
        }
    }
}
