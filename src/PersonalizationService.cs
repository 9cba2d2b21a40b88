/*
 * Script-callable web service that lets the browser switch dashboard parts off by storing false
 * under a global setting key through the default manager.
 */
using System.Web.Script.Services;
using System.Web.Services;

namespace Telerik.Personalization
{
	[ScriptService]
	public sealed class PersonalizationService
	{

		[WebMethod]
		[ScriptMethod]
		public void HideMainSection()
		{
			PersonalizationManager.DefaultInstance.SaveGlobalValue<bool>(GlobalSettingConstants.ShowMainSection, false);
		}

		[ScriptMethod]
		[WebMethod]
		public void HideFaq()
		{
			PersonalizationManager.DefaultInstance.SaveGlobalValue<bool>(GlobalSettingConstants.ShowFaq, false);
		}

		[ScriptMethod]
		[WebMethod]
		public void HideDashboardItem(string key)
		{
			PersonalizationManager.DefaultInstance.SaveGlobalValue<bool>(key, false);
		}
	}
}
