/*
 * Stores personalization values as value elements under one root element in a single XML file.
 * Each element is keyed by application, user, key and an optional module attribute. The global
 * overloads have no module attribute and the module overloads set one, so the same key is held
 * apart in each scope. Overloads without a user name act for the thread's current principal. Every
 * read and write loads the whole file again under one static lock, and every save rewrites the
 * whole file, so several instances or providers in one process see each other's changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Security.Principal;
using System.Threading;
using System.Xml;

namespace Telerik.Personalization
{
	/// <summary>
	/// Keeps the personal settings in one XML file, a value element for each application, user, module and key.
	/// </summary>
	public class XmlPersonalizationProvider : PersonalizationProvider
	{
		#region Private Data Members

		/// <summary>
		/// Static, so all provider instances in the process serialize their file access on it.
		/// </summary>
		private static readonly object FileLock = new object();
		private string _applicationName;
		private string _dataFile;

		#endregion

		#region Initialization

		public override string ApplicationName
		{
			get { return _applicationName; }
		}

		public override void Initialize(string name, NameValueCollection config)
		{
			base.Initialize(name, config);
			// A missing or empty applicationName becomes "/", and only elements with the same
			// application attribute are matched.
			_applicationName = string.IsNullOrEmpty(config["applicationName"]) ? "/" : config["applicationName"];
			// The dataFile setting is taken relative to the application base directory; if it is
			// absent, Path.Combine throws on the null argument.
			_dataFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, config["dataFile"]);
		}

		private static string CurrentUserName
		{
			get
			{
				// Without a principal the empty string is used as the user name, so such values
				// are still stored and matched under "".
				IPrincipal principal = Thread.CurrentPrincipal;
				return principal == null ? string.Empty : principal.Identity.Name;
			}
		}

		#endregion

		#region Global Values

		public override T GetGlobalValue<T>(string userName, string keyName, T defaultValue)
		{
			return GetValue<T>(userName, null, keyName, defaultValue);
		}

		public override T GetGlobalValue<T>(string keyName, T defaultValue)
		{
			return GetValue<T>(CurrentUserName, null, keyName, defaultValue);
		}

		public override T GetGlobalValue<T>(string userName, string keyName)
		{
			return GetValue<T>(userName, null, keyName, default(T));
		}

		public override T GetGlobalValue<T>(string keyName)
		{
			return GetValue<T>(CurrentUserName, null, keyName, default(T));
		}

		public override IDictionary<string, T> GetGlobalValues<T>(string userName, string[] keyNames)
		{
			return GetValues<T>(userName, null, keyNames);
		}

		public override IDictionary<string, T> GetGlobalValues<T>(string[] keyNames)
		{
			return GetValues<T>(CurrentUserName, null, keyNames);
		}

		public override void SaveGlobalValue<T>(string userName, string keyName, T value)
		{
			SaveValue<T>(userName, null, keyName, value);
		}

		public override void SaveGlobalValue<T>(string keyName, T value)
		{
			SaveValue<T>(CurrentUserName, null, keyName, value);
		}

		public override void SaveGlobalValues<T>(string userName, IDictionary<string, T> keyValuePairs)
		{
			SaveValues<T>(userName, null, keyValuePairs);
		}

		public override void SaveGlobalValues<T>(IDictionary<string, T> keyValuePairs)
		{
			SaveValues<T>(CurrentUserName, null, keyValuePairs);
		}

		#endregion

		#region Module Values

		public override T GetModuleValue<T>(string userName, string keyName, string moduleName, T defaultValue)
		{
			return GetValue<T>(userName, moduleName, keyName, defaultValue);
		}

		public override T GetModuleValue<T>(string keyName, string moduleName, T defaultValue)
		{
			return GetValue<T>(CurrentUserName, moduleName, keyName, defaultValue);
		}

		public override T GetModuleValue<T>(string userName, string keyName, string moduleName)
		{
			return GetValue<T>(userName, moduleName, keyName, default(T));
		}

		public override T GetModuleValue<T>(string keyName, string moduleName)
		{
			return GetValue<T>(CurrentUserName, moduleName, keyName, default(T));
		}

		public override IDictionary<string, T> GetModuleValues<T>(string userName, string moduleName, string[] keyNames)
		{
			return GetValues<T>(userName, moduleName, keyNames);
		}

		public override IDictionary<string, T> GetModuleValues<T>(string moduleName, string[] keyNames)
		{
			return GetValues<T>(CurrentUserName, moduleName, keyNames);
		}

		public override void SaveModuleValue<T>(string userName, string keyName, string moduleName, T value)
		{
			SaveValue<T>(userName, moduleName, keyName, value);
		}

		public override void SaveModuleValue<T>(string keyName, string moduleName, T value)
		{
			SaveValue<T>(CurrentUserName, moduleName, keyName, value);
		}

		public override void SaveModuleValues<T>(string userName, string moduleName, IDictionary<string, T> keyValuePairs)
		{
			SaveValues<T>(userName, moduleName, keyValuePairs);
		}

		public override void SaveModuleValues<T>(string moduleName, IDictionary<string, T> keyValuePairs)
		{
			SaveValues<T>(CurrentUserName, moduleName, keyValuePairs);
		}

		#endregion

		#region Data File

		/// <summary>
		/// The default is returned as given, without conversion, when no element matches. Stored
		/// text is converted with T's TypeConverter in the invariant culture after the lock is
		/// released, so text that the converter cannot parse throws here.
		/// </summary>
		private T GetValue<T>(string userName, string moduleName, string keyName, T defaultValue)
		{
			string text;
			lock (FileLock)
			{
				XmlElement element = FindValue(LoadDocument(), userName, moduleName, keyName);
				if (element == null)
					return defaultValue;
				text = element.InnerText;
			}
			return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(text);
		}

		private IDictionary<string, T> GetValues<T>(string userName, string moduleName, string[] keyNames)
		{
			Dictionary<string, T> values = new Dictionary<string, T>();
			foreach (string keyName in keyNames)
			{
				// Keys with no stored value get default(T) instead of being left out, and a key
				// repeated in keyNames yields one entry.
				values[keyName] = GetValue<T>(userName, moduleName, keyName, default(T));
			}
			return values;
		}

		private void SaveValue<T>(string userName, string moduleName, string keyName, T value)
		{
			Dictionary<string, T> values = new Dictionary<string, T>();
			values.Add(keyName, value);
			SaveValues<T>(userName, moduleName, values);
		}

		/// <summary>
		/// The converter is taken once for all pairs, the file is loaded and saved once per call,
		/// and an existing element is overwritten in place, so there is never more than one element
		/// per key and scope.
		/// </summary>
		private void SaveValues<T>(string userName, string moduleName, IDictionary<string, T> keyValuePairs)
		{
			TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));
			lock (FileLock)
			{
				XmlDocument document = LoadDocument();
				foreach (KeyValuePair<string, T> pair in keyValuePairs)
				{
					XmlElement element = FindValue(document, userName, moduleName, pair.Key);
					if (element == null)
					{
						element = document.CreateElement("value");
						element.SetAttribute("application", ApplicationName);
						element.SetAttribute("user", userName);
						// Only a null module omits the attribute, which keeps module values apart
						// from global ones; an empty module name still writes module="".
						if (moduleName != null)
							element.SetAttribute("module", moduleName);
						element.SetAttribute("key", pair.Key);
						document.DocumentElement.AppendChild(element);
					}
					// Written in the invariant culture, e.g. true becomes "True" and 15 becomes
					// "15", which GetValue's converter reads back.
					element.InnerText = converter.ConvertToInvariantString(pair.Value);
				}
				// Creates the folder of the data file if needed; the save happens even when
				// keyValuePairs is empty, leaving a file with a bare root.
				Directory.CreateDirectory(Path.GetDirectoryName(_dataFile));
				document.Save(_dataFile);
			}
		}

		private XmlDocument LoadDocument()
		{
			XmlDocument document = new XmlDocument();
			// A missing file yields an in-memory document with an empty personalization root; it
			// is written only by SaveValues.
			if (File.Exists(_dataFile))
				document.Load(_dataFile);
			else
				document.AppendChild(document.CreateElement("personalization"));
			return document;
		}

		private XmlElement FindValue(XmlDocument document, string userName, string moduleName, string keyName)
		{
			foreach (XmlElement element in document.DocumentElement.SelectNodes("value"))
			{
				// GetAttribute returns "" for an absent attribute, so moduleName "" also matches
				// global elements that have no module attribute, while null matches only those.
				// The first matching child of the root wins.
				bool sameModule = moduleName == null ? !element.HasAttribute("module") : element.GetAttribute("module") == moduleName;
				if (sameModule && element.GetAttribute("application") == ApplicationName
					&& element.GetAttribute("user") == userName && element.GetAttribute("key") == keyName)
					return element;
			}
			return null;
		}

		#endregion
	}
}
