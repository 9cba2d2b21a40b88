/*
 * Checks what the test App.config gives the section handler. It expects one provider, named "Xml",
 * which is also the default, is an XmlPersonalizationProvider and has application name "/". It
 * also expects one global setting with its type, template path and order, and a visibility flag
 * for each dashboard key.
 */
using System.Collections.Generic;
using Telerik.Personalization.Configuration;
using Xunit;

namespace Telerik.Personalization.Tests
{
	public class SectionHandlerTests : Store
	{
		[Fact]
		public void GivesProvidersAndSettings()
		{
			SectionHandler handler = ConfigHelper.Handler;
			Assert.Equal("Xml", handler.DefaultProvider);
			IDictionary<string, PersonalizationProvider> providers = PersonalizationManager.Providers;
			// Assert.Single also fails if more than one provider is configured.
			KeyValuePair<string, PersonalizationProvider> provider = Assert.Single(providers);
			Assert.Equal("Xml", provider.Key);
			Assert.IsType<XmlPersonalizationProvider>(provider.Value);
			Assert.Equal("/", provider.Value.ApplicationName);

			GlobalSettingElement setting = (GlobalSettingElement)Assert.Single(handler.GlobalSettings);
			Assert.Equal("Tests.LanguagePanel", setting.TypeName);
			Assert.Equal("~/Language.ascx", setting.TemplatePath);
			Assert.Equal(2, setting.Order);
			Assert.True(handler.DashboardVisibilitySettings.IsVisible("showFaq"));
			Assert.False(handler.DashboardVisibilitySettings.IsVisible("showNewUsers"));
			// Configured as hidden, unlike showFaq.
			Assert.False(handler.DashboardVisibilitySettings.IsVisible("showMainSection"));
		}
	}
}
