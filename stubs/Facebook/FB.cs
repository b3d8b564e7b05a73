// Stand-in for the Facebook SDK (Facebook.Unity): no one is logged in here, and a Graph API call
// answers with an error result.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result);

    public enum HttpMethod
    {
        GET,
        POST
    }

    public interface IGraphResult
    {
        string RawResult { get; }

        string Error { get; }

        IDictionary<string, object> ResultDictionary { get; }
    }

    public static class FB
    {
        /// <summary>
        /// An empty id, where the SDK gives the app id it was initialized with.
        /// </summary>
        public static string AppId => string.Empty;

        public static bool IsLoggedIn => false;

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, IDictionary<string, string> formData)
        {
            Debug.Log("FB.API " + method + " " + query + ": not logged in");
            if (callback != null)
            {
                callback(new ErrorResult());
            }
        }

        private class ErrorResult : IGraphResult
        {
            public string RawResult => string.Empty;

            public string Error => "Not logged in to Facebook";

            public IDictionary<string, object> ResultDictionary { get; } = new Dictionary<string, object>();
        }
    }
}
