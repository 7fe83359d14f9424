/*
 * Identifies a dialog callback by three strings: the target view model's Id, the full name of its
 * runtime type, and the text of the called method's signature. FromExpression builds one from an
 * expression tree that calls an instance method on a BaseViewModel. ToString joins the three parts
 * with '|' and Parse splits them back, so a descriptor can be carried as a single string and
 * compared by value later.
 */
using System;
using System.Linq.Expressions;

namespace IXTADOR.IxneLio.Shared.ViewModels.Base
{
    public class DialogCallbackDescriptor : IEquatable<DialogCallbackDescriptor>
    {
        public readonly string TargetId;

        public readonly string TargetType;

        public readonly string TargetMethodName;

        /// <summary>
        /// Accepts a lambda whose body is a method call, or a bare method call. Anything else
        /// throws InvalidOperationException, as does a static call or a call whose instance is not
        /// a constant expression.
        /// </summary>
        public static DialogCallbackDescriptor FromExpression(Expression callbackExpression)
        {
            MethodCallExpression call;

            if (callbackExpression is LambdaExpression)
            {
                call = (callbackExpression as LambdaExpression).Body as MethodCallExpression;
            }
            else
            {
                call = callbackExpression as MethodCallExpression;
            }

            if (call == null)
            {
                throw new InvalidOperationException();
            }

            var constExpr = call.Object as ConstantExpression;
            if (constExpr == null)
            {
                throw new InvalidOperationException();
            }

            // The constant must be a BaseViewModel. Its Id and its runtime type, not the declared
            // type, are what get recorded.
            var target = constExpr.Value as BaseViewModel;
            if (target == null)
            {
                throw new InvalidOperationException(
                    String.Format("Callback target should be a view model derived from {0}", typeof(BaseViewModel)));
            }

            // MethodInfo.ToString includes the return type, the name and the parameter types, so
            // overloads of one name give different descriptors.
            return new DialogCallbackDescriptor(target.Id, target.GetType().FullName, call.Method.ToString());
        }

        /// <summary>
        /// Reads the ToString form, so "a|b|c" gives TargetId a, TargetType b and TargetMethodName
        /// c. A string with fewer than three parts throws IndexOutOfRangeException, and any parts
        /// after the third are dropped.
        /// </summary>
        public static DialogCallbackDescriptor Parse(string value)
        {
            var splits = value.Split('|');
            return new DialogCallbackDescriptor(splits[0], splits[1], splits[2]);
        }

        /// <summary>
        /// All three parts are empty, so ToString gives "||", and Parse turns that back into an
        /// equal descriptor.
        /// </summary>
        public DialogCallbackDescriptor()
            : this(String.Empty, String.Empty, String.Empty)
        {
        }

        public DialogCallbackDescriptor(string targetId, string targetType, string targetMethodName)
        {
            this.TargetType = targetType;
            this.TargetMethodName = targetMethodName;
            this.TargetId = targetId;
        }

        public override string ToString()
        {
            return TargetId + '|' + TargetType + '|' + TargetMethodName;
        }

        public bool Equals(DialogCallbackDescriptor other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Compares all three parts ordinally and case-sensitively. A null part equals only
            // another null.
            return String.Equals(TargetId, other.TargetId) && String.Equals(TargetType, other.TargetType) && String.Equals(TargetMethodName, other.TargetMethodName);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The exact type must match, so an instance of a derived class never equals a base
            // instance with the same parts.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            return Equals((DialogCallbackDescriptor)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplying by 397 and xoring spreads each part's hash, and a null part adds 0.
                // Unchecked lets the product wrap around instead of throwing on overflow.
                int hashCode = (TargetId != null ? TargetId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (TargetType != null ? TargetType.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (TargetMethodName != null ? TargetMethodName.GetHashCode() : 0);
                return hashCode;
            }
        }

        public static bool operator ==(DialogCallbackDescriptor left, DialogCallbackDescriptor right)
        {
            // object.Equals handles the both-null and one-null cases before it calls the virtual
            // Equals.
            return Equals(left, right);
        }

        public static bool operator !=(DialogCallbackDescriptor left, DialogCallbackDescriptor right)
        {
            return !Equals(left, right);
        }
    }
}
