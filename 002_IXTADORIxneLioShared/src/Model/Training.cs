/*
 * A training video record that extends Video with catalogue fields mapped to lowercase XML
 * elements. It also carries runtime flags such as Unlocked and download Progress, which have no
 * element names. FromProduct builds one from a localized store product and its training metadata
 * for a given platform.
 */
namespace IXTADOR.IxneLio.Shared.Model
{
	using System;
	using System.Xml.Serialization;
	using IXTADOR.IxneLio.Shared.Business;
	using IXTADOR.IxneLio.Shared.Extensions;
	using IXTADOR.IxneLio.Shared.ViewModels;
	using IXTADOR.IxneLio.Shared.Services.Localization;
	using Cirrious.CrossCore;

	[XmlTypeAttribute("training")]
	public class Training : Video
	{
		public static Training FromProduct(LocalizedProduct product, Platforms plaftorm)
		{
			TrainingMetaData trainingMetaData;
			// A product without TrainingMetaData gives null, so callers must check the result.
			if (product.TryGetMetaData(out trainingMetaData))
			{
				// ProductKey comes from the product's store id for the given platform; Salt and
				// the runtime flags are not set here and keep their defaults.
				var training = new Training(product.Id)
				{
					ProductKey = product.GetStoreId(plaftorm, false),
					Title = product.Name,
					Description = product.Description,
					ThumbnailFilename = trainingMetaData.ThumbnailFileName,
					Difficulty = trainingMetaData.Difficulty,
					Free = trainingMetaData.IsFree,
					Url = trainingMetaData.Url,
					Password = trainingMetaData.Password,
					VideoFilename = trainingMetaData.VideoFileName,
					ImageFilename = trainingMetaData.ImageFileName,
					SecondsLength = trainingMetaData.SecondsLength
				};
				return training;
			}
			return null;
		}

		/// <summary>
		/// XmlSerializer needs this parameterless constructor to create instances.
		/// </summary>
		public Training() { }

		public Training(String productId)
		{
			this.ProductId = productId;
		}

		[XmlElement("productKey")]
		public String ProductKey { get; set; }
		[XmlElement("title")]
		public String Title { get; set; }
		[XmlElement("description")]
		public String Description { get; set; }
		[XmlElement("thumbnailFilename")]
		public String ThumbnailFilename { get; set; }
		[XmlElement("salt")]
		public String Salt { get; set; }
		[XmlElement("difficulty")]
		public TrainingDifficulty Difficulty { get; set; }
		[XmlElement("secondsLength")]
		public Int32 SecondsLength { get; set; }
		[XmlElement("isFree")]
		public Boolean Free { get; set; }

		public Boolean Unlocked { get; set; }
		public Boolean Available { get; set; }
		public Boolean IsDownloading { get; set; }
		public Boolean IsDecrypting { get; set; }
		public Boolean IsDownloadError { get; set; }
		public Int32 Progress { get; set; }
		public TrainingRowType RowType { get; set; }

		/// <summary>
		/// Returns the instance itself; because it is get-only, XmlSerializer skips it.
		/// </summary>
		public Training Self {get { return this; }}
	}
}
