/*
 * Maps one configuration entry with a required key and a required boolean value, which
 * DashboardVisibilityElementCollection reads back as the visibility flag for that key.
 */
using System.Configuration;

namespace Telerik.Personalization.Configuration
{
	public class DashboardVisibilityElement : ConfigurationElement
	{
		[ConfigurationProperty("key", IsRequired = true)]
		public string Key
		{
			get { return (string)this["key"]; }
			set { this["key"] = value; }
		}

		[ConfigurationProperty("value", IsRequired = true)]
		public bool Value
		{
			get { return (bool) this["value"]; }
			set { this["value"] = value; }
		}
	}
}
