/*
 * Contract for fetching up to count recent items, for one user or without naming one.
 */
using System.Collections.Generic;

namespace Telerik.Personalization
{
	public interface IPersonalizationRecentItemProvider
	{
		IList<PersonalizationRecentItem> GetRecentItems(string userName, int count);
		IList<PersonalizationRecentItem> GetRecentItems(int count);
	}
}
