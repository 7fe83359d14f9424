/*
 * Turns the callback-based Facebook LoginManager into a Task<string> that yields the access token
 * or null. PrepareLoginDialog must run first: it creates CallbackManager and registers the
 * callback that completes the current loginTask. RegisterView stores a support fragment or an
 * activity and enables CanShow. ShowLoginDialog then starts a fresh TaskCompletionSource and
 * launches login with the public_profile permission from the fragment if there is one, else from
 * the activity. Cancel and error both complete the task with null rather than faulting it.
 */
using IXTADOR.IxneLio.Shared;
using Android.Net;
using Android.OS;
using Android.Content;
using System.Collections.Generic;
using IXTADOR.IxneLio.Android.Common;
using Xamarin.Facebook;
using Java.Lang;
using Xamarin.Facebook.Login;
using System.Threading.Tasks;
using Xamarin.Facebook.AppLinks;
using Android.Runtime;
using Android.Support.V4.App;
using Android.App;

namespace IXTADOR.IxneLio.Android
{
	public class FacebookLoginService : IFacebookLoginService
	{
		FacebookCallback<LoginResult> callback;
		global::Android.Support.V4.App.Fragment fragment;
		Activity activity;
		TaskCompletionSource<string> loginTask;
		
		public ICallbackManager CallbackManager { get; set; }
		public bool CanShow { get; private set; }

		public System.Action HandleCancel { get; set; }
		public System.Action<FacebookException> HandleError { get; set; }

		public void PrepareLoginDialog()
		{
			CallbackManager = CallbackManagerFactory.Create();
			callback = new FacebookCallback<LoginResult>
			{
				HandleSuccess = loginResult =>
				{
					string token = null;
					// A missing or expired token gives null, the same result as cancel or error.
					if (loginResult != null && loginResult.AccessToken != null && !loginResult.AccessToken.IsExpired)
					{
						token = loginResult.AccessToken.Token;
					}

					// Completes whichever loginTask ShowLoginDialog created most recently, because
					// the lambda reads the field when it fires.
					loginTask.SetResult(token);
				},
				HandleCancel = () =>
				{
					loginTask.SetResult(null);
				},
				HandleError = (loginError) =>
				{
					loginTask.SetResult(null);
				}
			};

			LoginManager.Instance.RegisterCallback(CallbackManager, callback);
		}

		public Task<string> ShowLoginDialog()
		{
			// Replaced on every call. With no registered view no login starts, and the returned
			// task stays pending until a callback arrives.
			loginTask = new TaskCompletionSource<string>();
			// When both a fragment and an activity were registered, the fragment wins.
			if (CanShow && fragment != null)
			{
				LoginManager.Instance.LogInWithReadPermissions(fragment, new List<string>() { "public_profile" });
			}
			else if (CanShow && activity != null)
			{
				LoginManager.Instance.LogInWithReadPermissions(activity, new List<string>() { "public_profile" });
			}
			
			return loginTask.Task;
		}

		/// <summary>
		/// Types other than a support Fragment or an Activity are ignored. A later registration of
		/// the other kind does not clear the earlier one.
		/// </summary>
		public void RegisterView<T>(T view)
		{
			if (view is global::Android.Support.V4.App.Fragment)
			{
				fragment = view as global::Android.Support.V4.App.Fragment;
				if (fragment != null)
				{
					try
					{
						CanShow = true;
					}
					catch (System.Exception e)
					{
						Log.LogException(e);
					}
				}
			}
			else if (view is Activity)
			{
				activity = view as Activity;
				if (activity != null)
				{
					try
					{
						CanShow = true;
					}
					catch (System.Exception e)
					{
						Log.LogException(e);
					}
				}
			}
		}

		public void Logout()
		{
			LoginManager.Instance.LogOut();
		}

		public delegate void LoginCallback(int requestCode, int resultCode, Intent data);

		/// <summary>
		/// Adapts the Java IFacebookCallback to .NET delegates. OnSuccess converts the Java object
		/// with JavaCast to TResult before invoking HandleSuccess, and unset delegates are skipped.
		/// </summary>
		public class FacebookCallback<TResult> : Object, IFacebookCallback where TResult : Object
		{
			public System.Action HandleCancel { get; set; }
			public System.Action<FacebookException> HandleError { get; set; }
			public System.Action<TResult> HandleSuccess { get; set; }

			public void OnCancel()
			{
				HandleCancel?.Invoke();
			}

			public void OnError(FacebookException error)
			{
				HandleError?.Invoke(error);
			}

			public void OnSuccess(Object result)
			{
				HandleSuccess?.Invoke(result.JavaCast<TResult>());
			}
		}
	}
}
