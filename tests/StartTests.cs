/*
 * Builds the main form and checks that its two image lists, icon and title load from its
 * resources.
 */
using System.Reflection;
using System.Windows.Forms;
using SyncShell;
using Xunit;

namespace SyncShell.Tests
{
	public class StartTests
	{
		[Fact]
		public void MainFormBuildsFromItsResources()
		{
			using (FormSyncShell fss = new FormSyncShell())
			{
				foreach (string sList in new[] { "imglstFolders", "imglstItems" })
				{
					// The image lists are private fields, read through reflection by name, and
					// each must hold eight images.
					ImageList il = (ImageList)typeof(FormSyncShell).GetField(sList, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fss);
					Assert.Equal(8, il.Images.Count);
				}
				Assert.NotNull(fss.Icon);
				Assert.Equal("Shell Synchronizer", fss.Text);
			}
		}
	}
}
