/*
 * Plain data holder for one recently changed item: its type, title, last modification time and
 * URL, returned in lists by IPersonalizationRecentItemProvider.
 */
using System;

namespace Telerik.Personalization
{
	public class PersonalizationRecentItem
	{
		private string _type;
		public string Type
		{
			get { return _type; }
			set { _type = value; }
		} 

		private string _title;
		public string Title
		{
			get { return _title; }
			set { _title = value; }
		}

		private DateTime _lastModified;
		public DateTime LastModified
		{
			get { return _lastModified; }
			set { _lastModified = value; }
		}

		private string _url;
		public string Url
		{
			get { return _url; }
			set { _url = value; }
		}
	}
}
