/*
 * Loads the app's settings by deserializing an XML file embedded in this assembly into a
 * Configuration, then maps its environment name onto one of two fixed AppEnvironment profiles.
 * Language entries take their code from the languageCode attribute of each array element.
 * App.Initialize calls the loader and registers the result.
 */
namespace IXTADOR.IxneLio.Shared
{
	using System;
	using System.IO;
	using System.Reflection;
	using System.Xml.Serialization;
	using IXTADOR.IxneLio.Shared.Model;

	public class Configuration
	{
		/// <summary>
		/// Shared by every non-production configuration: Debug log threshold, with diagnostic info
		/// and GodMode both on.
		/// </summary>
		private static readonly AppEnvironment testEnvironment = new AppEnvironment(LogLevel.Debug, true, true);
		/// <summary>
		/// Used only when EnvironmentName is Production: Error log threshold, with diagnostics and
		/// GodMode off.
		/// </summary>
		private static readonly AppEnvironment productionEnvironment = new AppEnvironment(LogLevel.Error, false, false);

		public static Configuration FromSharedEmbeddedResource()
		{
			var type = typeof(Configuration);
			var assemblyName = new AssemblyName(type.GetTypeInfo().Assembly.FullName).Name;
			// For an assembly named Foo, the resource looked up is Foo.Configuration.xml.
			var manifestResourceStreamPath = assemblyName + ".Configuration.xml";
			var stream = type.GetTypeInfo().Assembly.GetManifestResourceStream(manifestResourceStreamPath);
			// A missing resource yields null rather than an exception, so callers must handle
			// null.
			if (stream == null) return null;

			using (var reader = System.Xml.XmlReader.Create(stream))
			{
				var serializer = new XmlSerializer(type);
				var config = serializer.Deserialize(reader);
				return (Configuration)config;
			}
		}

		public string EnvironmentName { get; set; }
		public string FeedbackEmail { get; set; }
		public int ProfilePictureMaxPixelDimension { get; set; }
		public int ProfilePicturePercentQuality { get; set; }
		public int ProfilePictureMaxSize { get; set; }
		public String AndroidGoogleProjectId { get; set; }
		[XmlArray("SupportedLanguages")]
		public Language[] SupportedLanguages { get; set; }
		[XmlArray("MostUsedCountries")]
		public Language[] MostUsedCountries { get; set; }
		[XmlArray("Videos")]
		public virtual Video[] Videos { get; set; }

		public AppEnvironment Environment
		{
			get
			{
				// The comparison ignores case, so "production" also selects production; null,
				// empty or any other name falls back to the test profile.
				return "Production".Equals(this.EnvironmentName, StringComparison.OrdinalIgnoreCase) ? productionEnvironment : testEnvironment;
			}
		}
	}

	public class AppEnvironment
	{
		public AppEnvironment(LogLevel logThresholdLevel, bool showDiagnosticInfo, bool godMode)
		{
			this.GodMode = godMode;
			this.LogThresholdLevel = logThresholdLevel;
			this.ShowDiagnosticInfo = showDiagnosticInfo;
		}

		public bool GodMode { get; private set; }
		public LogLevel LogThresholdLevel { get; private set; }
		public bool ShowDiagnosticInfo { get; private set; }
	}

	public class Language
	{
		[XmlAttribute(AttributeName="languageCode")]
		public string LanguageCode { get; set; }
	}
}
