/*
 * Backs one row in a list of training videos. Init copies the row's display data from
 * TrainingsParameters and subscribes to the video download manager for progress and completion
 * messages. Progress messages for this row's Url update DownloadProgress, and its setter in turn
 * drives ProgressVisible. A completion message hides the progress indicator. Init must run first,
 * because the subscriptions are made there and progress filtering compares against Url.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Services.FileDownloadManager;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
	public class TrainingsListRowViewModel : BaseViewModel
	{
		/// <summary>
		/// Tokens returned by the subscriptions made in Init.
		/// </summary>
		private MvxSubscriptionToken progressToken;
		private MvxSubscriptionToken fileDownloadedToken;
		private readonly IVideoDownloadManager _videoDownloadManager;
		private bool _unlocked;
		private int _downloadProgress;
		private bool _progressVisible;

		public TrainingsListRowViewModel(IVideoDownloadManager videoDownloadManager, IDialogCallbackService dialogService, IAuthenticationContext authenticationContext) 
			: base(dialogService,authenticationContext)
		{
			_videoDownloadManager = videoDownloadManager;
		}

	    private void DownloadProgressChanged(FileDownloadProgressChangedMessage message)
		{
			// Messages without a progress value are ignored, so the row keeps its last known
			// percentage.
			if (!message.Progress.HasValue)
			{
				return;
			}
			// Progress for other files is skipped, so only this row's download moves its
			// indicator.
			if (message.FileUrl == Url)
			{
				DownloadProgress = (int) message.Progress.Value;
			}
		}

		private void FileDownloadCompleted(FileDownloadCompletedMessage obj)
		{
			// Completion hides the indicator without checking which file finished.
			ProgressVisible = false;
		}

		public void Init(TrainingsParameters parameters)
		{
			ThumbnailFile = parameters.ThumbnailFile;
			Title = parameters.Title;
			Description = parameters.Description;
			DownloadProgress = parameters.Progress;
			Url = parameters.Url;
			Unlocked = parameters.Unlocked;
			// Url is assigned before subscribing, since the progress subscription is given this
			// row's Url.
			progressToken = _videoDownloadManager.SubscribeToDownloadProgress(DownloadProgressChanged, Url);
			fileDownloadedToken = _videoDownloadManager.SubscribeToDownloadComplete(FileDownloadCompleted);
		}

		public bool Unlocked
		{
			get { return _unlocked; }
			set
			{
				_unlocked = value;
				RaisePropertyChanged(() => Unlocked);
			}
		}

		public string ThumbnailFile { get; set; }

		public string Title { get; set; }

		public string Description { get; set; }

		public string Url { get; set; }

		public int DownloadProgress
		{
			get { return _downloadProgress; }
			set
			{
				// The notification and the visibility update only fire on a real change; setting 0
				// when it is already 0 does nothing.
				var oldValue = _downloadProgress;
				_downloadProgress = value;
				if (oldValue != value)
				{
					RaisePropertyChanged(() => DownloadProgress);
					// Any positive progress shows the indicator, and going back to 0 hides it.
					ProgressVisible = _downloadProgress > 0 || _downloadProgress == 100;
				}
			}
		}

		public bool ProgressVisible
		{
			get { return _progressVisible; }
			set
			{
				// Raises a notification only when the value actually changes.
				if (_progressVisible != value)
				{
					_progressVisible = value;
					RaisePropertyChanged(() => ProgressVisible);
				}
			}
		}
	}
}
