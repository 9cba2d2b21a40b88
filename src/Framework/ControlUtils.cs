using System.Web;
using System.Web.UI;

namespace Telerik.Framework.Web
{
	public static class ControlUtils
	{
		/// <summary>
		/// The template of the user control at templatePath, loaded through the current page; a new TDefault where no path is given.
		/// </summary>
		public static ITemplate GetTemplate<TDefault>(string templatePath) where TDefault : ITemplate, new()
		{
			if (string.IsNullOrEmpty(templatePath))
				return new TDefault();
			return ((Page)HttpContext.Current.CurrentHandler).LoadTemplate(templatePath);
		}
	}
}
