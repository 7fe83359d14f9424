namespace IXTADOR.IxneLio.Shared.Extensions
{
	using System;
	using System.Linq;
	using System.Reflection;

	/// <summary>
	/// Returns the first attribute of type T on the type, or default(T) when there is none.
	/// </summary>
	public static class TypeExtensions
	{
		/// <summary>
		/// Gets a custom, user-defined attribute for the specified member
		/// </summary>
		/// <param name="type">The class type to retreive the attribute from</param>
		/// <returns>The first occurence of the attribute of type <typeparamref name="T"/>, if any; otherwise, null</returns>		
		public static T GetCustomAttribute<T>(this Type type)
		{
			var attributes = type.GetTypeInfo().GetCustomAttributes();
			foreach (var attribute in attributes.OfType<T>())
			{
				if (attribute != null)
					return attribute;
			}
			return default(T);
		}
	}
}
