// Stands in for MvvmCross 3 for Android (Cirrious.MvvmCross.Binding.Droid.BindingContext): a binding context
// that inflates layouts and binds their MvxBind attributes to its data context.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Binders;

namespace Cirrious.MvvmCross.Binding.Droid.BindingContext
{
    public interface IMvxLayoutInflater
    {
        LayoutInflater LayoutInflater { get; }
    }

    /// <summary>Hands out a layout inflater, made when first asked for (a fragment has its activity only once attached).</summary>
    public class MvxLayoutInflater : IMvxLayoutInflater
    {
        private readonly Func<LayoutInflater> _source;

        public MvxLayoutInflater(LayoutInflater inflater) : this(() => inflater)
        {
        }

        public MvxLayoutInflater(Func<LayoutInflater> source)
        {
            _source = source;
        }

        public LayoutInflater LayoutInflater => _source();
    }

    public interface IMvxAndroidBindingContext : IMvxBindingContext
    {
        IMvxLayoutInflater LayoutInflater { get; set; }
        View BindingInflate(int resourceId, ViewGroup viewGroup);
        View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot);
    }

    public class MvxAndroidBindingContext : MvxBindingContext, IMvxAndroidBindingContext
    {
        private readonly Context _context;

        public MvxAndroidBindingContext(Context context, IMvxLayoutInflater layoutInflater, object source = null)
            : base(source)
        {
            _context = context;
            LayoutInflater = layoutInflater;
        }

        public IMvxLayoutInflater LayoutInflater { get; set; }

        protected Context Context => _context ?? LayoutInflater?.LayoutInflater?.Context;

        public View BindingInflate(int resourceId, ViewGroup viewGroup)
            => BindingInflate(resourceId, viewGroup, viewGroup != null);

        /// <summary>Reads the layout, binds each view's MvxBind to this context and returns the root (or the parent when attached).</summary>
        public virtual View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot)
        {
            using (MvxAndroidBindingContextHelpers.Push(this))
                return MvxLayoutReader.Inflate(Context, resourceId, viewGroup, attachToRoot, this);
        }
    }

    /// <summary>The binding context whose layout is being inflated, for views and adapters made during it.</summary>
    public static class MvxAndroidBindingContextHelpers
    {
        [ThreadStatic] private static Stack<IMvxAndroidBindingContext> _current;

        public static IMvxAndroidBindingContext Current()
            => _current != null && _current.Count > 0 ? _current.Peek() : null;

        public static IDisposable Push(IMvxAndroidBindingContext context)
        {
            (_current ??= new Stack<IMvxAndroidBindingContext>()).Push(context);
            return new Popper();
        }

        private sealed class Popper : IDisposable
        {
            private bool _done;

            public void Dispose()
            {
                if (_done)
                    return;
                _done = true;
                _current.Pop();
            }
        }
    }

    public static class MvxAndroidBindingContextOwnerExtensions
    {
        /// <summary>Inflates through the owner's Android binding context.</summary>
        public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup viewGroup)
            => ((IMvxAndroidBindingContext)owner.BindingContext).BindingInflate(resourceId, viewGroup);

        public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup viewGroup, bool attachToRoot)
            => ((IMvxAndroidBindingContext)owner.BindingContext).BindingInflate(resourceId, viewGroup, attachToRoot);
    }
}
