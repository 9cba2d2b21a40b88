using System;
using System.Web.UI;
using Xunit;

namespace Telerik.Personalization.Tests
{
	public class PersonalizedDashboardItemTests
	{
		[Fact]
		public void DefaultTemplateLacksTitle()
		{
			Page page = new Page();
			PersonalizedDashboardItem item = new PersonalizedDashboardItem();
			page.Controls.Add(item);

			InvalidOperationException error = Assert.Throws<InvalidOperationException>(delegate { item.Controls.Clear(); });
			Assert.Contains("\"Title\"", error.Message);
		}
	}
}
