/*
 * Tests through the manager that values are held apart by user, module and scope and come back
 * with defaults when missing. They also test that overloads without a user act for the signed-in
 * principal and that naming an unconfigured provider fails. Each test first deletes the data file.
 */
using System.Collections.Generic;
using System.Configuration.Provider;
using Xunit;

namespace Telerik.Personalization.Tests
{
	public class PersonalizationManagerTests : Store
	{
		private readonly PersonalizationManager _manager = PersonalizationManager.DefaultInstance;

		[Fact]
		public void KeepsUsersModulesAndGlobalValuesApart()
		{
			Clear();
			_manager.SaveGlobalValue<int>("ann", "rows", 15);
			_manager.SaveModuleValue<int>("ann", "rows", "News", 20);

			Assert.Equal(15, _manager.GetGlobalValue<int>("ann", "rows", 5));
			Assert.Equal(20, _manager.GetModuleValue<int>("ann", "rows", "News"));
			// Nothing is stored for module Blog, so the given default 5 comes back.
			Assert.Equal(5, _manager.GetModuleValue<int>("ann", "rows", "Blog", 5));
			// The default is default(int) here because bob has no value.
			Assert.Equal(0, _manager.GetGlobalValue<int>("bob", "rows"));
			// A manager built for the provider named "Xml" sees the value saved through the
			// default instance.
			Assert.Equal(15, new PersonalizationManager("Xml").GetGlobalValue<int>("ann", "rows"));
		}

		[Fact]
		public void SavesSeveralKeysForTheCurrentUser()
		{
			Clear();
			// Sets the thread principal, which the overloads without a user name act for.
			SignIn("carl");
			Dictionary<string, bool> values = new Dictionary<string, bool>();
			values.Add("a", false);
			values.Add("b", true);
			_manager.SaveGlobalValues<bool>(values);
			_manager.SaveModuleValue<bool>("c", "News", true);

			IDictionary<string, bool> read = _manager.GetGlobalValues<bool>(new string[] { "a", "b", "c" });
			Assert.False(read["a"]);
			Assert.True(read["b"]);
			// "c" was saved only as a News module value, so the global read falls back to false.
			Assert.False(read["c"]);
			Assert.True(_manager.GetGlobalValue<bool>("carl", "b"));
			// "d" was never stored, so the given default true is returned.
			Assert.True(_manager.GetGlobalValue<bool>("d", true));
			Assert.True(_manager.GetModuleValues<bool>("carl", "News", new string[] { "c" })["c"]);
		}

		[Fact]
		public void UnconfiguredProviderFails()
		{
			// The exception must come from the first value read, and its message must name the
			// unknown provider.
			ProviderException error = Assert.Throws<ProviderException>(delegate { new PersonalizationManager("Missing").GetGlobalValue<int>("rows"); });
			Assert.Contains("Missing", error.Message);
		}
	}
}
