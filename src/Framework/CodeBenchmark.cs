using System;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;

namespace Telerik.Utilities
{
	/// <summary>
	/// Times a using block and writes the elapsed time to the trace when the block ends.
	/// </summary>
	public sealed class CodeBenchmark : IDisposable
	{
		private readonly string _name;
		private readonly Stopwatch _stopwatch;

		private CodeBenchmark(string name)
		{
			_name = name;
			_stopwatch = Stopwatch.StartNew();
		}

		public static CodeBenchmark Start()
		{
			MethodBase caller = new StackFrame(1).GetMethod();
			return new CodeBenchmark(caller.DeclaringType.Name + "." + caller.Name);
		}

		public void Dispose()
		{
			_stopwatch.Stop();
			Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}: {1} ms", _name, _stopwatch.ElapsedMilliseconds));
		}
	}
}
