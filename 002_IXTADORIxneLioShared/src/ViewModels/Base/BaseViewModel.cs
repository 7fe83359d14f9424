/*
 * Base for MvvmCross view models that gives each instance an id, a back command, a progress
 * indicator and translations. Dialog callbacks registered before Start are queued and registered
 * once Start runs. Public properties marked ViewModelState are written to and read from the state
 * bundle as strings through reflection. ShowDialog passes a callback descriptor to the dialog
 * through the navigation bundle. InvokeService runs a service call under the progress indicator
 * and turns each failure type into a log entry, an optional alert and a default or false result.
 */
using System;
using System.Collections.Generic;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Platform;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Plugins;
using Cirrious.MvvmCross.Plugins.WebBrowser;
using System.Linq.Expressions;
using System.Windows.Input;
using System.Linq;
using System.Reflection;
using System.Globalization;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using IXTADOR.IxneLio.Shared.Services.Localization;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.Services.InAppBilling;

namespace IXTADOR.IxneLio.Shared.ViewModels.Base
{	
	public class BaseViewModel : MvxViewModel
	{
		/// <summary>
		/// Holds the registrations returned by dialogService.RegisterCallback.
		/// </summary>
		readonly List<object> callbacks = new List<object>();
		protected readonly IDialogCallbackService dialogService;
		protected readonly IAuthenticationContext AuthenticationContext;

		protected readonly IResourceHandler Resources = Mvx.GetSingleton<IResourceHandler>();
		protected readonly Configuration configuration = Mvx.Resolve<Configuration>();
		/// <summary>
		/// Until Start sets this flag, RegisterCallback queues its work in startableActions instead
		/// of registering at once.
		/// </summary>
		private bool started;
		private readonly List<Action> startableActions = new List<Action>();

		/// <summary>
		/// A fresh GUID per instance, saved with the state, so ContainsViewModelId still matches
		/// after the view model is restored.
		/// </summary>
		[ViewModelState]
		public string Id { get; protected set; }

		private readonly MvxCommand goBack;
		protected IList<BaseViewModel> ChildViewModelList { get; set; }
		public ICommand GoBack { get { return goBack; } }
	
		protected ProgressIndicator progress = new ProgressIndicator();
		public IProgressIndicator Progress { get { return progress; } }

		public SettingsItemsTranslations Translations { get; private set; }

		public BaseViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext)
		{
			Id = Guid.NewGuid().ToString();
			this.dialogService = dialogService;
			AuthenticationContext = authenticationContext;
			goBack = new Command(OnGoBack);
			ChildViewModelList = new List<BaseViewModel>();
			Translations = new SettingsItemsTranslations(Resources);
		}

		/// <summary>
		/// Set when the screen is left with the back button, before it closes.
		/// </summary>
		public bool BackButtonClicked { get; protected set; }

		public virtual void OnGoBack()
		{
			// Set before Close so that code running while the screen closes can tell a back-button
			// exit from other closes.
			BackButtonClicked = true;
			Close(this);
		}

		/// <summary>
		/// Starts a page that its parent built, rather than navigation, when the page is first
		/// shown.
		/// </summary>
		public virtual Task BindAsync()
		{
			Start();
			return Task.FromResult(true);
		}

		public void RegisterCallback<T>(Expression<Action<T>> callback)
		{
			if (started)
				callbacks.Add(dialogService.RegisterCallback(callback));
			else
				startableActions.Add(() => callbacks.Add(dialogService.RegisterCallback(callback)));
		}

		public override void Start()
		{
			// Set before the queued actions run, so a registration made from inside one of them
			// goes straight to the service rather than into the list being enumerated. Clearing
			// the list stops a second Start from registering again.
			started = true;
			foreach (Action action in startableActions)
				action.Invoke();
			startableActions.Clear();
			base.Start();
		}

