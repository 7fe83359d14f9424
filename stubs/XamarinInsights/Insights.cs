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

		/// <summary>
		/// The severity is the caller's own enum.
		/// </summary>
		public static void Report(Exception exception, Enum severity)
		{
			System.Diagnostics.Debug.WriteLine($"Insights {severity}: {exception}");
		}
	}
}
