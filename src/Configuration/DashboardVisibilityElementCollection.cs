/*
 * Holds the visibility entries, keyed by their key attribute, and answers whether a given key is
 * visible.
 */
using System.Configuration;

namespace Telerik.Personalization.Configuration
{
	public class DashboardVisibilityElementCollection : ConfigurationElementCollection
	{
		protected override ConfigurationElement CreateNewElement()
		{
			return new DashboardVisibilityElement();
		}

		protected override object GetElementKey(ConfigurationElement element)
		{
			return ((DashboardVisibilityElement) element).Key;
		}

		public void Insert(DashboardVisibilityElement element)
		{
			BaseAdd(element);
		}

		/// <summary>
		/// A key with no entry makes BaseGet return null, so reading e.Value throws and the catch
		/// reports false; unlisted keys count as hidden.
		/// </summary>
		public bool IsVisible(string key)
		{
			try
			{
				DashboardVisibilityElement e = (DashboardVisibilityElement)BaseGet(key);
				return e.Value;
			}
			catch (System.NullReferenceException)
			{
				return false;
			}
		}
	}
}
