/*
 * Connects the game to native Twitter and Weibo plugins through P/Invoke, and holds a post until
 * login completes. Start hands the native side this GameObject's name along with handler method
 * names, so native code can call those handlers by name. Publish posts at once if the network is
 * already logged in. Otherwise it stores the text, callback and network as the single pending post
 * and starts a login. A login-success handler then re-enters Publish with the stored content, and
 * a failure handler discards it.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using System.Collections.Generic;

public class SocialNetwork : MonoBehaviour
{
    public string defaultMsgEn;
    public string defaultMsgCn;

    public enum Type
    {
        Facebook,
        Twitter,
        Weibo,
        None,
    }

    [DllImport("__Internal")]
    private static extern void TWInit(string appKey, string appSecret);

    [DllImport("__Internal")]
    private static extern void TWLogin();

    [DllImport("__Internal")]
    private static extern void TWLogout();

    [DllImport("__Internal")]
    private static extern int TWDidLogin();

    [DllImport("__Internal")]
    private static extern void TWSendTweet(string text);

    [DllImport("__Internal")]
    private static extern void TWLoginSuccess(string goName, string methodName);

    [DllImport("__Internal")]
    private static extern void TWLoginFailure(string goName, string methodName);

    [DllImport("__Internal")]
    private static extern void TWLoginBegin(string goName, string methodName);

    [DllImport("__Internal")]
    private static extern void WBInit(string appKey, string appSecret);

    [DllImport("__Internal")]
    private static extern void WBLoginSuccess(string goName, string methodName);

    [DllImport("__Internal")]
    private static extern void WBLoginFailure(string goName, string methodName);

    [DllImport("__Internal")]
    private static extern void WBLogin();

    [DllImport("__Internal")]
    private static extern void WBLogout();

    [DllImport("__Internal")]
    private static extern int WBDidLogin();

    [DllImport("__Internal")]
    private static extern void WBSendWeibo(string text);

    /// <summary>
    /// These three fields hold the one pending post. A later Publish that cannot post at once
    /// overwrites them.
    /// </summary>
    private List<string> m_PendingContent = new List<string>();
    private SocialPublishDelegate m_PendingCallback = null;
    private Type m_PendingType = Type.None;

    private void Start()
    {
        // These handlers are private and nothing in this class calls them, so renaming a method or
        // its string here breaks the callback.
        TWLoginSuccess(name, "OnTWLoginSuccess");
        TWLoginFailure(name, "OnTWLoginFailure");
        TWLoginBegin(name, "OnTWLoginBegin");
        WBLoginSuccess(name, "OnWBLoginSuccess");
        WBLoginFailure(name, "OnWBLoginFailure");
    }

    public void Login(Type type)
    {
        if (type == Type.Twitter)
        {
            // The indicator stays up until native code reports OnTWLoginBegin. TWLogin runs 0.01
            // seconds later through Invoke, which finds DidTWLogin by its name string.
            GO.Get<GlobalUI>().ShowIndicator(string.Empty);
            Invoke("DidTWLogin", 0.01f);
        }
        if (type == Type.Weibo)
        {
            WBLogin();
        }
    }

    public void Logout(Type type)
    {
        if (type == Type.Twitter)
        {
            TWLogout();
        }
        if (type == Type.Weibo)
        {
            WBLogout();
        }
    }

    private void DidTWLogin()
    {
        TWLogin();
    }

    public void Publish(Type type, SocialPublishDelegate callback, params string[] args)
    {
        bool didPublish = false;
        string[] msg = args;
        // Facebook reports success at once, with no native call and no login check.
        if (type == Type.Facebook)
        {
            callback(true);
            didPublish = true;
        }
        // Twitter and Weibo send only msg[0]. An empty args array throws here when logged in.
        if (type == Type.Twitter && TWDidLogin() == 1)
        {
            TWSendTweet(msg[0]);
            callback(true);
            didPublish = true;
        }
        if (type == Type.Weibo && WBDidLogin() == 1)
        {
            WBSendWeibo(msg[0]);
            callback(true);
            didPublish = true;
        }

        // For example, Publish(Twitter, cb, "hi") while logged out stores cb and "hi" and calls
        // Login. OnTWLoginSuccess then calls Publish(Twitter, cb, "hi"), which sends the tweet and
        // clears the pending state.
        if (!didPublish)
        {
            m_PendingCallback = callback;
            m_PendingType = type;
            m_PendingContent.Clear();
            m_PendingContent.AddRange(msg);
            Login(type);
        }
        else
        {
            ClearPending();
        }
    }

    private void ClearPending()
    {
        m_PendingContent.Clear();
        m_PendingType = Type.None;
        m_PendingCallback = null;
    }

    private void OnFBLoginSuccess(string arg)
    {
        if (m_PendingType == Type.Facebook)
        {
            // Indexing six entries throws ArgumentOutOfRangeException if fewer than six strings
            // were stored.
            Publish(Type.Facebook, m_PendingCallback, m_PendingContent[0], m_PendingContent[1],
                m_PendingContent[2], m_PendingContent[3], m_PendingContent[4], m_PendingContent[5]);
        }
    }

    private void OnFBLoginFailure(string arg)
    {
        ClearPending();
    }

    private void OnTWLoginSuccess(string arg)
    {
        if (m_PendingType == Type.Twitter)
        {
            Publish(Type.Twitter, m_PendingCallback, m_PendingContent[0]);
        }
    }

    /// <summary>
    /// The pending callback is dropped without being invoked, so the caller gets no false result.
    /// </summary>
    private void OnTWLoginFailure(string arg)
    {
        ClearPending();
    }

    private void OnTWLoginBegin(string arg)
    {
        GO.Get<GlobalUI>().HideIndicator();
    }

    private void OnWBLoginSuccess(string arg)
    {
        if (m_PendingType == Type.Weibo)
        {
            Publish(Type.Weibo, m_PendingCallback, m_PendingContent[0]);
        }
    }

    private void OnWBLoginFailure(string arg)
    {
        ClearPending();
    }
}