		protected override void SaveStateToBundle(IMvxBundle bundle)
		{
			// Only public instance properties carrying the attribute are saved. Null values are
			// left out of the bundle, so ReloadFromBundle leaves those properties untouched.
			foreach (PropertyInfo property in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				var viewModelStateAttribute = property.GetCustomAttribute<ViewModelStateAttribute>();
				if (viewModelStateAttribute == null)
					continue;

				var value = property.GetValue(this);
				if (value == null)
					continue;

				// A converter named in the attribute takes precedence over every type check below.
				if (viewModelStateAttribute.ConverterType != null)
				{
					var converter = (IViewModelStateConverter)Activator.CreateInstance(viewModelStateAttribute.ConverterType);
					bundle.Data[property.Name] = converter.ConvertToString(value);
				}
				else if (value is string)
					bundle.Data[property.Name] = (string)value;
				else if (value is bool)
					bundle.Data[property.Name] = value.ToString();
				else if (property.PropertyType == typeof(int?))
				{
					if (((int?)value).HasValue)
						bundle.Data[property.Name] = value.ToString();
					else
						bundle.Data[property.Name] = string.Empty;
				}
				else if (value is int)
					bundle.Data[property.Name] = value.ToString();
				else if (value is float)
					bundle.Data[property.Name] = value.ToString();
				else if (value is DateTime)
					bundle.Data[property.Name] = Convert.ToString(((DateTime)value).Ticks, CultureInfo.InvariantCulture);
				else
					bundle.Data[property.Name] = Convert.ToString(value, CultureInfo.InvariantCulture);
			}

			base.SaveStateToBundle(bundle);
		}

		protected override void ReloadFromBundle(IMvxBundle state)
		{
			foreach (PropertyInfo property in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				var viewModelStateAttribute = property.GetCustomAttribute<ViewModelStateAttribute>();
				if (viewModelStateAttribute == null)
					continue;

				string value;
				// A missing key or a null value leaves the property as constructed. A value that
				// fails to parse throws and stops the reload.
				if (!state.Data.TryGetValue(property.Name, out value))
					continue;

				if (value == null)
					continue;

				if (viewModelStateAttribute.ConverterType != null)
				{
					var converter = (IViewModelStateConverter)Activator.CreateInstance(viewModelStateAttribute.ConverterType);
					property.SetValue(this, converter.ConvertFromString(value));
				}
				else if (property.PropertyType == typeof(DateTime))
					property.SetValue(this, new DateTime(Convert.ToInt64(value)));
				else if (property.PropertyType == typeof(bool))
					property.SetValue(this, Boolean.Parse(value));
				else if (property.PropertyType == typeof(float))
					property.SetValue(this, float.Parse(value));
				else if (property.PropertyType == typeof(int))
					property.SetValue(this, int.Parse(value));
				else if (property.PropertyType == typeof(int?))
					property.SetValue(this, !value.IsNullOrEmpty() ? (int?)int.Parse(value) : null);
				else if (typeof(Enum).IsAssignableFrom(property.PropertyType))
					property.SetValue(this, Enum.Parse(property.PropertyType, value));
				else
					property.SetValue(this, Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture));
			}

