/*
 * Contract for a module that builds its own personalization settings panel.
 */
namespace Telerik.Personalization
{
	public interface IPersonalizedModule
	{
		IPersonalizationSetting CreateSettingPanel();
	}
}
