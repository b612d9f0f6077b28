/*
 * Registers or unregisters the three SyncShell document kinds (encrypted, zipped, and
 * encrypted-then-zipped) with the shell through a DocumentApplication, and reports whether the
 * documents and the application are registered.
 */
using System.Windows.Forms;

using GWUtilities.Forms.RegHandler;

namespace SyncShell
{
    public class DocumentRegistrar
    {
        /// <summary>
        /// Shared by every instance; each entry pairs a ZipEncrypter extension with its own
        /// identifier, display name and an icon path relative to the Images folder.
        /// </summary>
        protected static DocType[] aDocTypes = new DocType[]{ new DocType (GWUtilities.Encryption.ZipEncrypter.EncryptedExtension, "SyncShell.Encrypted",
                                                                           "SyncShell Encrypted Document", 0,
                                                                           @"Images\DocumentEncrypted.ico"),
                                                              new DocType (GWUtilities.Encryption.ZipEncrypter.ZippedExtension, "SyncShell.Zipped",
                                                                           "SyncShell Zipped Document", 0, 
                                                                           @"Images\DocumentUnencryptedZipped.ico"),
                                                              new DocType (GWUtilities.Encryption.ZipEncrypter.ZippedEncryptedExtension, "SyncShell.EncryptedZipped", 
                                                                           "SyncShell Encrypted Zipped Document", 0, 
                                                                           @"Images\DocumentEncryptedZipped.ico")
                                                            };

        /// <summary>
        /// Built from the static table when each registrar is constructed; every public method
        /// forwards to it and returns its boolean result unchanged.
        /// </summary>
        protected DocumentApplication rhApp = new DocumentApplication(aDocTypes);

        public DocumentRegistrar()
        {
        }

        public bool Register()
        {
            return rhApp.Register();
        }

        public bool Unregister()
        {
            return rhApp.Unregister();
        }

        public bool DocumentsRegistered()
        {
            return rhApp.DocumentsRegistered();
        }

        public bool ApplicationRegistered()
        {
            return rhApp.ApplicationRegistered();
        }
    }
}
