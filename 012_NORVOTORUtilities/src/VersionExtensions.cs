/*
 * Compares a Version against major, minor and build numbers, given singly or taken from another
 * Version, and turns a FileVersionInfo into a four-part Version. Every comparison returns false
 * for a null version, and Revision is never compared.
 */
using System;

namespace NORVOTOR.Utilities
{
   public static class VersionExtensions 
   {
      public static bool ExceedsVersion(this Version version, int major, int minor)
      {
         if (null == version)
         {
            return false;
         }

         // Example: 3.0 against (2, 9) is true, 2.4 against (2, 5) is false, and 2.5 against (2,
         // 5) is true because an equal minor counts.
         if (version.Major > major)
         {
            return true;
         }
         else
         {
            if (version.Major == major)
            {
               return (version.Minor >= minor);
            }
            else
            {
               return false;
            }
         }
      }

      public static bool ExceedsVersion(this Version version, int major, int minor, int build)
      {
         if (null == version)
         {
            return false;
         }

         // Build is compared only when major and minor are equal: 2.6.0 against (2, 5, 9) is true,
         // while a two-part 2.5 has Build -1, so against (2, 5, 0) it is false.
         if (version.Major > major)
         {
            return true;
         }
         else
         {
            if (version.Major == major)
            {
               if (version.Minor > minor)
               {
                  return true;
               }
               else
               {
                  if (version.Minor == minor)
                  {
                     return version.Build >= build;
                  }
               }
            }
         }
         return false;
      }

      public static bool ExceedsVersion(this Version version, Version otherVersion)
      {
         return ExceedsVersion(version, otherVersion.Major, otherVersion.Minor, otherVersion.Build);
      }

      public static bool EqualsVersion(this Version version, int major, int minor)
      {
         if (null == version)
         {
            return false;
         }

         // Build and revision are ignored here, so 2.5.7 matches (2, 5).
         if ((version.Major == major) && (version.Minor == minor))
         {
            return true;
         }

         return false;
      }

      public static bool EqualsVersion(this Version version, int major, int minor, int build)
      {
         if (null == version)
         {
            return false;
         }

         if ((version.Major == major) && (version.Minor == minor) && (version.Build >= build))
         {
            return true;
         }

         return false;
      }

      public static bool EqualsVersion(this Version version, Version otherVersion)
      {
         return EqualsVersion(version, otherVersion.Major, otherVersion.Minor, otherVersion.Build);
      }

      public static Version ToVersion(this System.Diagnostics.FileVersionInfo fileVerInfo)
      {
         // The file's major, minor, build and private parts become Major, Minor, Build and
         // Revision, in that order.
         return new Version(fileVerInfo.FileMajorPart, fileVerInfo.FileMinorPart,
                            fileVerInfo.FileBuildPart, fileVerInfo.FilePrivatePart);
      }
   }
}
