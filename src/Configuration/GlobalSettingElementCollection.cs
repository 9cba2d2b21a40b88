/*
 * Collects global setting entries keyed by their type attribute, so two entries with the same type
 * name share one key.
 */
using System.Configuration;

namespace Telerik.Personalization.Configuration
{
	public class GlobalSettingElementCollection : ConfigurationElementCollection
	{
		protected override ConfigurationElement CreateNewElement()
		{
			return new GlobalSettingElement();
		}

		protected override object GetElementKey(ConfigurationElement element)
		{
			return ((GlobalSettingElement) element).TypeName;
		}

		/// <summary>
		/// Adds through BaseAdd, which files the element under its TypeName.
		/// </summary>
		public void Insert(GlobalSettingElement element)
		{
			BaseAdd(element);
		}
	}
}
