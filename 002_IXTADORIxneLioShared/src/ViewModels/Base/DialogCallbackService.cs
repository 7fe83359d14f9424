/*
 * Keeps compiled dialog callbacks keyed by a descriptor built from their expression, holding each
 * only through a weak reference. RegisterCallback returns the compiled delegate, and something
 * else must keep that delegate referenced, or it may be collected before InvokeCallback runs it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace IXTADOR.IxneLio.Shared.ViewModels.Base
{
	public class DialogCallbackService : IDialogCallbackService
	{
		private readonly Dictionary<DialogCallbackDescriptor, WeakReference> callbacksLookup =
			new Dictionary<DialogCallbackDescriptor, WeakReference>();

		public object RegisterCallback<T>(Expression<Action<T>> callback)
		{
			// Dead entries are pruned on each registration, so the dictionary only grows with
			// callbacks that are still alive.
			foreach (var entry in callbacksLookup.ToList())
			{
				if (!entry.Value.IsAlive)
					callbacksLookup.Remove(entry.Key);
			}

			var compiledCallback = callback.Compile();
			var key = DialogCallbackDescriptor.FromExpression(callback);
			callbacksLookup[key] = new WeakReference(compiledCallback);
			return compiledCallback;
		}

		public void InvokeCallback(DialogCallbackDescriptor callbackDescriptor, object result)
		{
			// The indexer throws KeyNotFoundException for a descriptor that was never registered
			// or was pruned.
			var weakReference = callbacksLookup[callbackDescriptor];
			var runnableCallback = weakReference.Target as Delegate;
			if (runnableCallback != null)
				runnableCallback.DynamicInvoke(result);
		}
	}
}
