// Stand-in for Directory.GetAccessControl, which Mono refuses on Linux: a folder's one Allow rule is read
// from its Unix owner and mode. Owner root (uid 0) maps to NT SERVICE\TrustedInstaller, any other owner to
// its user name; owner rwx maps to FullControl, anything less to ReadAndExecute.
using System.Security.AccessControl;
using System.Security.Principal;
using Mono.Unix;

namespace System.IO
{
    public static class Directory
    {
        public static UnixDirectoryInfo GetAccessControl(string path)
        {
            return new UnixDirectoryInfo(path);
        }

        public static FileSystemAccessRule[] GetAccessRules(this UnixDirectoryInfo folder, bool includeExplicit, bool includeInherited, Type targetType)
        {
            NTAccount identity = new NTAccount(folder.OwnerUserId == 0 ? @"NT SERVICE\TrustedInstaller" : folder.OwnerUser.UserName);
            FileSystemRights rights = (folder.FileAccessPermissions & FileAccessPermissions.UserReadWriteExecute) == FileAccessPermissions.UserReadWriteExecute ? FileSystemRights.FullControl : FileSystemRights.ReadAndExecute;
            return new[] { new FileSystemAccessRule(identity, rights, AccessControlType.Allow) };
        }
    }
}
