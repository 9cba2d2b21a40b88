/*
 * Checks that each Hide call stores false as a global value for the signed-in user; the reads use
 * a default of true, so only a stored false passes.
 */
using Xunit;

namespace Telerik.Personalization.Tests
{
	public class PersonalizationServiceTests : Store
	{
		[Fact]
		public void HidesForTheCurrentUser()
		{
			Clear();
			SignIn("dora");
			PersonalizationService service = new PersonalizationService();
			service.HideMainSection();
			service.HideFaq();
			service.HideDashboardItem("showNewUsers");

			PersonalizationManager manager = PersonalizationManager.DefaultInstance;
			Assert.False(manager.GetGlobalValue<bool>("dora", GlobalSettingConstants.ShowMainSection, true));
			Assert.False(manager.GetGlobalValue<bool>("dora", GlobalSettingConstants.ShowFaq, true));
			Assert.False(manager.GetGlobalValue<bool>("dora", "showNewUsers", true));
		}
	}
}
