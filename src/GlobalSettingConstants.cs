/*
 * Names the keys under which personalization values are stored, plus the default row count for
 * dashboard lists.
 */
namespace Telerik.Personalization
{
	public static class GlobalSettingConstants
	{
		/// <summary>
		/// Rows per page used when no value is stored; 5 also matches the first option of the 5 to
		/// 25 list that PersonalizedDashboardItem builds.
		/// </summary>
		public const int DefaultRecentItem = 5;
		public const string PreferredLanguage = "preferredLanguage";
		public const string StartPage = "startPage";
		public const string ShowFaq = "showFaq";
		public const string ShowMainSection = "showMainSection";

		public const string ShowMyLatestChanges = "showMyLatestChanges";
		public const string MyLatestChangesRowPerPage = "latestChangesRowPerPage";

		public const string ShowLastModifiedPages = "showLastModifiedPages";
		public const string ModifiedPagesRowPerPage = "modifiedPagesRowPerPage";

		public const string ShowNewUsers = "showNewUsers";
		public const string NewUsersRowPerPage = "newUsersRowPerPage";

		public const string PageEditorSettingMode = "pageEditorMode";
	}
}
