/*
 * Builds one check box per configured dashboard visibility key, checked unless the current user
 * has a stored false for that key. On Save it stores every box's state as global values in one
 * call and then raises SaveClicked with a success message.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Telerik.Personalization;
using Telerik.Personalization.Configuration;

/// <summary>
/// Example settings panel: a check box for each dashboard item that dashboardVisibilitySettings lists, to show it again or hide it.
/// </summary>
public class DashboardSettingPanel : PersonalizationSettingPanel
{
	private readonly Dictionary<string, CheckBox> _checkBoxes = new Dictionary<string, CheckBox>();

	public override bool CanBecomeVisible
	{
		// The panel is only offered when at least one dashboard visibility setting is configured.
		get { return ConfigHelper.Handler.DashboardVisibilitySettings.Count > 0; }
	}

	protected override void CreateChildControls()
	{
		Controls.Clear();
		// Both are cleared so that rebuilt controls and the dictionary that Save_Click reads stay
		// in step if CreateChildControls runs again.
		_checkBoxes.Clear();
		foreach (DashboardVisibilityElement element in ConfigHelper.Handler.DashboardVisibilitySettings)
		{
			CheckBox checkBox = new CheckBox();
			// The key serves as control ID and dictionary key, so a repeated key makes
			// Dictionary.Add throw.
			checkBox.ID = element.Key;
			checkBox.Text = element.Key;
			// A key with no stored value reads as true, so its box starts checked.
			checkBox.Checked = SettingManager.GetGlobalValue<bool>(element.Key, true);
			_checkBoxes.Add(element.Key, checkBox);
			Controls.Add(checkBox);
		}
		Button save = new Button();
		save.Text = "Save";
		save.Click += Save_Click;
		Controls.Add(save);
	}

	private void Save_Click(object sender, EventArgs e)
	{
		Dictionary<string, bool> values = new Dictionary<string, bool>();
		foreach (KeyValuePair<string, CheckBox> pair in _checkBoxes)
		{
			values.Add(pair.Key, pair.Value.Checked);
		}
		SettingManager.SaveGlobalValues<bool>(values);
		// Raised only after the save call returns, and marked as not an error.
		RaiseSaveClicked(false, "Dashboard settings saved.");
	}
}
