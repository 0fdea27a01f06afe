// Stand-in for the Mobage SDK's start-up, status and error types.

namespace Mobage
{
    public enum ServerEnvironment
    {
        Sandbox,
        Production
    }

    // The SDK's two spellings of one answer each: SUCCESS is Success, ERROR is Failure,
    // USER_CANCELED is Canceled.
    public enum CancelableAPIStatus
    {
        SUCCESS,
        ERROR,
        USER_CANCELED,
        Success = SUCCESS,
        Failure = ERROR,
        Canceled = USER_CANCELED
    }

    public enum SimpleAPIStatus
    {
        Success,
        Failure
    }

    public class Error
    {
        public string description;

        public Error(string description)
        {
            this.description = description;
        }
    }

    public delegate void CancelableAPICallback(CancelableAPIStatus status, Error error);
    public delegate void SimpleAPICallback(SimpleAPIStatus status, Error error);

    public static class Mobage
    {
        internal static string productId;

        public static void initializeMobageWithStandardParameters(ServerEnvironment environment, string appId, string appVersion, string consumerKey, string consumerSecret)
        {
            // Only the app id is kept and logged; the consumer key and secret go unused.
            productId = appId;
            UnityEngine.Debug.Log("[Mobage] initialized " + appId + " " + appVersion + " on " + environment);
        }
    }

    public static class Auth
    {
        public class UserLogoutNotification
        {
        }

        public delegate void UserLogoutHandler(UserLogoutNotification notification);

        /// <summary>
        /// This stub never raises it.
        /// </summary>
        public static event UserLogoutHandler UserLogout;
    }
}
