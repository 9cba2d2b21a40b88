/*
 * Contract for a dashboard exposing its string settings and its item list.
 */
using System.Collections.Generic;

namespace Telerik.Personalization
{
	public interface IPersonalizedDashboard
	{
		IDictionary<string, string> DashboardSettings { get; }
		IList<IPersonalizedDashboardItem> DashboardItems { get; }
	}
}
