/*
 * Loads settings from an XML file embedded as a manifest resource in the same assembly as this
 * class and deserializes it with XmlSerializer into a new instance. When the resource is absent
 * the method returns null rather than throwing, so callers must check for null before reading any
 * property.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace IXTADOR.IxneLio.Shared.Business
{
    /// <summary>
    /// Serialized in PCL project from embedded xml
    /// </summary>
    public class BusinessConfiguration
    {
        public static BusinessConfiguration FromSharedEmbeddedResource()
        {
            var localConfigType = typeof(BusinessConfiguration);
            const string configPath = ".Configuration.xml";
            // The resource name is the assembly's simple name plus ".Configuration.xml"; for an
            // assembly named App.Shared the lookup is "App.Shared.Configuration.xml".
            var assemblyName = new AssemblyName(localConfigType.GetTypeInfo().Assembly.FullName).Name + configPath;

            Stream xmlFile = localConfigType.GetTypeInfo().Assembly.GetManifestResourceStream(assemblyName);

            if (xmlFile == null)
                return null;

            var xmlReader = System.Xml.XmlReader.Create(xmlFile);
            var xmlSerializer = new XmlSerializer(localConfigType);

            using (xmlReader)
            {
                return xmlSerializer.Deserialize(xmlReader) as BusinessConfiguration;
            }
        }

        /// <summary>
        /// XmlSerializer maps each public read-write property to an XML element of the same name,
        /// so renaming a property changes which element it is filled from.
        /// </summary>
        public string EnvironmentName { get; set; }
        public string AppUri { get; set; }
        public string AppKey { get; set; }
        public string ChartboostAppId { get; set; }
        public string ChartboostAppSignature { get; set; }
        public string SharingLink { get; set; }
        public string SharingGameLink { get; set; }
        public string FacebookClientId { get; set; }
        public string FacebookSecret { get; set; }
        public string FacebookCallbackUrl { get; set; }
        public string TwitterConsumerKey { get; set; }
        public string TwitterConsumerSecret { get; set; }
        public string TwitterCallbackUrl { get; set; }
        public string ImageUploadService { get; set; }
    }
}
