/*
 * Shows a picture-choosing dialog whose take, retake, select and clear buttons are each enabled by
 * a flag in Options, and closes with a PictureChooserResult. Init copies the options from its
 * parameters, then makes bound buttons check again whether they can run. Taking and selecting ask
 * the picture chooser task for an image limited by the configured maximum pixel dimension and
 * percent quality. Clearing and going back close at once with no stream.
 */
using System;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Services.Analytics;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using Cirrious.MvvmCross.Plugins.File;
using Cirrious.MvvmCross.Plugins.PictureChooser;
using System.IO;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
	public class PictureChooserViewModel : BaseDialogViewModel<PictureChooserResult>
	{
		private readonly IMvxPictureChooserTask pictureChooserTask;
		private readonly Configuration configuration;

		public MvxCommand TakePhoto { get; private set; }
		public MvxCommand RetakePhoto { get; private set; }
		public MvxCommand SelectPhoto { get; private set; }
		public MvxCommand ClearPicture { get; private set; }

		[ViewModelState]
		public PictureChooserOptions Options { get; set; }

		public PictureChooserViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, IMvxPictureChooserTask pictureChooserTask, Configuration configuration) 
			: base(dialogService, authenticationContext)
		{
			this.pictureChooserTask = pictureChooserTask;
			this.configuration = configuration;

			// Take and retake share one action and differ only in the flag that enables them. Each
			// predicate reads Options when it is asked, so it follows whatever Init set.
			TakePhoto = new Command(TakePicture, () => Options.HasFlag(PictureChooserOptions.TakePhoto));
			RetakePhoto = new Command(TakePicture, () => Options.HasFlag(PictureChooserOptions.RetakePhoto));
			SelectPhoto = new Command(SelectPicture, () => Options.HasFlag(PictureChooserOptions.SelectPhoto));
			ClearPicture = new Command(ClearPhoto, () => Options.HasFlag(PictureChooserOptions.ClearPicture));
		}

		/// <summary>
		/// Given by the view: asks the platform for storage access and reports whether it was
		/// granted.
		/// </summary>
		public Action<Action<bool>> RequestPermission { get; set; }

		public void Init(PictureChooserViewModelParameters parameters)
		{
			Options = parameters.Options;

			// Raise CanExecuteChanged commands to trigger update of buttons
			TakePhoto.RaiseCanExecuteChanged();
			RetakePhoto.RaiseCanExecuteChanged();
			SelectPhoto.RaiseCanExecuteChanged();
			ClearPicture.RaiseCanExecuteChanged();
		}

		private async void TakePicture()
		{
			var stream = await pictureChooserTask
				.TakePicture(configuration.ProfilePictureMaxPixelDimension, configuration.ProfilePicturePercentQuality);

			// When the task gives back a null stream, no result is sent and the dialog is not
			// closed here.
			if (stream != null)
			{
				CloseDialog(new PictureChooserResult(PictureChooserDialogResult.Picture, stream));
			}
		}

		private async void SelectPicture()
		{
			var stream = await pictureChooserTask
				.ChoosePictureFromLibrary(configuration.ProfilePictureMaxPixelDimension, configuration.ProfilePicturePercentQuality);

			if (stream != null)
			{
				CloseDialog(new PictureChooserResult(PictureChooserDialogResult.Picture, stream));
			}
		}

		/// <summary>
		/// NoPicture and Cancel both carry a null stream and only a Picture result holds one, so a
		/// receiver tells clearing from cancelling by DialogResult alone.
		/// </summary>
		private void ClearPhoto()
		{
			CloseDialog(new PictureChooserResult(PictureChooserDialogResult.NoPicture, null));
		}

		public override void OnGoBack()
		{
			CloseDialog(new PictureChooserResult(PictureChooserDialogResult.Cancel, null));
		}
	}

	public class PictureChooserResult
	{
		public PictureChooserDialogResult DialogResult { get; private set; }
		public Stream PictureStream { get; private set; }

		public PictureChooserResult(PictureChooserDialogResult dialogResult, Stream pictureStream)
		{
			this.DialogResult = dialogResult;
			this.PictureStream = pictureStream;
		}
	}
}
