// Stand-in for the native host's company-file side that 023 reaches through Module1: which company
// file is open (the DBMgr::IDBFileMgr of that file), its name and system-info entries, the host's
// global flags, the logged-in QuickBooks user and the identity manager's keys. Company files are the
// host's data: datasync/<file>.xml, `<CompanyFile Name=".." UserID=".."><SysInfo Key=".." Value=".."/>`;
// entries written are saved back to that file.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

public struct HINSTANCE__
{
}

public struct CompanyFileEventsReceiver
{
}

namespace DBMgr
{
    public unsafe struct IDBFileMgr
    {
        public static string GetCompanyName(IDBFileMgr* mgr)
        {
            return (string)Interop.DataSync.CompanyFileHost.File(mgr).Attribute("Name");
        }

        public static string GetSysInfo(IDBFileMgr* mgr, string key)
        {
            return Interop.DataSync.CompanyFileHost.File(mgr).Elements("SysInfo")
                .Where(e => (string)e.Attribute("Key") == key).Select(e => (string)e.Attribute("Value")).FirstOrDefault();
        }

        public static void SetSysInfo(IDBFileMgr* mgr, string key, string value)
        {
            XElement file = Interop.DataSync.CompanyFileHost.File(mgr);
            file.Elements("SysInfo").Where(e => (string)e.Attribute("Key") == key).Remove();
            if (value != null)
                file.Add(new XElement("SysInfo", new XAttribute("Key", key), new XAttribute("Value", value)));
            file.Document.Save(Interop.DataSync.CompanyFileHost.OpenPath);
        }
    }
}

namespace Interop.DataSync
{
    public static unsafe class CompanyFileHost
    {
        static XDocument openFile;
        static DBMgr.IDBFileMgr* fileMgr;

        /// <summary>The host's native globals; byte 12 is set when tokens were cached with no file open.</summary>
        public static readonly byte* Globals = (byte*)Marshal.AllocHGlobal(16);

        static CompanyFileHost()
        {
            for (int i = 0; i < 16; i++)
                Globals[i] = 0;
        }

        /// <summary>How many times the identity manager's keys were cleared.</summary>
        public static int QIMKeysCleared;

        public static string OpenPath { get; private set; }

        public static DBMgr.IDBFileMgr* ActiveFileManager
        {
            get { return fileMgr; }
        }

        public static bool TokensWaitingForFile
        {
            get { return Globals[12] != 0; }
            set { Globals[12] = (byte)(value ? 1 : 0); }
        }

        public static ushort CurrentUserID
        {
            get { return openFile == null ? (ushort)0 : (ushort)(int)openFile.Root.Attribute("UserID"); }
        }

        /// <summary>Opens datasync/NAME.xml as the host's active company file.</summary>
        public static void Open(string name)
        {
            Close();
            OpenPath = HostData.PathOf("datasync/" + name + ".xml");
            openFile = XDocument.Load(OpenPath);
            fileMgr = (DBMgr.IDBFileMgr*)Marshal.AllocHGlobal(sizeof(DBMgr.IDBFileMgr));
        }

        public static void Close()
        {
            if (fileMgr != null)
                Marshal.FreeHGlobal((IntPtr)fileMgr);
            fileMgr = null;
            openFile = null;
            OpenPath = null;
        }

        public static XElement File(DBMgr.IDBFileMgr* mgr)
        {
            if (mgr == null || mgr != fileMgr)
                throw new InvalidOperationException("the company file is not open");
            return openFile.Root;
        }
    }
}