			base.ReloadFromBundle(state);
		}
			
		public bool ShowDialog<TViewModel, TResult>(Expression<Action<TResult>> callback, MvxBundle parameters = null, MvxBundle presentation = null)
			where TViewModel : IMvxViewModel
		{
			parameters = parameters ?? new MvxBundle();
			// Stored as text under the key that BaseDialogViewModel.InitFromBundle reads.
			// BaseDialogViewModel<object> is used only to reach the constant, which is the same
			// for every TResult. A bundle passed in is changed in place.
			parameters.Data[BaseDialogViewModel<object>.DialogCallbackParameterKey] = DialogCallbackDescriptor.FromExpression(callback.Body).ToString();

			return ShowViewModel<TViewModel>(parameters, presentation);
		}


		public bool ShowDialog<TViewModel, TResult>(Expression<Action<TResult>> callback,object objectParameters, MvxBundle parameters=null, MvxBundle presentation = null)
			where TViewModel : IMvxViewModel
		{
			// The object's properties become the bundle entries through ToSimplePropertyDictionary
			// before the descriptor is added.
			return ShowDialog<TViewModel, TResult>(callback, new MvxBundle(objectParameters.ToSimplePropertyDictionary()),presentation);
		}


		protected void ShowWebPage(string webPage)
		{
			var browser = Mvx.Resolve<IMvxWebBrowserTask>();
			browser.ShowWebPage(webPage);
		}

		public bool ShowViewModel<TViewModel>(MvxBundle parameters) where TViewModel : IMvxViewModel
		{
			return ShowViewModel<TViewModel>(parameters, null);
		}

		public void CloseAll()
		{
			ChangePresentation(new CloseAllPresentationHint());
		}

		public object Context { get; set; }

		/// <summary>
		/// The progress scope wraps the await, so the indicator ends whether the action completes
		/// or throws. Every caught failure returns default(T), so a caller cannot tell a failure
		/// from a call that returned the default. The specific exceptions must stay before the
		/// Exception catch.
		/// </summary>
		protected async Task<T> InvokeService<T>(Func<Task<T>> action, bool ignoreError = false)
		{
			try
			{
				using (progress.Begin())
				{
					return await action();
				}
			}
			catch (NetworkFailException exception)
			{
				// With ignoreError a network failure is neither logged nor shown.
				if (ignoreError)
					return default(T);
				Log.Error(exception, "Service Operation Failed: {0}", exception.Message);
				this.ShowAlert(exception.Message);
				return default(T);
			}
			catch (UserUnauthorizedException exception)
			{
				// With a signed-in user, an unauthorized error signs them out and shows an alert
				// even when ignoreError is set. Without a user it is only logged.
				if (AuthenticationContext.User != null)
				{
					Log.Error(exception, "Service Operation Failed: {0}", exception.Message);
					AuthenticationContext.SignOut();
					this.ShowAlert(exception.Message);
				}
				else
				{
					Log.Error(exception, "Service Operation Failed, User is null: {0}", exception.Message);
				}

				return default(T);
			}
			catch (ServiceOperationFailedException ex)
			{
				Log.Error(ex, "Service Operation Failed: {0}", ex.Message);
				if (!ignoreError)
					this.ShowAlert(ex.Message);
				return default(T);
			}
			catch (BillingExceptionBase ex)
			{
				// Billing errors always show an alert, whatever ignoreError says.
				Log.Error(ex, "Billing Error: {0}", ex.Message);
				this.ShowAlert(new Literal("_Identity", ex.Message));
				return default(T);
			}
			catch (Exception ex)
			{
				Log.Error(ex, "Service Operation Failed");
				if (!ignoreError)
					this.ShowAlert(new Literal("UndefinedError",ex.Message));
				return default(T);
			}
		}


		/// <summary>
		/// Handles failures like the generic overload and returns true on success and false on any
		/// caught failure. It adds an AggregateException branch.
		/// </summary>
		protected async Task<bool> InvokeService(Func<Task> action, bool ignoreError = false)
		{
			try
			{
				using (progress.Begin())
				{
					await action();
					return true;
				}
			}
			catch (NetworkFailException exception)
			{
				if (!ignoreError)
				{
					Log.Error(exception, "Service Operation Failed: {0}", exception.Message);
					this.ShowAlert(exception.Message);
				}
				return false;
			}
			catch (UserUnauthorizedException exception)
			{
				if (AuthenticationContext.User != null)
				{
					Log.Error(exception, "Service Operation Failed: {0}", exception.Message);
					AuthenticationContext.SignOut();
					this.ShowAlert(exception.Message);
				}
				else
				{
					Log.Error(exception, "Service Operation Failed, User is null: {0}", exception.Message);
				}
				return false;
			}
			catch (ServiceOperationFailedException ex)
			{
				Log.Error(ex, "Service Operation Failed: {0}", ex.Message);
				if (!ignoreError)
					this.ShowAlert(ex.Message);
				return false;
			}
			catch (AggregateException aggregateException)
			{
				// Only the first inner exception is checked, and if it is a
				// ServiceOperationFailedException its own message is shown.
				var exception = aggregateException.InnerExceptions.FirstOrDefault() as ServiceOperationFailedException;
				if (exception != null)
				{
					Log.Error(aggregateException, "Service Operation Failed: {0}", aggregateException.Message);
					if (!ignoreError)
						this.ShowAlert(exception.Message);
					return false;
				}
				else
				{
					Log.Error(aggregateException, "Service Operation Failed: {0}", aggregateException.Message);
					if (!ignoreError)
						this.ShowAlert(new Literal("UndefinedError", aggregateException.Message));
					return false;
				}
			}
			catch (BillingExceptionBase ex)
			{
				Log.Error(ex, "Billing Error: {0}", ex.Message);
				this.ShowAlert(new Literal("_Identity", ex.Message));
				return false;
			}
			catch (Exception ex)
			{
				Log.Error(ex, "Service Operation Failed: {0}", ex.Message);
				if (!ignoreError)
					this.ShowAlert(new Literal("UndefinedError", ex.Message));
				return false;
			}
		}

		public Literal Title { get; set; }
		public virtual void Dispose()
		{

		}

		/// <summary>
		/// Depth-first: true if this id matches or any child, at any depth, contains it.
		/// </summary>
		public bool ContainsViewModelId(string viewModelId)
		{
			var result = Id == viewModelId;
			if (result)
				return true;
			result = ChildViewModelList.Any(vm => vm.ContainsViewModelId(viewModelId));
			return result;
		}
	}
}
