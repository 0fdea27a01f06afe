// Stand-in for the device's share SDK: the Twitter and Weibo functions that SocialNetwork imports
// from "__Internal" (the app binary on the device). A resolver on the game assembly, set when the
// assembly loads, gives "__Internal" a tiny ELF shared object written here on first use: its
// symbols are absolute (SHN_ABS, which the loader does not relocate) and hold the function pointers
// of the delegates below, so the runtime's dlsym lands in managed code. It keeps the login state,
// reports a login to the GameObject and method registered for it by name, as the engine player's
// UnitySendMessage does, and prints each post.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using UnityEngine;

static class NativeShare
{
    delegate void Call0();
    delegate void Call1(string text);
    delegate void Call2(string goName, string methodName);
    delegate int Query();

    static readonly Dictionary<string, Delegate> s_Exports = new Dictionary<string, Delegate>();
    static readonly Dictionary<string, string[]> s_Receivers = new Dictionary<string, string[]>();
    static readonly HashSet<string> s_LoggedIn = new HashSet<string>();
    static IntPtr s_Library;

#pragma warning disable CA2255
    [ModuleInitializer]
#pragma warning restore CA2255
    internal static void Install()
    {
        NativeLibrary.SetDllImportResolver(typeof(NativeShare).Assembly, (name, assembly, paths) => name == "__Internal" ? Library() : IntPtr.Zero);
    }

    static IntPtr Library()
    {
        if(s_Library == IntPtr.Zero)
        {
            foreach(string s in new[] { "TW", "WB" })
            {
                s_Exports[s + "Login"] = (Call0)(() => { Report(s + "LoginBegin"); s_LoggedIn.Add(s); Report(s + "LoginSuccess"); });
                s_Exports[s + "Logout"] = (Call0)(() => s_LoggedIn.Remove(s));
                s_Exports[s + "DidLogin"] = (Query)(() => s_LoggedIn.Contains(s) ? 1 : 0);
            }
            foreach(string e in new[] { "TWLoginSuccess", "TWLoginFailure", "TWLoginBegin", "WBLoginSuccess", "WBLoginFailure" })
            {
                s_Exports[e] = (Call2)((goName, methodName) => s_Receivers[e] = new[] { goName, methodName });
            }
            s_Exports["TWSendTweet"] = (Call1)(text => Debug.Log("[Twitter] tweet: " + text));
            s_Exports["WBSendWeibo"] = (Call1)(text => Debug.Log("[Weibo] post: " + text));

            string path = Path.Combine(Path.GetTempPath(), "share-" + Environment.ProcessId + ".so");
            File.WriteAllBytes(path, Elf());
            s_Library = NativeLibrary.Load(path);
            File.Delete(path);
        }
        return s_Library;
    }

    static void Report(string e)
    {
        string[] r;
        GameObject go = s_Receivers.TryGetValue(e, out r) ? GameObject.Find(r[0]) : null;
        if(go != null)
        {
            go.SendMessage(r[1], string.Empty);
        }
    }

    // ELF64 little-endian: header, PT_LOAD over the file, PT_DYNAMIC, PT_GNU_STACK, then the dynamic
    // section, a one-bucket DT_HASH, the symbols and their names.
    static byte[] Elf()
    {
        List<string> names = new List<string>(s_Exports.Keys);
        int n = names.Count + 1, dyn = 64 + 3 * 56, hash = dyn + 6 * 16, sym = hash + 4 * (3 + n), str = sym + 24 * n;
        MemoryStream strings = new MemoryStream();
        strings.WriteByte(0);
        MemoryStream m = new MemoryStream();
        BinaryWriter w = new BinaryWriter(m);
        w.Write(new byte[] { 0x7f, (byte)'E', (byte)'L', (byte)'F', 2, 1, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0 });
        w.Write((short)3); w.Write((short)(RuntimeInformation.ProcessArchitecture == Architecture.Arm64 ? 183 : 62)); w.Write(1);
        w.Write(0L); w.Write(64L); w.Write(0L); w.Write(0);
        w.Write((short)64); w.Write((short)56); w.Write((short)3); w.Write((short)64); w.Write((short)0); w.Write((short)0);
        long size = str + names.Count + Encoding.ASCII.GetByteCount(string.Concat(names)) + 1;
        foreach(long[] ph in new[] { new long[] { 1, 0, size, 0x1000 }, new long[] { 2, dyn, 96, 8 }, new long[] { 0x6474e551, 0, 0, 16 } })
        {
            w.Write((int)ph[0]); w.Write(6); w.Write(ph[1]); w.Write(ph[1]); w.Write(ph[1]); w.Write(ph[2]); w.Write(ph[2]); w.Write(ph[3]);
        }
        foreach(long[] d in new[] { new long[] { 4, hash }, new long[] { 5, str }, new long[] { 6, sym }, new long[] { 10, size - str }, new long[] { 11, 24 }, new long[] { 0, 0 } })
        {
            w.Write(d[0]); w.Write(d[1]);
        }
        w.Write(1); w.Write(n); w.Write(n > 1 ? 1 : 0); w.Write(0);
        for(int i = 1; i < n; i++)
        {
            w.Write(i + 1 < n ? i + 1 : 0);
        }
        w.Write(new byte[24]);
        foreach(string name in names)
        {
            w.Write((int)strings.Length); w.Write((byte)0x12); w.Write((byte)0); w.Write(unchecked((short)0xfff1));
            w.Write((long)Marshal.GetFunctionPointerForDelegate(s_Exports[name])); w.Write(0L);
            strings.Write(Encoding.ASCII.GetBytes(name + "\0"));
        }
        w.Write(strings.ToArray());
        return m.ToArray();
    }
}
