/*
 * Resolves the provider a manager works through: an explicit provider name, or else the subclass's
 * default, is looked up in the subclass's provider settings. That provider is then created once
 * and cached. GetProviders instead builds a separate instance of every configured provider on each
 * call.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Configuration.Provider;
using System.Web.Configuration;

namespace Telerik
{
	/// <summary>
	/// Base of the managers that hand their calls on to one of the providers a configuration section lists.
	/// </summary>
	public abstract class ManagerBase<TProvider> where TProvider : ProviderBase
	{
		#region Private Data Members

		/// <summary>
		/// Null or empty selects DefaultProvider when Provider is first read.
		/// </summary>
		private readonly string _providerName;
		/// <summary>
		/// Filled on the first read of Provider and reused afterwards; later configuration changes
		/// are not seen by this instance.
		/// </summary>
		private TProvider _provider;

		#endregion

		#region Constructor(s)

		protected ManagerBase()
		{
		}

		protected ManagerBase(string providerName)
		{
			_providerName = providerName;
		}

		#endregion

		#region Abstract Members

		public abstract string DefaultProvider { get; }

		public abstract string ModuleName { get; }

		protected abstract ProviderSettingsCollection ProvidersSettings { get; }

		#endregion

		#region Providers

		public TProvider Provider
		{
			get
			{
				if (_provider == null)
				{
					// For example, new manager(null) with DefaultProvider "Xml" looks up "Xml",
					// and new manager("Missing") looks up "Missing".
					string name = string.IsNullOrEmpty(_providerName) ? DefaultProvider : _providerName;
					ProviderSettings settings = ProvidersSettings[name];
					// An unknown name gives a null entry, reported as a ProviderException that
					// names both the provider and the module.
					if (settings == null)
						throw new ProviderException(string.Format("The provider \"{0}\" of module {1} is not configured.", name, ModuleName));
					_provider = (TProvider)ProvidersHelper.InstantiateProvider(settings, typeof(TProvider));
				}
				return _provider;
			}
		}

		/// <summary>
		/// Instances made here are new ones, separate from the cached Provider, so state changed on
		/// one is not seen by the other.
		/// </summary>
		public IDictionary<string, TProvider> GetProviders()
		{
			ProviderCollection providers = new ProviderCollection();
			ProvidersHelper.InstantiateProviders(ProvidersSettings, providers, typeof(TProvider));
			Dictionary<string, TProvider> result = new Dictionary<string, TProvider>();
			foreach (TProvider provider in providers)
			{
				result.Add(provider.Name, provider);
			}
			return result;
		}

		#endregion
	}
}
