using Cirrious.MvvmCross.Plugins.Messenger;

namespace IXTADOR.IxneLio.Shared.Services.FileDownloadManager
{
	/// <summary>
	/// Message class for file download infos
	/// </summary>
	public class FileDownloadMessageBase : MvxMessage
	{
		/// <summary>
		/// Url of the file that should be downloaded
		/// </summary>
		public string FileUrl { get; protected set; }

		/// <summary>
		/// Local path where the file is going to be stored
		/// </summary>
		public string FilePath { get; protected set; }

		/// <summary>
		/// Filename of the downloaded file
		/// </summary>
		public string FileName { get; protected set; }

		/// <summary>
		/// title of the file displayed to the user
		/// </summary>
		public string FileTitle { get; protected set; }

	}

	/// <summary>
	/// Message class for file download infos
	/// </summary>
	public class FileDownloadProgressChangedMessage : FileDownloadMessageBase
	{
		/// <summary>
		/// Download progress value in percent
		/// </summary>
		public double? Progress { get; protected set; }
	}

	/// <summary>
	/// Message class for file download infos when errors occured
	/// </summary>
	public class FileDownloadErrorMessage : FileDownloadMessageBase
	{
		/// <summary>
		/// Occured exception
		/// </summary>
		public DownloadException Exception { get; protected set; }
	}
}
