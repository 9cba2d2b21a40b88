/*
 * Describes one global setting panel in configuration: a required type name, a required template
 * path and an optional order.
 */
using System.Configuration;

namespace Telerik.Personalization.Configuration
{
	public class GlobalSettingElement : ConfigurationElement
	{
		[ConfigurationProperty("type", IsRequired = true)]
		public string TypeName
		{
			get { return (string)this["type"]; }
			set { this["type"] = value; }
		}

		[ConfigurationProperty("templatePath", IsRequired = true)]
		public string TemplatePath
		{
			get { return (string)this["templatePath"]; }
			set { this["templatePath"] = value; }
		}

		[ConfigurationProperty("order")]
		public int Order
		{
			// Order has no IsRequired flag, so entries may leave it out.
			get { return (int)this["order"]; }
			set { this["order"] = value; }
		}
	}
}
