/*
 * Defines the telerik/personalization section read by ConfigHelper: the default provider's name,
 * the standard provider list, and two custom collections, global settings keyed by type name and
 * dashboard visibility flags keyed by key.
 */
using System.Configuration;

namespace Telerik.Personalization.Configuration
{
	public class SectionHandler : ConfigurationSection
	{
		[ConfigurationProperty("defaultProvider")]
		[StringValidator()]
		public string DefaultProvider
		{
			get { return (string)this["defaultProvider"]; }
			set { this["defaultProvider"] = value; }
		}

		/// <summary>
		/// Uses the framework's ProviderSettingsCollection, so entries follow the usual provider
		/// add, remove and clear syntax.
		/// </summary>
		[ConfigurationProperty("providers")]
		public ProviderSettingsCollection Providers
		{
			get { return (ProviderSettingsCollection) this["providers"]; }
		}

		[ConfigurationProperty("globalSettings")]
		public GlobalSettingElementCollection GlobalSettings
		{
			get { return (GlobalSettingElementCollection) this["globalSettings"]; }
		}

		[ConfigurationProperty("dashboardVisibilitySettings")]
		public DashboardVisibilityElementCollection DashboardVisibilitySettings
		{
			get { return (DashboardVisibilityElementCollection) this["dashboardVisibilitySettings"]; }
		}
	}
}
