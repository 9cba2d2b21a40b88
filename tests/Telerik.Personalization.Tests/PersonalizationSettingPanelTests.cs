/*
 * Tests the protected members of the settings panel through a subclass that exposes them. The
 * tests cover that RaiseSaveClicked passes its arguments to SavedClicked and that ProviderName
 * defaults to the configured provider and survives a control state round trip.
 */
using Xunit;

namespace Telerik.Personalization.Tests
{
	public class PersonalizationSettingPanelTests : Store
	{
		private sealed class TestPanel : PersonalizationSettingPanel
		{
			public override bool CanBecomeVisible
			{
				get { return true; }
			}

			public void Raise(bool isError, string message)
			{
				RaiseSaveClicked(isError, message);
			}

			public object SaveState()
			{
				return SaveControlState();
			}

			public void LoadState(object state)
			{
				LoadControlState(state);
			}
		}

		[Fact]
		public void RaiseSaveClickedReachesSavedClicked()
		{
			TestPanel panel = new TestPanel();
			PersonalizationSettingSaveEventArgs raised = null;
			panel.SavedClicked += delegate(object sender, PersonalizationSettingSaveEventArgs e) { raised = e; };
			panel.Raise(true, "Not saved");

			Assert.True(raised.IsError);
			Assert.Equal("Not saved", raised.Message);
		}

		[Fact]
		public void ProviderNameFallsBackToTheDefaultAndControlStateKeepsIt()
		{
			TestPanel panel = new TestPanel();
			// With no name set, the configured default provider, "Xml" per the test App.config, is
			// reported.
			Assert.Equal("Xml", panel.ProviderName);
			panel.ProviderName = "Other";
			TestPanel loaded = new TestPanel();
			// State saved by one panel is loaded into a fresh panel, the way a postback would
			// restore it.
			loaded.LoadState(panel.SaveState());

			Assert.Equal("Other", loaded.ProviderName);
		}
	}
}
