// Stand-in for the Mobage SDK's SocialService: the sign-in answers success, or what the setting
// WW_SIGNIN says (error, cancel); the balance button and the community screen are printed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mobage
{
    public static class SocialService
    {
        public static void executeLogin(CancelableAPICallback callback)
        {
            executeLoginWithParams(new List<string>(), new List<string>(), callback);
        }

        public static void executeLoginWithParams(List<string> keys, List<string> values, CancelableAPICallback callback)
        {
            // The keys and values are ignored here.
            if(Mobage.productId == null)
            {
                callback(CancelableAPIStatus.ERROR, new Error("Mobage is not initialized."));
                return;
            }

            string answer = Environment.GetEnvironmentVariable("WW_SIGNIN");
            if(answer == "error")
            {
                callback(CancelableAPIStatus.ERROR, new Error("The sign-in failed."));
            }
            else if(answer == "cancel")
            {
                callback(CancelableAPIStatus.USER_CANCELED, new Error("The user canceled the sign-in."));
            }
            else
            {
                callback(CancelableAPIStatus.SUCCESS, null);
            }
        }

        public static void showBalanceButton(int x, int y, int width, int height, SimpleAPICallback callback)
        {
            // The call is only logged, with success reported at once; the SDK draws a real button.
            Debug.Log(string.Format("[Mobage] balance button at {0},{1} size {2}x{3}", x, y, width, height));
            callback(SimpleAPIStatus.Success, null);
        }

        public static void hideBalanceButton()
        {
            Debug.Log("[Mobage] balance button hidden");
        }

        public static void showCommunityUI()
        {
            Debug.Log("[Mobage] community screen");
        }
    }
}
