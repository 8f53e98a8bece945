// Stand-in for WMI (System.Management), which Mono lacks: compiled into both programs on hosts
// other than Windows. It holds only the members that F_Main.CameraSaveCapture and
// Camera.CheckFreeSpace call. Its one logical disk is C:, the filesystem that holds the working
// folder, with that filesystem's real Size and FreeSpace; a remote scope is answered by this
// machine, which stands in for the remote one.
using System.Collections.Generic;
using Mono.Unix.Native;

namespace System.Management
{
    internal class ConnectionOptions
    {
    }

    internal class ManagementScope
    {
        public ManagementScope(string path, ConnectionOptions options)
        {
        }
    }

    internal class ObjectQuery
    {
        public ObjectQuery(string query)
        {
            QueryString = query;
        }

        public string QueryString { get; private set; }
    }

    internal class ManagementException : Exception
    {
        public ManagementException(string message) : base(message)
        {
        }
    }

    internal class ManagementObjectCollection : List<ManagementObject>
    {
    }

    internal class ManagementObjectSearcher
    {
        private string query;

        public ManagementObjectSearcher(string query)
        {
            this.query = query;
        }

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query) : this(query.QueryString)
        {
        }

        // A query on win32_logicaldisk finds the disk C:
        public ManagementObjectCollection Get()
        {
            ManagementObjectCollection found = new ManagementObjectCollection();
            if (query.ToLowerInvariant().Contains("win32_logicaldisk"))
            {
                ManagementObject disk = new ManagementObject("\\\\.\\root\\cimv2:Win32_LogicalDisk.DeviceID=\"C:\"");
                disk.Get();
                found.Add(disk);
            }
            return found;
        }
    }

    internal class ManagementObject
    {
        private Dictionary<string, object> properties = new Dictionary<string, object>();

        public ManagementObject(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }

        public object this[string name]
        {
            get { return properties[name]; }
        }

        // Size and FreeSpace in bytes, as UInt64, of the filesystem that holds the working folder
        public void Get()
        {
            Statvfs fs;
            if (!Path.ToUpperInvariant().EndsWith("DEVICEID=\"C:\""))
                throw new ManagementException("Not found");
            if (Syscall.statvfs(Environment.CurrentDirectory, out fs) != 0)
                throw new ManagementException(Stdlib.GetLastError().ToString());
            properties["Size"] = fs.f_blocks * fs.f_frsize;
            properties["FreeSpace"] = fs.f_bavail * fs.f_frsize;
        }
    }
}
