using System;
using System.IO;
using System.Security.Principal;
using System.Threading;
using Telerik.Personalization.Configuration;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Telerik.Personalization.Tests
{
	/// <summary>
	/// Base of the test classes: the data file that App.config names, and the current user.
	/// </summary>
	public abstract class Store
	{
		static Store()
		{
			// Once System.Web's runtime starts (a new Page starts it), Mono reads sections from the web
			// configuration, which holds no App.config when nothing hosts the site: read the section before.
			Assert.NotNull(ConfigHelper.Handler);
		}

		protected static void Clear()
		{
			File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data/Personalization.xml"));
		}

		protected static void SignIn(string userName)
		{
			Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity(userName), new string[0]);
		}
	}
}
