// Stands in for MvvmCross 3 binding core (Cirrious.MvvmCross.Binding.BindingContext): bindings described in
// code, e.g. set.Bind(view).For(v => v.Value).To(vm => vm.Value).Apply().
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Converters;
using Cirrious.CrossCore.Exceptions;
using Cirrious.MvvmCross.Binding.Binders;
using Cirrious.MvvmCross.Binding.Bindings;

namespace Cirrious.MvvmCross.Binding.BindingContext
{
    public abstract class MvxFluentBindingDescriptionBase
    {
        private readonly IMvxBindingContextOwner _owner;
        private readonly object _target;
        private bool _applied;

        protected MvxFluentBindingDescriptionBase(IMvxBindingContextOwner owner, object target)
        {
            _owner = owner;
            _target = target;
        }

        protected MvxBindingDescription Description { get; } = new MvxBindingDescription { SourcePath = string.Empty };

        /// <summary>Builds the binding on the owner's current data context and registers it with the owner.</summary>
        public void Apply()
        {
            if (_applied)
                return;
            _applied = true;
            // A description with no For throws here, whereas MvvmCross falls back to the default
            // binding property registered for the target's type.
            if (string.IsNullOrEmpty(Description.TargetName))
                throw new MvxException("Binding on {0} has no target (call For)", _target?.GetType().Name);
            // This stub constructs MvxFullBinding directly, not through the IMvxBinder registered
            // in IoC as MvvmCross does, so a replaced binder is never used by fluent bindings.
            var binding = new MvxFullBinding(_owner.BindingContext?.DataContext, _target, Description);
            _owner.BindingContext.RegisterBinding(_target, binding);
        }
    }

    public class MvxFluentBindingDescription<TTarget, TSource> : MvxFluentBindingDescriptionBase where TTarget : class
    {
        public MvxFluentBindingDescription(IMvxBindingContextOwner owner, TTarget target) : base(owner, target)
        {
        }

        public MvxFluentBindingDescription<TTarget, TSource> For(string targetPropertyName)
        {
            Description.TargetName = targetPropertyName;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> For(Expression<Func<TTarget, object>> targetPropertyPath)
            => For(MvxPathBuilder.PathOf(targetPropertyPath));

        public MvxFluentBindingDescription<TTarget, TSource> To(string sourcePropertyPath)
        {
            Description.SourcePath = sourcePropertyPath;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> To(Expression<Func<TSource, object>> sourcePropertyPath)
            => To(MvxPathBuilder.PathOf(sourcePropertyPath));

        public MvxFluentBindingDescription<TTarget, TSource> Mode(MvxBindingMode mode)
        {
            Description.Mode = mode;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> OneWay() => Mode(MvxBindingMode.OneWay);

        public MvxFluentBindingDescription<TTarget, TSource> TwoWay() => Mode(MvxBindingMode.TwoWay);

        public MvxFluentBindingDescription<TTarget, TSource> OneTime() => Mode(MvxBindingMode.OneTime);

        public MvxFluentBindingDescription<TTarget, TSource> WithConversion(IMvxValueConverter converter, object converterParameter = null)
        {
            Description.Converter = converter;
            Description.ConverterParameter = converterParameter;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> WithConversion(string converterName, object converterParameter = null)
        {
            var converter = Mvx.TryResolve<IMvxValueConverterLookup>(out var lookup) ? lookup.Find(converterName) : null;
            if (converter == null)
                MvxBindingTrace.Warning("Value converter {0} not found", converterName);
            return WithConversion(converter, converterParameter);
        }

        public MvxFluentBindingDescription<TTarget, TSource> WithFallback(object fallback)
        {
            Description.FallbackValue = fallback;
            return this;
        }
    }

    /// <summary>Collects descriptions; Apply builds those not applied yet.</summary>
    public class MvxFluentBindingDescriptionSet<TOwningTarget, TSource> where TOwningTarget : class, IMvxBindingContextOwner
    {
        private readonly TOwningTarget _owner;
        private readonly List<MvxFluentBindingDescriptionBase> _descriptions = new List<MvxFluentBindingDescriptionBase>();

        public MvxFluentBindingDescriptionSet(TOwningTarget owner)
        {
            _owner = owner;
        }

        public MvxFluentBindingDescription<TChildTarget, TSource> Bind<TChildTarget>(TChildTarget childTarget) where TChildTarget : class
        {
            var description = new MvxFluentBindingDescription<TChildTarget, TSource>(_owner, childTarget);
            _descriptions.Add(description);
            return description;
        }

        public void Apply()
        {
            foreach (var description in _descriptions)
                description.Apply();
            _descriptions.Clear();
        }
    }

    public static class MvxPathBuilder
    {
        /// <summary>"A.B[2].C" for an expression such as x =&gt; x.A.B[2].C.</summary>
        public static string PathOf(LambdaExpression expression)
        {
            var parts = new List<string>();
            var node = expression.Body;
            while (true)
            {
                if (node is UnaryExpression unary && (unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked))
                    node = unary.Operand;
                else if (node is MemberExpression member)
                {
                    parts.Insert(0, "." + member.Member.Name);
                    node = member.Expression;
                }
                else if (node is MethodCallExpression call && call.Method.Name == "get_Item" && call.Arguments.Count == 1)
                {
                    parts.Insert(0, "[" + Expression.Lambda(call.Arguments[0]).Compile().DynamicInvoke() + "]");
                    node = call.Object;
                }
                else if (node is BinaryExpression index && index.NodeType == ExpressionType.ArrayIndex)
                {
                    parts.Insert(0, "[" + Expression.Lambda(index.Right).Compile().DynamicInvoke() + "]");
                    node = index.Left;
                }
                else if (node is ParameterExpression || node == null)
                    break;
                else
                    throw new ArgumentException("Binding path must be made of properties and indexers: " + expression);
            }
            return string.Concat(parts).TrimStart('.');
        }
    }
}
