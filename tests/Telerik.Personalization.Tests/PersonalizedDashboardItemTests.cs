/*
 * Drives a dashboard item with a test template and no hosted site. Pre-rendering must fill the
 * row-count list and select the stored value. It must also hide the provider column when asked and
 * set the close image's script. Choosing a row count must store it as a module value and raise
 * Saved. A further test covers the control state round trip, and another covers a default template
 * without a Title control failing.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Xunit;

namespace Telerik.Personalization.Tests
{
	public class PersonalizedDashboardItemTests : Store
	{
		#region Helpers

		private sealed class TestItem : PersonalizedDashboardItem
		{
			/// <summary>
			/// EnsureChildControls comes first so the layout template is instantiated before
			/// OnPreRender looks up its controls.
			/// </summary>
			public void RaisePreRender()
			{
				// as the page's PreRender stage does
				EnsureChildControls();
				OnPreRender(EventArgs.Empty);
			}

			public object SaveState()
			{
				return SaveControlState();
			}

			public void LoadState(object state)
			{
				LoadControlState(state);
			}
		}

		/// <summary>
		/// The four controls the item looks up; the grid's second column stands for the provider column.
		/// </summary>
		private sealed class TestTemplate : ITemplate
		{
			/// <summary>
			/// Kept so the tests can inspect the controls the item was given after the template is
			/// instantiated.
			/// </summary>
			private GridView _grid;
			private DropDownList _list;
			private Image _closeImage;

			public GridView Grid
			{
				get { return _grid; }
			}

			public DropDownList List
			{
				get { return _list; }
			}

			public Image CloseImage
			{
				get { return _closeImage; }
			}

			public void InstantiateIn(Control container)
			{
				Label title = new Label();
				title.ID = "Title";
				_closeImage = new Image();
				_closeImage.ID = "closeImage";
				_grid = new GridView();
				_grid.ID = "Grid";
				// Two columns, so that ProviderColumnIndex 1 can be hidden while column 0 stays
				// visible.
				_grid.Columns.Add(new BoundField());
				_grid.Columns.Add(new BoundField());
				_list = new DropDownList();
				_list.ID = "RowPerPageDropDownList";
				container.Controls.Add(title);
				container.Controls.Add(_closeImage);
				container.Controls.Add(_grid);
				container.Controls.Add(_list);
			}
		}

		/// <summary>
		/// xUnit makes a new test class instance per test, so each test gets its own template.
		/// </summary>
		private readonly TestTemplate _template = new TestTemplate();

		/// <summary>
		/// Starts from an empty data file with erin signed in, and adds the item to a new Page so
		/// that it has a page parent.
		/// </summary>
		private TestItem CreateItem(string moduleName)
		{
			Clear();
			SignIn("erin");
			TestItem item = new TestItem();
			item.ID = "Recent";
			item.LayoutTemplate = _template;
			item.RowPerPageSettingKey = "rows";
			item.CloseSettingKey = "showRecent";
			item.ModuleName = moduleName;
			new Page().Controls.Add(item);
			return item;
		}

		#endregion

		[Fact]
		public void DefaultTemplateLacksTitle()
		{
			Page page = new Page();
			PersonalizedDashboardItem item = new PersonalizedDashboardItem();
			page.Controls.Add(item);

			// Building the child controls from the default layout template must fail, and the
			// message quotes the missing ID as FindRequiredControl's message does.
			InvalidOperationException error = Assert.Throws<InvalidOperationException>(delegate { item.Controls.Clear(); });
			Assert.Contains("\"Title\"", error.Message);
		}

		[Fact]
		public void ListsRowCountsWithTheStoredOneAndHidesTheProviderColumn()
		{
			TestItem item = CreateItem(string.Empty);
			// With an empty module name, the global value 15 saved for erin is expected to become
			// the selected row count.
			PersonalizationManager.DefaultInstance.SaveGlobalValue<int>("rows", 15);
			item.ShowProviderName = false;
			item.ProviderColumnIndex = 1;
			item.RaisePreRender();

			// The offered counts run from 5 to 25 in steps of 5.
			Assert.Equal(new string[] { "5", "10", "15", "20", "25" }, Values(_template.List));
			Assert.Equal("15", _template.List.SelectedValue);
			Assert.True(_template.Grid.Columns[0].Visible);
			Assert.False(_template.Grid.Columns[1].Visible);
			// The script passes the item's ID and its close setting key.
			Assert.Equal("javascript:Personalization.hideDashboardItem('Recent', 'showRecent')", _template.CloseImage.Attributes["onclick"]);
		}

		[Fact]
		public void ChoosingARowCountSavesItAsModuleValueAndRaisesSaved()
		{
			TestItem item = CreateItem("News");
			int saved = 0;
			item.Saved += delegate(object sender, PersonalizedDashboardItemSettingSaveEventArgs e) { saved = e.RowPerPage; };
			item.RaisePreRender();
			_template.List.SelectedValue = "20";
			((IPostBackDataHandler)_template.List).RaisePostDataChangedEvent();

			Assert.Equal(20, saved);
			// The value goes to module News only; the global value for the same key stays unset
			// and reads as 0.
			Assert.Equal(20, PersonalizationManager.DefaultInstance.GetModuleValue<int>("rows", "News"));
			Assert.Equal(0, PersonalizationManager.DefaultInstance.GetGlobalValue<int>("rows"));
			Assert.Equal("20", _template.List.SelectedValue);
		}

		[Fact]
		public void ControlStateKeepsProviderAndModule()
		{
			// Control state needs no page, so the items are used without one.
			TestItem item = new TestItem();
			item.ProviderName = "Other";
			item.ModuleName = "News";
			TestItem loaded = new TestItem();
			loaded.LoadState(item.SaveState());

			Assert.Equal("Other", loaded.ProviderName);
			Assert.Equal("News", loaded.ModuleName);
		}

		/// <summary>
		/// Returns the item values in list order for comparing with an expected array.
		/// </summary>
		private static string[] Values(ListControl list)
		{
			string[] values = new string[list.Items.Count];
			for (int i = 0; i < values.Length; i++)
			{
				values[i] = list.Items[i].Value;
			}
			return values;
		}
	}
}
