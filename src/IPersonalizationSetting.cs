/*
 * Contract for a settings panel: order, text, template path, a visibility check, and save
 * notification.
 */
using System;

namespace Telerik.Personalization
{
	public interface IPersonalizationSetting
	{
		event EventHandler<PersonalizationSettingSaveEventArgs> SavedClicked;
		bool CanBecomeVisible { get; }
		int SettingOrder { get; set; }
		string SettingText { get; set; }
		string TemplatePath { get; set; }
	}
}
