// Stands in for Xamarin Insights (Xamarin.Insights): crash reports go to the debug output.
using System;

namespace Xamarin
{
	public static class Insights
	{
		public static void Report(Exception exception)
		{
			System.Diagnostics.Debug.WriteLine($"Insights: {exception}");
		}

		public enum Severity
		{
			Warning,
			Error,
			Critical
		}

		public static void Report(Exception exception, Severity severity)
		{
			System.Diagnostics.Debug.WriteLine($"Insights {severity}: {exception}");
		}
	}
}
