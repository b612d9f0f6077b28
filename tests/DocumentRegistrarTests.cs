using SyncShell;
using Xunit;

namespace SyncShell.Tests
{
	// Mono keeps the registry in files under HOME, which the test command points at a scratch folder.
	public class DocumentRegistrarTests
	{
		[Fact]
		public void RegisterAndUnregisterTheDocumentTypes()
		{
			DocumentRegistrar docreg = new DocumentRegistrar();

			Assert.True(docreg.Register());
			Assert.True(docreg.ApplicationRegistered() && docreg.DocumentsRegistered());

			Assert.True(docreg.Unregister());
			Assert.False(docreg.ApplicationRegistered() || docreg.DocumentsRegistered());
		}
	}
}
