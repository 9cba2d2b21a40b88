/*
 * Carries the rows-per-page count that a dashboard item just stored to the subscribers of its
 * Saved event.
 */
using System;

namespace Telerik.Personalization
{
	public class PersonalizedDashboardItemSettingSaveEventArgs : EventArgs
	{
		private readonly int _rowPerPage;

		public int RowPerPage
		{
			get { return _rowPerPage; }
		}

		public PersonalizedDashboardItemSettingSaveEventArgs(int rowPerPage)
		{
			_rowPerPage = rowPerPage;
		}
	}
}
