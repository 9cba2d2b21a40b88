/*
 * Entry point to personalization storage: each instance gets a PersonalizationProvider through
 * ManagerBase and forwards every get and save call to it unchanged. The provider configuration
 * comes from the section exposed by ConfigHelper, which supplies both the default provider name
 * and the provider settings. DefaultInstance serves callers content with the default provider,
 * while the constructor taking a name binds an instance to a named provider. Global values are
 * addressed by key alone and module values by key plus module name, and each call has overloads
 * with and without a user name.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Configuration.Provider;
using System.Security.Principal;
using System.Web;
using Telerik.Personalization.Configuration;

namespace Telerik.Personalization
{
	public class PersonalizationManager : ManagerBase<PersonalizationProvider>
	{
		#region Static Members

		/// <summary>
		/// Shared instance built with the parameterless constructor; PersonalizationService writes
		/// through it.
		/// </summary>
		private static readonly PersonalizationManager _defaultInstance =
			new PersonalizationManager();

		public static PersonalizationManager DefaultInstance
		{
			get
			{
				return _defaultInstance;
			}
		}

		public static string DefaultProviderName
		{
			get
			{
				// Null-safe: returns an empty string when the section is missing, whereas the
				// DefaultProvider override reads Handler directly and so needs the section to be
				// present.
				if (ConfigHelper.Handler != null)
					return ConfigHelper.Handler.DefaultProvider;
				return string.Empty;
			}
		}

		public override string DefaultProvider
		{
			get { return ConfigHelper.Handler.DefaultProvider; }
		}

		protected override ProviderSettingsCollection ProvidersSettings
		{
			get { return ConfigHelper.Handler.Providers; }
		}

		/// <summary>
		/// Filled lazily on the first Providers read, from GetProviders on a new manager instance,
		/// and then shared by every caller.
		/// </summary>
		private static IDictionary<string, PersonalizationProvider> _providers;

		public static IDictionary<string, PersonalizationProvider> Providers
		{
			get
			{
				if (_providers == null)
				{
					_providers = new PersonalizationManager().GetProviders();
				}
				return _providers;
			}
		}

		#endregion

		#region Constructor(s)

		public PersonalizationManager()
		{
		}

		public PersonalizationManager(string providerName)
			: base(providerName)
		{
		}

		#endregion

		#region Overridden

		public override string ModuleName
		{
			get { return "Personalization"; }
		}

		#endregion

		#region Passthru Methods

		/// <summary>
		/// Each pass-through below calls the same-named member on Provider with its arguments
		/// unchanged; defaults, user handling and missing keys are left to the provider.
		/// </summary>
		public T GetGlobalValue<T>(string userName, string keyName, T defaultValue)
		{
			return Provider.GetGlobalValue<T>(userName, keyName, defaultValue);
		}

		public T GetGlobalValue<T>(string keyName, T defaultValue)
		{
			return Provider.GetGlobalValue<T>(keyName, defaultValue);
		}

		public T GetGlobalValue<T>(string userName, string keyName)
		{
			return Provider.GetGlobalValue<T>(userName, keyName);
		}

		public T GetGlobalValue<T>(string keyName)
		{
			return Provider.GetGlobalValue<T>(keyName);
		}

		public IDictionary<string, T> GetGlobalValues<T>(string userName, string[] keyNames)
		{
			return Provider.GetGlobalValues<T>(userName, keyNames);
		}

		public IDictionary<string, T> GetGlobalValues<T>(string[] keyNames)
		{
			return Provider.GetGlobalValues<T>(keyNames);
		}

		public void SaveGlobalValue<T>(string userName, string keyName, T value)
		{
			Provider.SaveGlobalValue<T>(userName, keyName, value);
		}

		public void SaveGlobalValue<T>(string keyName, T value)
		{
			Provider.SaveGlobalValue<T>(keyName, value);
		}

		public void SaveGlobalValues<T>(string userName, IDictionary<string, T> keyValuePairs)
		{
			Provider.SaveGlobalValues<T>(userName, keyValuePairs);
		}

		public void SaveGlobalValues<T>(IDictionary<string, T> keyValuePairs)
		{
			Provider.SaveGlobalValues<T>(keyValuePairs);
		}

		/// <summary>
		/// Module overloads add a module name, so the same key can hold separate values per module;
		/// PersonalizedDashboardItem uses them when its ModuleName is set.
		/// </summary>
		public T GetModuleValue<T>(string userName, string keyName, string moduleName, T defaultValue)
		{
			return Provider.GetModuleValue<T>(userName, keyName, moduleName, defaultValue);
		}

		public T GetModuleValue<T>(string keyName, string moduleName, T defaultValue)
		{
			return Provider.GetModuleValue(keyName, moduleName, defaultValue);
		}

		public T GetModuleValue<T>(string userName, string keyName, string moduleName)
		{
			return Provider.GetModuleValue<T>(userName, keyName, moduleName);
		}

		public T GetModuleValue<T>(string keyName, string moduleName)
		{
			return Provider.GetModuleValue<T>(keyName, moduleName);
		}

		public IDictionary<string, T> GetModuleValues<T>(string userName, string moduleName, string[] keyNames)
		{
			return Provider.GetModuleValues<T>(userName, moduleName, keyNames);
		}

		public IDictionary<string, T> GetModuleValues<T>(string moduleName, string[] keyNames)
		{
			return Provider.GetModuleValues<T>(moduleName, keyNames);
		}

		public void SaveModuleValue<T>(string userName, string keyName, string moduleName, T value)
		{
			Provider.SaveModuleValue<T>(userName, keyName, moduleName, value);
		}

		public void SaveModuleValue<T>(string keyName, string moduleName, T value)
		{
			Provider.SaveModuleValue<T>(keyName, moduleName, value);
		}

		public void SaveModuleValues<T>(string userName, string moduleName, IDictionary<string, T> keyValuePairs)
		{
			Provider.SaveModuleValues<T>(userName, moduleName, keyValuePairs);
		}

		public void SaveModuleValues<T>(string moduleName, IDictionary<string, T> keyValuePairs)
		{
			Provider.SaveModuleValues<T>(moduleName, keyValuePairs);
		}

		#endregion
	}
}
