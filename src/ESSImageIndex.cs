/*
 * Image-list indices built from bit flags: Folder adds 1, Encrypted 2 and Zipped 4, so an
 * encrypted zipped folder is 1+2+4=7.
 */
using System;

namespace SyncShell
{
   [Flags]
   public enum ESSImageIndex : int
   {
      Folder = 1,
      Encrypted = 2,
      Zipped = 4,
      NormalFile = 0,
      NormalFolder = 1,
      EncryptedFile = 2,
      EncryptedFolder = 3,
      ZippedFile = 4,
      ZippedFolder = 5,
      EncryptedZippedFile = 6,
      EncryptedZippedFolder = 7,
   }
}
