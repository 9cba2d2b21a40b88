using System;
using System.IO;
using System.Security.Principal;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Telerik.Personalization.Tests
{
	/// <summary>
	/// The tests' data file, named in App.config, and the current user.
	/// </summary>
	internal static class Store
	{
		public static void Clear()
		{
			File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data/Personalization.xml"));
		}

		public static void SignIn(string userName)
		{
			Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity(userName), new string[0]);
		}
	}
}
