// Client side of PersonalizedDashboardItem's close image: stores the item's close setting and hides it.
var Personalization = {
	hideDashboardItem: function (clientId, key) {
		Telerik.Personalization.PersonalizationService.HideDashboardItem(key);
		document.getElementById(clientId).style.display = "none";
	}
};
