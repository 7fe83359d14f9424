/*
 * Holds profile fields in memory while a user registers, each under its own string key. Passing
 * null to a setter removes the field, so a getter returns null both for a field that was never set
 * and for one that was cleared. Clear drops every field at once.
 */
using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.ViewModels;
using IXTADOR.IxneLio.Shared.ViewModels.Base;


namespace IXTADOR.IxneLio.Shared.Storage
{
	public class TempUserStorage : ITempUserStorage
	{
		const string emailKey = "KeyProfileEmail";
		const string nicknameKey = "KeyProfileNickname";
		const string passwordKey = "KeyProfilePassword";
		const string countryKey = "KeyProfileCountry";
		const string yearKey = "KeyProfileYear";
		const string genderKey = "KeyProfileGender";
		readonly Dictionary<string, string> Storage;

		public TempUserStorage()
		{
			Storage = new Dictionary<string, string>();
		}

		/// <summary>
		/// TryGetValue avoids the KeyNotFoundException that the indexer would throw for a field
		/// that was never set.
		/// </summary>
		string GetKeyOrNull(string key)
		{
			string val;
			if (!Storage.TryGetValue(key, out val))
			{
				return null;
			}
			return val;
		}

		/// <summary>
		/// Removing on null keeps "no value" as one state: the dictionary never holds a key with a
		/// null value. A non-null value overwrites or adds.
		/// </summary>
		void SetOrRemove(string key, string value)
		{
			if (value == null)
			{
				Storage.Remove(key);
			}
			else if (Storage.ContainsKey(key))
			{
				Storage[key] = value;
			}
			else
			{
				Storage.Add(key, value);
			}
		}

		public void SetEmail(string email)
		{
			SetOrRemove(emailKey, email);
		}

		public void SetNickname(string nickname)
		{
			SetOrRemove(nicknameKey, nickname);
		}

		public void SetPassword(string password)
		{
			SetOrRemove(passwordKey, password);
		}

		public void SetGender(string gender)
		{
			SetOrRemove(genderKey, gender);
		}

		public void SetYear(string year)
		{
			SetOrRemove(yearKey, year);
		}

		public void SetCountry(string country)
		{
			SetOrRemove(countryKey, country);
		}

		public string GetEmail()
		{
			return GetKeyOrNull(emailKey);
		}

		public string GetNickname()
		{
			return GetKeyOrNull(nicknameKey);
		}

		public string GetPassword()
		{
			return GetKeyOrNull(passwordKey);
		}

		public string GetGender()
		{
			return GetKeyOrNull(genderKey);
		}

		public string GetYear()
		{
			return GetKeyOrNull(yearKey);
		}

		public string GetCountry()
		{
			return GetKeyOrNull(countryKey);
		}

		public void Clear()
		{
			// Empties every field together, including the password, so the next registration
			// starts blank.
			Storage.Clear();
		}
	}
}
