using Cirrious.MvvmCross.Plugins.Messenger;

namespace IXTADOR.IxneLio.Shared.Services.FileDownloadManager
{
	/// <summary>
	/// Message class for file download infos
	/// </summary>
	public class FileDownloadMessageBase : MvxMessage
	{
		public FileDownloadMessageBase(object sender, string fileUrl, string filePath, string fileName, string fileTitle)
			: base(sender)
		{
			FileUrl = fileUrl;
			FilePath = filePath;
			FileName = fileName;
			FileTitle = fileTitle;
		}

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
		public FileDownloadProgressChangedMessage(object sender, string fileUrl, string filePath, string fileName, string fileTitle, double? progress)
			: base(sender, fileUrl, filePath, fileName, fileTitle)
		{
			Progress = progress;
		}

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
		public FileDownloadErrorMessage(object sender, string fileUrl, string filePath, string fileName, string fileTitle, DownloadException exception)
			: base(sender, fileUrl, filePath, fileName, fileTitle)
		{
			Exception = exception;
		}

		/// <summary>
		/// Occured exception
		/// </summary>
		public DownloadException Exception { get; protected set; }
	}

	/// <summary>
	/// Message class for file download infos when a download starts
	/// </summary>
	public class FileDownloadStartedMessage : FileDownloadMessageBase
	{
		public FileDownloadStartedMessage(object sender, string fileUrl, string filePath, string fileName, string fileTitle)
			: base(sender, fileUrl, filePath, fileName, fileTitle)
		{
		}
	}

	/// <summary>
	/// Message class for file download infos when the file is stored
	/// </summary>
	public class FileDownloadCompletedMessage : FileDownloadMessageBase
	{
		public FileDownloadCompletedMessage(object sender, string fileUrl, string filePath, string fileName, string fileTitle)
			: base(sender, fileUrl, filePath, fileName, fileTitle)
		{
		}
	}

	/// <summary>
	/// Failure of a download
	/// </summary>
	public class DownloadException : System.Exception
	{
		public DownloadException(DownloadExceptionType type, string message, System.Exception innerException = null)
			: base(message, innerException)
		{
			Type = type;
		}

		public DownloadExceptionType Type { get; private set; }
	}
}
