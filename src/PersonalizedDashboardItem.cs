/*
 * Renders one dashboard panel as a div. A template, either assigned inline or loaded from
 * TemplatePath, is instantiated into a private container that looks up controls named Title,
 * closeImage, Grid and RowPerPageDropDownList. CreateChildControls fills the title, builds the 5
 * to 25 rows-per-page list, selects the stored choice and binds the grid to DataSource. Choosing
 * another row count stores it, raises Saved with the new count and rebuilds the children. Settings
 * go to module scope when ModuleName is set and to global scope otherwise, and the provider and
 * module names persist in control state.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Cms.Web.UI;
using Telerik.Framework.Web;
using Telerik.Utilities;
using System.Globalization;

namespace Telerik.Personalization
{
	/// <summary>
	/// ParseChildren(true) makes inner markup set properties such as LayoutTemplate instead of
	/// adding child controls.
	/// </summary>
	[ParseChildren(true)]
	public class PersonalizedDashboardItem : CompositeControl, IPersonalizedDashboardItem
	{
		#region Private Data Members

		private string _templatePath;
		private string _title;
		/// <summary>
		/// Key written into the close image's client onclick script.
		/// </summary>
		private string _closeSettingKey;
		/// <summary>
		/// Key under which the chosen rows-per-page count is read and stored.
		/// </summary>
		private string _rowPerPageSettingKey;
		private string _providerName;
		private PersonalizationManager _mgr;
		private ITemplate _layoutTemplate;
		private PersonalizedDashboardContainer _container;
		private object _dataSource;
		private static readonly object SaveEventKey = new object();
		#endregion

		#region Public Events

		public event EventHandler<PersonalizedDashboardItemSettingSaveEventArgs> Saved
		{
			add { Events.AddHandler(SaveEventKey, value); }
			remove { Events.RemoveHandler(SaveEventKey, value); }
		}
		#endregion

		#region Public Properties


		[Category("Appearance")]
		public virtual string Title
		{
			get { return _title; }
			set { _title = value; }
		}

		[Category("Behavior")]
		public virtual string CloseSettingKey
		{
			get { return _closeSettingKey; }
			set { _closeSettingKey = value; }
		}

		[Category("Behavior")]
		public virtual string RowPerPageSettingKey
		{
			get { return _rowPerPageSettingKey; }
			set { _rowPerPageSettingKey = value; }
		}

		public virtual string TemplatePath
		{
			get { return _templatePath; }
			set { _templatePath = value; }
		}

		/// <summary>
		/// Empty means global scope; any other value sends reads and saves to module scope under
		/// this name.
		/// </summary>
		private string _moduleName = string.Empty;

		[DefaultValue(true)]
		public virtual bool ShowProviderName
		{
			get { return _showProviderName; }
			set { _showProviderName = value; }
		}

		private bool _showProviderName = true;

		/// <summary>
		/// Index of the grid column to show or hide by ShowProviderName; -1 leaves every column
		/// untouched.
		/// </summary>
		[DefaultValue(-1)]
		public virtual int ProviderColumnIndex
		{
			get { return _providerColumnIndex; }
			set { _providerColumnIndex = value; }
		}

		private int _providerColumnIndex = -1;

		[Browsable(false)]
		public string ModuleName
		{
			get { return _moduleName; }
			set { _moduleName = value; }
		}

		#endregion

		#region Designer Accesable Members

		[DefaultValue(null)]
		[TemplateContainer(typeof(PersonalizedDashboardItem), BindingDirection.OneWay)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Browsable(false)]
		public ITemplate LayoutTemplate
		{
			get
			{
				// With no inline template, one is loaded from TemplatePath and cached, with
				// DefaultTemplate, which adds no controls, as the type argument.
				if (_layoutTemplate == null)
				{
					_layoutTemplate = ControlUtils.GetTemplate<DefaultTemplate>(TemplatePath);
				}
				return _layoutTemplate;
			}
			set { _layoutTemplate = value; }
		}

		[Category("Data")]
		public virtual string ProviderName
		{
			get
			{
				if (string.IsNullOrEmpty(_providerName))
					return PersonalizationManager.DefaultProviderName;
				return _providerName;
			}
			set { _providerName = value; }
		}

		[Category("Data")]
		public object DataSource
		{
			get { return _dataSource; }
			set { _dataSource = value; }
		}

		#endregion

		#region Template Class

		private sealed class DefaultTemplate : ITemplate
		{
			public void InstantiateIn(Control container)
			{
				//no op
			}
		}

		#endregion

		#region Container Class

		/// <summary>
		/// Looks up each named template control once and caches it; Title is found as a WebControl
		/// and cast to ITextControl, so that control must be both.
		/// </summary>
		private sealed class PersonalizedDashboardContainer : GenericContainer<PersonalizedDashboardItem>
		{
			private ITextControl _title;
			private Image _closeImage;
			private GridView _grid;
			private ListControl _ddlRowPerPage;

			public ITextControl Title
			{
				get
				{
					if (_title == null)
					{
						_title = (ITextControl)FindRequiredControl<WebControl>("Title");
					}
					return _title;
				}
			}

			public Image CloseImage
			{
				get
				{
					if (_closeImage == null)
					{
						_closeImage = FindRequiredControl<Image>("closeImage");
					}
					return _closeImage;
				}
			}

			public GridView Grid
			{
				get
				{
					if (_grid == null)
					{
						_grid = FindRequiredControl<GridView>("Grid");
					}
					return _grid;
				}
			}

			public ListControl RowPerPageDropDownList
			{
				get
				{
					if (_ddlRowPerPage == null)
					{
						_ddlRowPerPage = FindRequiredControl<ListControl>("RowPerPageDropDownList");
					}
					return _ddlRowPerPage;
				}
			}

			public PersonalizedDashboardContainer(PersonalizedDashboardItem owner)
				: base(owner)
			{
				//no op
			}
		}
		#endregion

		#region Components

		protected override HtmlTextWriterTag TagKey
		{
			get { return HtmlTextWriterTag.Div; }
		}

		protected virtual PersonalizationManager SettingManager
		{
			get
			{
				if (_mgr == null)
				{
					_mgr = new PersonalizationManager(ProviderName);
				}
				return _mgr;
			}
		}

		protected override void CreateChildControls()
		{
			using (CodeBenchmark.Start())
			{

				// Clearing first matters because the method runs again after a row-count change,
				// and without it a second container would be added.
				Controls.Clear();

				_container = new PersonalizedDashboardContainer(this);
				LayoutTemplate.InstantiateIn(_container);
				Controls.Add(_container);

				// Without a Page, only the container is built: no title, list or grid binding.
				if (Page != null)
				{
					_container.Title.Text = Title;

					ListControl ddlRowPerPage = _container.RowPerPageDropDownList;
					// The list is filled on every build, but each rebuild instantiates a fresh
					// template, so items are not doubled.
					LoadRowPerPages(ddlRowPerPage);
					// Example: with no stored value the count is 5, so the item with value 5 is
					// selected; a stored 30 matches no item and leaves the list's default
					// selection.
					int rowPerPage = GetValue<int>(RowPerPageSettingKey, GlobalSettingConstants.DefaultRecentItem);
					SelectListByValue(ddlRowPerPage, rowPerPage.ToString(CultureInfo.CurrentCulture));
					// The handler is attached to the newly created list on each build, because the
					// old one was cleared.
					ddlRowPerPage.SelectedIndexChanged += RowPerPageDropDownList_SelectedIndexChanged;

					if (ProviderColumnIndex > -1)
					{
						// The index must lie within Grid.Columns.
						_container.Grid.Columns[ProviderColumnIndex].Visible = ShowProviderName;
					}

					_container.Grid.DataSource = _dataSource;
					_container.Grid.DataBind();
				}
			}
		}

		protected override void OnPreRender(EventArgs e)
		{
			// Relies on _container, which CreateChildControls sets; the client call receives this
			// control's ClientID and CloseSettingKey.
			string script = string.Format(CultureInfo.InvariantCulture,
				"javascript:Personalization.hideDashboardItem('{0}', '{1}')", 
				ClientID, CloseSettingKey);
			_container.CloseImage.Attributes.Add("onclick", script);
			base.OnPreRender(e);
		}

		#endregion

		#region Events

		private void RowPerPageDropDownList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Stores the count before raising Saved and rebuilding, so the rebuild, which reads
			// the stored count to select an item, runs after the write.
			ListControl ddlRowPerPage = (ListControl)sender;

			if (ddlRowPerPage.SelectedItem != null)
			{
				// Values were written with the current culture by LoadRowPerPages and are parsed
				// back the same way.
				int rowPerPage = Convert.ToInt32(ddlRowPerPage.SelectedItem.Value, CultureInfo.CurrentCulture);
				SaveValue<int>(RowPerPageSettingKey, rowPerPage);
				EventHandler<PersonalizedDashboardItemSettingSaveEventArgs> saved = (EventHandler<PersonalizedDashboardItemSettingSaveEventArgs>)Events[SaveEventKey];
				if (saved != null)
				{
					saved(this, new PersonalizedDashboardItemSettingSaveEventArgs(rowPerPage));
				}
				// Rebuilding binds the grid again to the current DataSource.
				CreateChildControls();
			}
		}

		#endregion

		#region Private helper

		private T GetValue<T>(string keyName, T defaultValue)
		{
			// Example: ModuleName empty calls GetGlobalValue(key, default); ModuleName Reports
			// calls GetModuleValue(key, Reports, default).
			if (string.IsNullOrEmpty(ModuleName))
				return SettingManager.GetGlobalValue<T>(keyName, defaultValue);
			else
				return SettingManager.GetModuleValue<T>(keyName, ModuleName, defaultValue);
		}

		private void SaveValue<T>(string keyName, T value)
		{
			if (string.IsNullOrEmpty(ModuleName))
				SettingManager.SaveGlobalValue<T>(keyName, value);
			else
				SettingManager.SaveModuleValue<T>(keyName, ModuleName, value);
		}

		private static void LoadRowPerPages(ListControl list)
		{
			// Adds 5, 10, 15, 20 and 25 with matching text and value, then sorts the whole list,
			// including any items the template already held.
			for (int i = 5; i <= 25; i += 5)
			{
				list.Items.Add(new ListItem(i.ToString(CultureInfo.CurrentCulture), i.ToString(CultureInfo.CurrentCulture)));
			}
			SortListItems(list);
		}

		private static void SortListItems(ListControl list)
		{
			// Walks backwards so that removing an item whose value is not an integer does not
			// shift the indexes still to be checked.
			for (int i = list.Items.Count - 1; i >= 0; i--)
			{
				try
				{
					Convert.ToInt32(list.Items[i].Value);
				}
				catch (Exception)
				{
					list.Items.RemoveAt(i);
				}
			}

			// Insertion sort by numeric value. Example with values 10, 5, 20: at i=1 the key is 5,
			// j moves down to 0 because 10 > 5, so 5 is moved to index 0, giving 5, 10, 20.
			for (int i = 1; i < list.Items.Count; i++)
			{
				ListItem item = list.Items[i];
				int key = Convert.ToInt32(list.Items[i].Value);
				int j;
				// The loop body is empty on purpose: it only moves j left past larger values to
				// find the insertion point.
				for (j = i; (j > 0) && (Convert.ToInt32(list.Items[j - 1].Value) > key); j--)
					;
				if (i != j)
				{
					list.Items.RemoveAt(i);
					list.Items.Insert(j, item);
				}
			}
		}

		private static void SelectListByValue(ListControl list, string value)
		{
			ListItem itemFound = list.Items.FindByValue(value);

			// Leaves the selection unchanged when no item has that value.
			if (itemFound != null)
			{
				list.SelectedIndex = list.Items.IndexOf(itemFound);
			}
		}
		#endregion

		#region State Management

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			// Registering control state is what makes LoadControlState and SaveControlState run,
			// keeping the provider and module names across postbacks.
			if (Page != null)
				Page.RegisterRequiresControlState(this);
		}

		protected override void LoadControlState(object savedState)
		{
			if (savedState != null)
			{
				// Slot 0 holds the base state, slot 1 the provider name and slot 2 the module
				// name.
				object[] array = (object[])savedState;
				if (array[0] != null)
				{
					base.LoadControlState(array[0]);
				}

				if (array[1] != null)
					_providerName = (string)array[1];

				if (array[2] != null)
					_moduleName = (string)array[2];
			}
		}

		protected override object SaveControlState()
		{
			object[] array = new object[3];
			array[0] = base.SaveControlState();

			// The provider name is written only when set explicitly, while the module name is
			// always written, even when empty.
			if (!string.IsNullOrEmpty(_providerName))
				array[1] = _providerName;

			array[2] = _moduleName;
			return array;
		}

		#endregion
	}
}
