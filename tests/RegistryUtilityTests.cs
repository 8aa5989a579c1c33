/*
 * Round-trips a RegistryUtility on a scratch key under HKLM. The check writes, reads and deletes
 * values, adds a child key, then removes the whole tree and confirms nothing is left.
 */
using Xunit;

// The tests share the registry, the stand-ins and their log: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VSC.Tests
{
	public class RegistryUtilityTests
	{
		[Fact]
		public void KeepsValuesAndChildKeysUnderItsPath()
		{
			RegistryUtility RU = StandIns.Machine("SOFTWARE\\VSC Tests\\Registry");
			// Clears anything left by an earlier failed run. Its result is ignored because the key
			// may not exist yet.
			RU.DeleteSubKeyTree();
			Assert.Null(RU.Read("Colour"));

			Assert.True(RU.Write("Colour", "red"));
			Assert.Equal("red", RU.Read("Colour"));
			Assert.Null(RU.Read("Size"));
			Assert.True(RU.Write("Shape", "round"));
			Assert.True(RU.DeleteKey("Shape"));
			Assert.Null(RU.Read("Shape"));
			// Deleting a value that is already gone returns false.
			Assert.False(RU.DeleteKey("Shape"));

			RegistryUtility child = StandIns.Machine("SOFTWARE\\VSC Tests\\Registry");
			// A second utility on the same path, extended with "\Child", addresses a key nested
			// under the first.
			child.AddSubKey("\\Child");
			Assert.True(child.Write("Name", "x"));
			Assert.Equal(1, RU.GetKeyCount());
			Assert.True(child.KeyExist());

			// Removing the tree also removes the child key, so neither path exists afterwards.
			Assert.True(RU.DeleteSubKeyTree());
			Assert.False(RU.KeyExist());
			Assert.False(child.KeyExist());
			Assert.Null(RU.Read("Colour"));
		}
	}
}
