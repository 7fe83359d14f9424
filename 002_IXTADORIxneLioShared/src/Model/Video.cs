/*
 * An XML-mapped media record with product id, URL, password and video and image filenames; it is
 * the element type of Configuration.Videos and the base class of Training.
 */
namespace IXTADOR.IxneLio.Shared.Model
{
	using System;
	using System.Xml.Serialization;

	[XmlTypeAttribute("Video")]
	public class Video
	{
		[XmlElement("productId")]
		public String ProductId { get; set; }
		[XmlElement("url")]
		public String Url { get; set; }
		[XmlElement("password")]
		public String Password { get; set; }
		[XmlElement("videoFilename")]
		public String VideoFilename { get; set; }
		[XmlElement("imageFilename")]
		public String ImageFilename { get; set; }
	}
}
