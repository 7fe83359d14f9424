/*
 * Dialog for deleting downloaded training videos. Init takes a JSON list of file names and sets
 * HasAtLeastOneVideo from whether any of them is available. RemoveVideos deletes every listed
 * file, fetching the list from the trainings service when none was given, then refreshes the flag.
 * Going back closes the dialog with whether the last removal deleted at least one file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using System.Threading.Tasks;
using System.Windows.Input;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.Services.Trainings;
using IXTADOR.IxneLio.Shared.Services.FileDownloadManager;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
	[GoogleAnalytics("Video options")]
	public class VideoOptionsDialogViewModel : BaseDialogViewModel<bool>
	{
		private readonly MvxCommand removeVideos;

		private ITrainingsService trainingsService;
		private IVideoDownloadManager videoDownloadManager;

		private bool didRemoveVideos;
		private IList<string> items;

		private bool hasAtLeastOneVideo;

		public ICommand RemoveVideos
		{
			get { return removeVideos; }
		}

		public bool HasAtLeastOneVideo
		{
			get
			{
				return hasAtLeastOneVideo;
			}
			set
			{
				hasAtLeastOneVideo = value;
				RaisePropertyChanged(() => HasAtLeastOneVideo);
			}
		}

		public VideoOptionsDialogViewModel(IDialogCallbackService dialogService,
			IAuthenticationContext authenticationContext,
			ITrainingsService trainingsService,
			IVideoDownloadManager videoDownloadManager)
			: base(dialogService, authenticationContext)
		{
			this.trainingsService = trainingsService;
			this.videoDownloadManager = videoDownloadManager;

			removeVideos = new Command(OnClickRemoveVideos);
		}

		public void Init(string filenamesJson)
		{
			items = filenamesJson.JsonToTrainingFilenameList();
			Refresh();
		}

		private async void OnClickRemoveVideos()
		{
			// DeleteVideos gives null when there are no items, false when nothing was deleted and
			// true otherwise. Only true counts, so null and false both leave didRemoveVideos
			// false.
			didRemoveVideos = await DeleteVideos() == true;
			Refresh();
		}

		private async Task<IList<string>> GetItems()
		{
			// The Init list is reused if it has entries. A null or empty list triggers the service
			// call, whose result replaces items and so also feeds Refresh.
			if(items?.Count > 0) { return items; }

			var trainings = await InvokeService(() => trainingsService.GetTrainings(), false);
			items = trainings?.TrainingToFilenameList();
			return items;
		}

		private async Task<bool?> DeleteVideos()
		{
			var items = await GetItems();
			if(items == null || items.Count == 0) { return null; }

			int numberOfRemovedVideos = 0;
			foreach(var item in items)
			{
				numberOfRemovedVideos += videoDownloadManager.DeleteFile(item) ? 1 : 0;
			}
			return numberOfRemovedVideos > 0;
		}

		public override void OnGoBack()
		{
			CloseDialog(didRemoveVideos);
		}

		private void Refresh()
		{
			// A file counts as available when IsAvailable returns a non-empty string. With no
			// items the flag is false.
			HasAtLeastOneVideo = items?.Any(i => !string.IsNullOrEmpty(videoDownloadManager.IsAvailable(i))) ?? false;
		}
	}
}
