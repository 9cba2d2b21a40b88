/*
 * Declares the settable properties of a personalized dashboard item: its title, two setting-key
 * names, provider-column display options and owning module name.
 */
using System.Web.UI;
using Telerik.Cms.Web.UI;
using Telerik.Framework.Web;

namespace Telerik.Personalization
{
    public interface IPersonalizedDashboardItem
    {
        string Title { get; set; }        
        string CloseSettingKey { get; set; }
        string RowPerPageSettingKey { get; set; }
        bool ShowProviderName { get; set; }
        int ProviderColumnIndex { get; set; }
        string ModuleName { get; set; }
    }
}
