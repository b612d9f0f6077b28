/*
 * Holds the per-folder transform settings (a ZipEncrypter option flag set, a password and an
 * updates-only flag) and keeps the flags consistent with the password. Changing either one passes
 * the current flags and password through ZipEncrypter.ToggleEncryption and stores what it returns,
 * so Options can read back differently from what was assigned. Helper properties test flag bits,
 * and cloning yields an independent copy because every field is a string, enum or bool.
 */
using System;

namespace SyncShell
{
    public class FolderOptions : ICloneable
    {
        // a single folder can be encrypted, zipped, encrypted then zipped

        private string sPassword;
        
        GWUtilities.Encryption.ZipEncrypter.EOptions eopt;

        private void RepairOptions()
        {
            eopt = GWUtilities.Encryption.ZipEncrypter.ToggleEncryption(eopt, this.Password);
        }

        public GWUtilities.Encryption.ZipEncrypter.EOptions Options
        {
            get
            {
                return eopt;
            }
            set
            {
                // Skipping unchanged values means RepairOptions runs only when the flags actually
                // change.
                if (value == eopt)
                    return;

                eopt = value;
                RepairOptions();
            }
        }

        public string Password
        {
            get
            {
                return sPassword;
            }
            set
            {
                if (sPassword == value)
                    return;

                sPassword = value;
                RepairOptions();
            }
        }

        public bool UpdatesOnly
        {
            get;
            set;
        }

        /// <summary>
        /// True only when every bit of eoptTest is also set in eoptFull, so a combined value such
        /// as ENCRYPTED_ZIPPED needs all of its bits present.
        /// </summary>
        public static bool OptionSet(GWUtilities.Encryption.ZipEncrypter.EOptions eoptFull, 
                                     GWUtilities.Encryption.ZipEncrypter.EOptions eoptTest)
        {
            return ((eoptFull & eoptTest) == eoptTest);
        }

        public bool OptionSet(GWUtilities.Encryption.ZipEncrypter.EOptions topt)
        {
            return ((this.Options & topt) == topt);
        }

        public bool IsEncrypted
        {
            get
            {
                return OptionSet(GWUtilities.Encryption.ZipEncrypter.EOptions.ENCRYPTED);
            }
        }

        public bool IsZipped
        {
            get
            {
                return OptionSet(GWUtilities.Encryption.ZipEncrypter.EOptions.ZIPPED);
            }
        }

        public bool IsZippedEncrypted
        {
            get
            {
                return OptionSet(GWUtilities.Encryption.ZipEncrypter.EOptions.ENCRYPTED_ZIPPED);
            }
        }

        public bool IsPlaintext
        {
            get
            {
                return Options == GWUtilities.Encryption.ZipEncrypter.EOptions.NONE;
            }
        }

        /// <summary>
        /// Moot options carry no transform and no updates-only request; FolderOptionsDictionary.Add
        /// discards them instead of storing them.
        /// </summary>
        public bool IsMoot
        {
            get
            {
                return IsPlaintext && !UpdatesOnly;
            }
        }

        public FolderOptions()
        {
            this.Options = GWUtilities.Encryption.ZipEncrypter.EOptions.NONE;
            this.sPassword = null;
            this.UpdatesOnly = false;
        }

        public FolderOptions(GWUtilities.Encryption.ZipEncrypter.EOptions opt, string sPass, bool bUpdatesOnly) 
            :this()
        {
            this.Options = opt;
            this.Password = sPass;
            this.UpdatesOnly = bUpdatesOnly;

            // Needed because the setters skip values equal to the current ones: with NONE and a
            // null password neither setter calls RepairOptions, yet the flags are still reconciled
            // here.
            RepairOptions();
        }

        public bool HasPassword
        {
            get
            {
                return !string.IsNullOrEmpty(this.sPassword);
            }
        }

        public FolderOptions Clone()
        {
            return (FolderOptions)((ICloneable)this).Clone();
        }

        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }


    }
}
