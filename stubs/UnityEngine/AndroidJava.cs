// Stand-in for the game engine's Java bridge: answers for the device (a stable id, the system language
// from WW_LANGUAGE); other calls do nothing.
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        readonly string m_ClassName;

        public AndroidJavaObject(string className, params object[] args) { m_ClassName = className; }

        public void Call(string methodName, params object[] args) { }
        public ReturnType Call<ReturnType>(string methodName, params object[] args) { return Answer<ReturnType>(methodName); }
        public void CallStatic(string methodName, params object[] args) { }
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return Answer<ReturnType>(methodName); }
        /// <summary>
        /// Nothing is released here; in Unity, Dispose frees the reference to the Java object.
        /// </summary>
        public void Dispose() { }

        ReturnType Answer<ReturnType>(string methodName)
        {
            object answer = null;
            if (methodName == "getUDID") {
                byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "|" + Application.persistentDataPath));
                answer = Convert.ToHexString(hash).ToLowerInvariant();
            } else if (methodName == "getLanguage") {
                answer = Environment.GetEnvironmentVariable("WW_LANGUAGE") ?? "English";
            } else if (typeof(ReturnType) == typeof(AndroidJavaObject)) {
                answer = new AndroidJavaObject(m_ClassName);
            }
            return answer is ReturnType ? (ReturnType)answer : default(ReturnType);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
