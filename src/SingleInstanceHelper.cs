using System.Threading;
using System.Reflection;

namespace SyncShell
{
	//--------------------------------------------------
	public sealed class SingleInstanceHelper
	//==================================================
	{
		//--------------------------------------------------
		// Static
		//--------------------------------------------------

		// Format for the mutex name
		private const string formatMutexName = "SingleInstanceMutex-{0}";

		// Need this reference for it to last for the duration of the application
		private static System.Threading.Mutex singleInstance;

		// Unique string based on calling assembly name
		private static string UniqueIdentifier
		{
			get
			{
				string sRet = string.Empty;
				// GetEntryAssembly returns null when the process was started from unmanaged code;
				// the getter then returns null and the instance check is skipped.
				Assembly asmbSelf = Assembly.GetEntryAssembly();

				if (asmbSelf != null)
				{
					AssemblyName asmbSelfName = asmbSelf.GetName();
					if (asmbSelfName != null)
					{
						sRet = asmbSelfName.Name;
					}

					// Every copy of the same executable builds the same name, so they all share
					// one system mutex.
					return string.Format(formatMutexName, sRet);
				}
				else
				{
					return null;
				}
			}
		}

		// Verify that this is the single instance
		public static bool VerifySingleInstance()
		{
			string sID = UniqueIdentifier;

			// If this is null, just default to true
			if (string.IsNullOrEmpty(sID)) return true;

			// Kept in a static field so the mutex stays referenced and held for the life of the
			// process.
			singleInstance = new System.Threading.Mutex(false, UniqueIdentifier);
			// Waits at most 1 ms; true means this process now owns the mutex, false means another
			// process already holds it.
			return singleInstance.WaitOne(1, true);
		}
	}
}
