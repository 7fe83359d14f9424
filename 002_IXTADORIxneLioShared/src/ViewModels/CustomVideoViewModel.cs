/*
 * Drives one video screen that either streams a remote URL or plays a locally downloaded copy,
 * fetched on demand through the video download manager. Init copies the navigation parameters into
 * state and calls Start, which decides the source: online playback uses VideoUrl directly,
 * otherwise it checks for a local file and subscribes to download progress and completion
 * messages. A finished download, whether it comes back from the command or arrives as a message,
 * goes through FileDownloaded, which marks the video available and points PlayVideoUrl at the
 * file. IsAvailable, IsStoped and IsDownloadable all feed the derived IsReadyForPlay, so their
 * setters also raise change notifications for it.
 */
using Cirrious.MvvmCross.Plugins.Messenger;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.Services.FileDownloadManager;
using IXTADOR.IxneLio.Shared.Services.Network;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using System;
using System.Threading;
using System.Windows.Input;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
	public class CustomVideoViewModelParameters
	{
		public string Url { get; set; }

		public string VideoFilename { get; set; }

		public string Password { get; set; }

		public bool Available { get; set; }

		public bool Downloadable { get; set; }

		public string Image { get; set; }

		public string Title { get; set; }

		public bool PlayOnline { get; set; }

		public CustomVideoViewModelParameters()
		{
		}
	}
	public class CustomVideoViewModel : BaseViewModel
	{
		/// <summary>
		/// Held in fields so both messenger subscriptions stay referenced for as long as the view
		/// model lives.
		/// </summary>
		private MvxSubscriptionToken progressToken;

		private MvxSubscriptionToken fileDownloadedToken;

		private readonly IVideoDownloadManager videoDownloadManager;

		private readonly INetworkConnectionStatusProvider connectionStatusProvider;

		private string _image;

		private bool _isAvailable;

		private string _playVideoUrl;

		private bool _isStoped;

		private bool _isDownloadable;

		private int _downloadProgress;

		[ViewModelState]
		public string VideoUrl
		{
			get;
			protected set;
		}

		[ViewModelState]
		public string VideoFilename
		{
			get;
			protected set;
		}

		[ViewModelState]
		public string Password
		{
			get;
			protected set;
		}

		[ViewModelState]
		public string ThumbnailImage
		{
			get;
			protected set;
		}

		[ViewModelState]
		public string FileTitle
		{
			get;
			protected set;
		}

		[ViewModelState]
		public bool PlayOnline
		{
			get;
			protected set;
		}

		/// <summary>
		/// Each access builds a new Command. With no network it shows an alert and stops.
		/// DownloadException and any other exception end the command silently, with no alert.
		/// </summary>
		public ICommand DownloadVideoCommand
		{
			get
			{
				return new Command(async () =>
				{
					try
					{
						if (!this.connectionStatusProvider.IsNetworkAvailable())
						{
							this.ShowAlert(new Literal("NetForDownload", new object[0]));
							return;
						}
						string video = await this.videoDownloadManager.TryDownloadFile(this.VideoUrl, this.VideoFilename, this.FileTitle, this.Password, default(CancellationToken), this.VideoFilename, null);
						// An empty result leaves the state unchanged; a completion message for the
						// same file name can still mark the video as available.
						if (!string.IsNullOrEmpty(video))
						{
							this.FileDownloaded(video);
						}
					}
					catch (DownloadException)
					{
					}
					catch (Exception)
					{
					}
				});
			}
		}

		public ICommand PlayVideoCommand
		{
			get
			{
				return new Command(async () =>
				{
					// Clearing IsStoped makes IsReadyForPlay false until Start sets it back to
					// true.
					this.IsStoped = false;
				});
			}
		}

		public string Image
		{
			get
			{
				return this._image;
			}
			set
			{
				this._image = value;
				base.RaisePropertyChanged<string>(() => this.Image);
			}
		}

		/// <summary>
		/// PlayOnline comes first, so a streamed video counts as available even when it is not
		/// downloadable. Otherwise a non-downloadable video is never available, whatever
		/// _isAvailable holds.
		/// </summary>
		public bool IsAvailable
		{
			get
			{
				if (this.PlayOnline)
				{
					return true;
				}
				if (!this.IsDownloadable)
				{
					return false;
				}
				return this._isAvailable;
			}
			set
			{
				this._isAvailable = value;
				base.RaisePropertyChanged<bool>(() => this.IsAvailable);
				base.RaisePropertyChanged<bool>(() => this.IsReadyForPlay);
			}
		}

		public string PlayVideoUrl
		{
			get
			{
				return this._playVideoUrl;
			}
			set
			{
				this._playVideoUrl = value;
				base.RaisePropertyChanged<string>(() => this.PlayVideoUrl);
			}
		}

		public bool IsStoped
		{
			get
			{
				return this._isStoped;
			}
			set
			{
				this._isStoped = value;
				base.RaisePropertyChanged<bool>(() => this.IsStoped);
				base.RaisePropertyChanged<bool>(() => this.IsReadyForPlay);
			}
		}

		public bool IsDownloadable
		{
			get
			{
				return this._isDownloadable;
			}
			set
			{
				this._isDownloadable = value;
				base.RaisePropertyChanged<bool>(() => this.IsReadyForPlay);
				base.RaisePropertyChanged<bool>(() => this.IsAvailable);
				base.RaisePropertyChanged<bool>(() => this.IsDownloadable);
			}
		}

		/// <summary>
		/// Example: Downloadable true, no local file, not online, IsStoped true gives IsAvailable
		/// false, so the result is false. After FileDownloaded sets _isAvailable, the result
		/// becomes true while IsStoped remains true.
		/// </summary>
		public bool IsReadyForPlay
		{
			get
			{
				if (!this.IsDownloadable && !this.IsAvailable)
				{
					return false;
				}
				return this.IsStoped && this.IsAvailable;
			}
		}

		public int DownloadProgress
		{
			get
			{
				return this._downloadProgress;
			}
			set
			{
				this._downloadProgress = value;
				base.RaisePropertyChanged<int>(() => this.DownloadProgress);
			}
		}

		/// <summary>
		/// Kept up to date by the video player.
		/// </summary>
		public bool IsPlaying { get; set; }

		public CustomVideoViewModel(IDialogCallbackService dialogService, IVideoDownloadManager videoDownloadManager, INetworkConnectionStatusProvider connectionStatusProvider, IAuthenticationContext authenticationContext) : base(dialogService, authenticationContext)
		{
			this.videoDownloadManager = videoDownloadManager;
			this.connectionStatusProvider = connectionStatusProvider;
			base.RegisterCallback<bool>((bool m) => this.HandleDownoadAgain(m));
		}

		/// <summary>
		/// Returns without calling Start when parameters is null or Url is empty. IsDownloadable is
		/// assigned before IsAvailable and PlayOnline, and the IsAvailable getter reads all three.
		/// </summary>
		public void Init(CustomVideoViewModelParameters parameters)
		{
			if (parameters == null)
			{
				return;
			}
			if (string.IsNullOrEmpty(parameters.Url))
			{
				return;
			}
			this.VideoUrl = parameters.Url;
			this.Password = parameters.Password;
			this.VideoFilename = parameters.VideoFilename;
			this.ThumbnailImage = parameters.Image;
			this.IsDownloadable = parameters.Downloadable;
			this.FileTitle = parameters.Title;
			this.IsAvailable = parameters.Available;
			this.PlayOnline = parameters.PlayOnline;
			this.Start();
		}

		/// <summary>
		/// Also called again by HandleDownoadAgain. Each call looks for the local file again and,
		/// when the video is not streamed, subscribes again.
		/// </summary>
		public async override void Start()
		{
			base.Start();
			this.IsStoped = true;
			this.Image = this.ThumbnailImage;
			if (this.PlayOnline)
			{
				this.IsStoped = true;
				this.PlayVideoUrl = this.VideoUrl;
				// The PlayOnline setter raises no notification, so IsReadyForPlay is raised here
				// by hand.
				base.RaisePropertyChanged<bool>(() => this.IsReadyForPlay);
			}
			else
			{
				string localPath = this.videoDownloadManager.IsAvailable(this.VideoFilename);
				this.IsAvailable = !string.IsNullOrEmpty(localPath);
				if (!string.IsNullOrEmpty(localPath))
				{
					// Only playback takes the local path; VideoUrl keeps the remote URL, so a
					// re-download after a failed playback still has it.
					this.PlayVideoUrl = localPath;
				}
				// The progress subscription is tied to VideoUrl and the completion subscription is
				// not; both handlers also drop messages whose FileName differs from VideoFilename.
				this.progressToken = this.videoDownloadManager.SubscribeToDownloadProgress(new Action<FileDownloadProgressChangedMessage>(this.DownloadProgressChanged), this.VideoUrl);
				this.fileDownloadedToken = this.videoDownloadManager.SubscribeToDownloadComplete(new Action<FileDownloadCompletedMessage>(this.FileDownloadCompleted));
			}
		}

		private void FileDownloadCompleted(FileDownloadCompletedMessage message)
		{
			// string.Equals here is ordinal and case-sensitive.
			if (!message.FileName.Equals(this.VideoFilename))
			{
				return;
			}
			this.FileDownloaded(message.FilePath);
		}

		private void FileDownloaded(string url)
		{
			this.IsAvailable = true;
			this.PlayVideoUrl = url;
		}

		private void DownloadProgressChanged(FileDownloadProgressChangedMessage message)
		{
			if (!message.FileName.Equals(this.VideoFilename))
			{
				return;
			}
			double? progress = message.Progress;
			if (!progress.HasValue)
			{
				return;
			}
			// The cast truncates rather than rounds: 42.7 becomes 42.
			this.DownloadProgress = (int)message.Progress.Value;
		}

		public override void Dispose()
		{
			base.Dispose();
		}

		public void PlayError()
		{
			// The dialog result goes to HandleDownoadAgain.
			this.ShowAlertDialog(new Literal("_Identity", new object[] { "Could not play this video, please download it once again." }), (bool r) => this.HandleDownoadAgain(r));
		}

		/// <summary>
		/// The bool argument is not read. Any call deletes the local file, resets progress to 0 and
		/// runs Start again, which now finds no local file.
		/// </summary>
		private void HandleDownoadAgain(bool b)
		{
			this.videoDownloadManager.DeleteFile(this.VideoFilename);
			this.DownloadProgress = 0;
			this.Start();
		}
	}
}
