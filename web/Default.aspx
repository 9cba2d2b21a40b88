<%@ Page Language="C#" %>
<%@ Register TagPrefix="tp" Namespace="Telerik.Personalization" Assembly="Telerik.Personalization" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="System.IO" %>
<%@ Import Namespace="System.Web.Compilation" %>
<%@ Import Namespace="Telerik.Personalization" %>
<%@ Import Namespace="Telerik.Personalization.Configuration" %>
<script runat="server">
	#region Dashboard Items

	protected void Page_Init(object sender, EventArgs e)
	{
		foreach (PersonalizedDashboardItem item in Items)
		{
			int rowPerPage = string.IsNullOrEmpty(item.ModuleName)
				? PersonalizationManager.DefaultInstance.GetGlobalValue<int>(item.RowPerPageSettingKey, GlobalSettingConstants.DefaultRecentItem)
				: PersonalizationManager.DefaultInstance.GetModuleValue<int>(item.RowPerPageSettingKey, item.ModuleName, ModuleSettingConstants.DefaultRecentItem);
			item.DataSource = GetRecentFiles(item, rowPerPage);
		}
		List<PersonalizationSettingPanel> panels = new List<PersonalizationSettingPanel>();
		foreach (GlobalSettingElement setting in ConfigHelper.Handler.GlobalSettings)
		{
			PersonalizationSettingPanel panel = (PersonalizationSettingPanel)Activator.CreateInstance(BuildManager.GetType(setting.TypeName, true));
			panel.TemplatePath = setting.TemplatePath;
			panel.SettingOrder = setting.Order;
			panel.SavedClicked += Panel_SavedClicked;
			if (panel.CanBecomeVisible)
				panels.Add(panel);
		}
		panels.Sort(CompareSettingOrder);
		foreach (PersonalizationSettingPanel panel in panels)
		{
			SettingPanels.Controls.Add(panel);
		}
	}

	protected void Page_PreRender(object sender, EventArgs e)
	{
		foreach (PersonalizedDashboardItem item in Items)
		{
			item.Visible = ConfigHelper.Handler.DashboardVisibilitySettings.IsVisible(item.CloseSettingKey)
				&& PersonalizationManager.DefaultInstance.GetGlobalValue<bool>(item.CloseSettingKey, true);
		}
	}

	protected void Item_Saved(object sender, PersonalizedDashboardItemSettingSaveEventArgs e)
	{
		PersonalizedDashboardItem item = (PersonalizedDashboardItem)sender;
		item.DataSource = GetRecentFiles(item, e.RowPerPage);
	}

	protected void Panel_SavedClicked(object sender, PersonalizationSettingSaveEventArgs e)
	{
		Message.Text = e.Message;
	}

	private PersonalizedDashboardItem[] Items
	{
		get { return new PersonalizedDashboardItem[] { SiteFiles, PageFiles }; }
	}

	/// <summary>
	/// The site's newest files: all of them for SiteFiles, its pages, controls and services for PageFiles.
	/// </summary>
	private IList<PersonalizationRecentItem> GetRecentFiles(PersonalizedDashboardItem item, int count)
	{
		string root = Server.MapPath("~/");
		List<FileInfo> files = new List<FileInfo>(new DirectoryInfo(root).GetFiles(item == SiteFiles ? "*" : "*.as?x", SearchOption.AllDirectories));
		files.Sort(CompareNewestFirst);
		List<PersonalizationRecentItem> recentItems = new List<PersonalizationRecentItem>();
		for (int i = 0; i < files.Count && i < count; i++)
		{
			PersonalizationRecentItem recentItem = new PersonalizationRecentItem();
			recentItem.Title = files[i].Name;
			recentItem.Type = files[i].Extension;
			recentItem.LastModified = files[i].LastWriteTime;
			recentItem.Url = ResolveUrl("~/" + files[i].FullName.Substring(root.Length).Replace('\\', '/'));
			recentItems.Add(recentItem);
		}
		return recentItems;
	}

	private static int CompareNewestFirst(FileInfo x, FileInfo y)
	{
		return y.LastWriteTime.CompareTo(x.LastWriteTime);
	}

	private static int CompareSettingOrder(PersonalizationSettingPanel x, PersonalizationSettingPanel y)
	{
		return x.SettingOrder.CompareTo(y.SettingOrder);
	}

	#endregion
</script>
<!DOCTYPE html>
<html>
<head runat="server">
	<title>Personal dashboard</title>
</head>
<body>
	<form runat="server">
		<asp:ScriptManager runat="server">
			<Services>
				<asp:ServiceReference Path="~/PersonalizationService.asmx" />
			</Services>
			<Scripts>
				<asp:ScriptReference Path="Personalization.js" />
			</Scripts>
		</asp:ScriptManager>
		<h1>Personal dashboard</h1>
		<tp:PersonalizedDashboardItem ID="SiteFiles" runat="server" Title="Newest site files"
			TemplatePath="~/ControlTemplates/PersonalizedDashboardItem.ascx"
			CloseSettingKey="showSiteFiles" RowPerPageSettingKey="siteFilesRowPerPage" OnSaved="Item_Saved" />
		<tp:PersonalizedDashboardItem ID="PageFiles" runat="server" Title="Newest pages and services" ModuleName="Pages"
			TemplatePath="~/ControlTemplates/PersonalizedDashboardItem.ascx"
			CloseSettingKey="showPageFiles" RowPerPageSettingKey="pageFilesRowPerPage" OnSaved="Item_Saved" />
		<h2>Settings</h2>
		<asp:Label ID="Message" runat="server" />
		<asp:PlaceHolder ID="SettingPanels" runat="server" />
	</form>
</body>
</html>
