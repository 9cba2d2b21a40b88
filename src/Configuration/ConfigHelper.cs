/*
 * Loads the telerik/personalization configuration section once, on first use, and exposes it;
 * Handler is null when that section is absent.
 */
using System.Configuration;

namespace Telerik.Personalization.Configuration
{
	public static class ConfigHelper
	{
		private static readonly SectionHandler _handler =
			(SectionHandler)ConfigurationManager.GetSection("telerik/personalization");

		public static SectionHandler Handler
		{
			get { return _handler; }
		}
	}
}
