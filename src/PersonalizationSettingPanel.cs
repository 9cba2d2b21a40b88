/*
 * Base control for settings panels: it holds the order, text and template path describing a panel,
 * resolves a PersonalizationManager for its provider, and lets subclasses report save results
 * through the SavedClicked event. Subclasses decide CanBecomeVisible. An explicitly set provider
 * name survives postbacks through control state, which OnInit registers, so a panel bound to a
 * non-default provider keeps using it.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Personalization
{
	/// <summary>
	/// Base class for all custom PersonalizationSetting panels
	/// </summary>
	public abstract class PersonalizationSettingPanel : CompositeControl, IPersonalizationSetting
	{
		private string _templatePath;
		private int _settingOrder;
		private string _settingText;

		/// <summary>
		/// Key for the SavedClicked handlers in the control's Events list.
		/// </summary>
		private static readonly object SaveEventKey = new object();
		private string _providerName;
		private PersonalizationManager _mgr;

		public abstract bool CanBecomeVisible { get; }

		public virtual int SettingOrder
		{
			get { return _settingOrder; }
			set { _settingOrder = value; }
		}

		public virtual string SettingText
		{
			get { return _settingText; }
			set { _settingText = value; }
		}

		public virtual string TemplatePath
		{
			get { return _templatePath; }
			set { _templatePath = value; }
		}

		[Category("Data")]
		public virtual string ProviderName
		{
			get
			{
				// A null or empty name falls back to the configured default, which is itself empty
				// when the section is missing.
				if (string.IsNullOrEmpty(_providerName))
					return PersonalizationManager.DefaultProviderName;
				return _providerName;
			}
			set { _providerName = value; }
		}

		protected virtual PersonalizationManager SettingManager
		{
			get
			{
				// Created on first use with the current ProviderName; changing ProviderName
				// afterwards does not replace the cached manager.
				if (_mgr == null)
				{
					_mgr = new PersonalizationManager(ProviderName);
				}
				return _mgr;
			}
		}

		public event EventHandler<PersonalizationSettingSaveEventArgs> SavedClicked
		{
			add {  Events.AddHandler(SaveEventKey, value); }
			remove { Events.RemoveHandler(SaveEventKey, value); }
		}

		protected virtual void RaiseSaveClicked(bool isError, string message)
		{
			EventHandler<PersonalizationSettingSaveEventArgs> saved = (EventHandler<PersonalizationSettingSaveEventArgs>)Events[SaveEventKey];
			if (saved != null)
			{
				saved(this, new PersonalizationSettingSaveEventArgs(isError, message));
			}
		}

		#region State Management

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			if (Page != null)
				Page.RegisterRequiresControlState(this);
		}

		protected override void LoadControlState(object savedState)
		{
			// Slot 0 holds the base state and slot 1 the provider name, matching SaveControlState.
			if (savedState != null)
			{
				object[] array = (object[])savedState;
				if (array[0] != null)
				{
					base.LoadControlState(array[0]);
				}

				if (array[1] != null)
					_providerName = (string)array[1];
			}
		}

		protected override object SaveControlState()
		{
			object[] array = new object[2];
			array[0] = base.SaveControlState();

			// Slot 1 stays null when no provider was set explicitly, so the getter keeps reading
			// the configured default on each request.
			if (!string.IsNullOrEmpty(_providerName))
				array[1] = _providerName;

			return array;
		}
		#endregion
	}
}
