using System.Collections.Generic;
using System.Linq;
using System.IO;

using System.Windows.Forms;

namespace SyncShell
{
    // Custom class to permit signaling that a drop operation in not within A: or TARGET:

    // use as
    // fdl = new FDLDataObject.....
    // fdl.AddDropEffect(bCut); // Changes the dropeffect even witin the same pane
    // Clipboard.SetDataObject(fdl);

    public class FDLDataObject : DataObject
    {
        /// <summary>
        /// Format name for the marker every instance stores: exactly four bytes, the first one 1.
        /// IsFDL checks for that exact shape.
        /// </summary>
        protected static string sID = "FDL Identity";

        /// <summary>
        /// Only a DataObject can be tested. Any other IDataObject implementation reports false.
        /// </summary>
        public static bool IsFDL(IDataObject idobj)
        {
            DataObject dobj = idobj as DataObject;
            if (dobj == null)
                return false;
            return IsFDL(dobj);
        }

        public static bool IsFDL(DataObject dobj)
        {
            bool bFDL = false;
            try
            {
                // Any failure to read or cast the format counts as foreign data rather than
                // throwing.
                byte[] bID = (byte[])dobj.GetData(sID, true);
                bFDL = bID != null && bID.Length == 4 && bID[0]==1;
            }
            catch
            {
                bFDL = false;
            }
            return bFDL;
        }

        public static void AddDropEffect(IDataObject idobj, bool bCut)
        {
            // nota bene, _must_ use MemoryStream, not byte[]

            MemoryStream mstreamDropEffect = new MemoryStream(4);
            // A four-byte little-endian value: 2 marks a move (cut), 5 marks copy plus link.
            byte[] mem = new byte[] { bCut ? (byte)0x02 : (byte)0x05, 0x00, 0x00, 0x00 };
            mstreamDropEffect.Write(mem, 0, mem.Length);

            idobj.SetData("Preferred DropEffect", mstreamDropEffect);
        }

        public static bool GetDropEffect(IDataObject idobj, out bool bCut)
        {
            bCut = false;
            // Returns false when the format is absent or not exactly four bytes. bCut then stays
            // false.
            MemoryStream mstreamDropEffect = (MemoryStream)idobj.GetData("Preferred DropEffect", true);
            if (mstreamDropEffect == null || mstreamDropEffect.Length != 4)
                return false;

            mstreamDropEffect.Position = 0;  //  a stream set in this process is left at its end
            int dweffect = mstreamDropEffect.ReadByte();
            bCut = dweffect == 2;  // 2 is "move"; 5 is "0x4|0x1" (link|copy)
            return true;
        }

        /// <summary>
        /// Every instance carries the marker, so IsFDL can tell data built here from data from
        /// elsewhere.
        /// </summary>
        public FDLDataObject(string format, string[] asFiles)
            : base(format, asFiles)
        {
            byte[] id = new byte[] { 0x01, 0x00, 0x00, 0x00 };
            SetData(sID, id);
        }

        public FDLDataObject(string[] asFiles)
            : this(DataFormats.FileDrop, asFiles)
        {
        }

        public FDLDataObject(IEnumerable<string> ienumFiles)
            : this (DataFormats.FileDrop, ienumFiles.ToArray())
        {
        }

        public void AddDropEffect(bool bCut)
        {
            FDLDataObject.AddDropEffect(this, bCut);
        }
    }
}
