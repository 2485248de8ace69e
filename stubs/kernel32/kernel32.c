/* Stand-in for the Windows kernel32.dll function GetDriveType, which the DexToNET runtime
   installer calls to warn about network folders. It answers from the file system that holds
   the given path (statfs), so a network mount counts as Remote. */
#include <string.h>
#include <sys/vfs.h>

enum { Unknown = 0, NoRootDir = 1, Removable = 2, Fixed = 3, Remote = 4, CDRom = 5, RamDisk = 6 };

unsigned int GetDriveType(const char *rootPathName)
{
    char path[4096];
    struct statfs fs;
    size_t i;

    strncpy(path, rootPathName ? rootPathName : ".", sizeof(path) - 1);
    path[sizeof(path) - 1] = 0;
    for (i = 0; path[i]; i++)
        if (path[i] == '\\')
            path[i] = '/';
    if (statfs(path[0] ? path : ".", &fs) != 0)
        return NoRootDir;
    switch ((unsigned long)fs.f_type)
    {
    case 0x6969:      /* NFS */
    case 0x517B:      /* SMB */
    case 0xFF534D42:  /* CIFS */
    case 0xFE534D42:  /* SMB2 */
    case 0x01021997:  /* 9P */
    case 0x5346414F:  /* AFS */
    case 0x73757245:  /* Coda */
        return Remote;
    case 0x9660:      /* ISO 9660 */
    case 0x15013346:  /* UDF */
        return CDRom;
    case 0x01021994:  /* tmpfs */
    case 0x858458F6:  /* ramfs */
        return RamDisk;
    default:
        return Fixed;
    }
}
