/*
 * An attribute that carries an optional message resource key; the parameterless form sets the key
 * to an empty string, and TypeExtensions.GetCustomAttribute can read it back from a type.
 */
namespace IXTADOR.IxneLio.Shared.Navigation
{
	using System;

	public class InternetConnectionRequiredAttribute : Attribute
	{
		public String MessageResourceKey { get; set; }

		public InternetConnectionRequiredAttribute()
			: this("")
		{
		}

		public InternetConnectionRequiredAttribute(String messageResourceKey)
		{
			MessageResourceKey = messageResourceKey;
		}
	}
}
