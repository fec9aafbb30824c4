/*
 * Reads and writes per-user key/value preferences stored on the user entity, and derives a
 * location preference tied to the current machine. Every SavePreference overload funnels into the
 * four-argument version, with the user defaulting to the one given to Init and the category to an
 * empty string. Each save loads the user, updates or appends one preference, and commits straight
 * away.
 */
using System;
using System.Linq;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using System.Transactions;
using Jury.Infrastructure.CrossCutting.Utilities.OSVersion;

namespace Jury.Application.Custom
{
	/// <summary>
	/// Represents the offering of services related to User Preferences.
	/// </summary>
	public class UserPreferenceManagementService : IUserPreferenceManagementService
	{
		private IUserPreferenceRepository _userPreferenceRepository;
		private IUserRepository _userRepository;
		private ISettingRepository _settingRepository;
		long _loggedinUserId;

		public UserPreferenceManagementService(IUserPreferenceRepository userPreferenceRepository,
		IUserRepository userRepository,
		ISettingRepository settingRepository)
		{
			_userPreferenceRepository = userPreferenceRepository;
			_userRepository = userRepository;
			_settingRepository = settingRepository;
		}

		public void Init(long loggedinUserId)
		{
			_loggedinUserId = loggedinUserId;
			_userPreferenceRepository.Init(loggedinUserId);
			_userRepository.Init(loggedinUserId);
			_settingRepository.Init(loggedinUserId);
		}
 		
		public void SavePreference(string key, string value)
		{
			SavePreference(key, value, _loggedinUserId);
		}

		public void SavePreference(string key, string value, long userId)
		{
			SavePreference(key, value, "", userId);
		}

		public void SavePreference(string key, string value, string category)
		{
			SavePreference(key, value, category, _loggedinUserId);
		}


		/// <summary>
		/// Throws when the user does not exist. Keys are compared trimmed and case-insensitively,
		/// so saving "Theme" overwrites a stored " theme ". The stored key spelling is kept, but
		/// the value and category are replaced, which means the overloads without a category reset
		/// it to empty.
		/// </summary>
		public void SavePreference(string key, string value, string category, long userId )
        {
            User user = _userRepository.ById(userId);
            if (user == null)
                throw new Exception("Invalid User");

			bool added = false;
			foreach(UserPreference up in user.UserPreferences)
            {
                if ((key ?? "").Trim().ToLower() == (up.SettingKey ?? "").Trim().ToLower())
                {
					up.SettingValue = value;
					up.Category = category;
					added = true;
					break;
                }
            }

			if(!added)
            {
				UserPreference up = new UserPreference();
				up.UserId = user.Id;
				up.SettingKey = key;
				up.SettingValue = value;
				up.Category = category;
				user.UserPreferences.Add(up);
            }

			_userRepository.Modify(user);
			_userRepository.UnitofWork.Save();

		}

		public string GetPreference(string key)
		{
			return GetPreference(key, _loggedinUserId);
		}

		public string GetPreference(string key, long userId)
        {
			User user = _userRepository.ById(userId);
			if (user == null)
				throw new Exception("Invalid User");

			// Looking up the key is left to UserPreference.Retriever, which is given the user's
			// full preference list.
			UserPreference.Retriever r = new UserPreference.Retriever(user.UserPreferences.ToList());
			return r.GetPreference(key);
		}


		public string GetUserLocationPreference()
		{
			// The key joins this computer's name with "|Location", as in "WS1|Location", so each
			// user keeps a separate location for each machine.
			string location = GetPreference(OSVersionInfo.ComputerName() + "|Location");

			if(location.IsEmpty())
            {
				Setting.Retriever r = new Setting.Retriever(_settingRepository.GetAll());
														
				// If no preference exists and the settings define exactly one location, that
				// location is adopted and saved for next time; with several locations or none, the
				// empty value is returned.
				if (r.Locations.Count == 1)
				{
					location = r.Locations[0];
					SavePreference(OSVersionInfo.ComputerName() + "|Location", location);
				}

			}

			return location;
		}

		

		public void SaveUserLocationPreference(string value)
		{
			SavePreference(OSVersionInfo.ComputerName() + "|Location", value);
		}

	}
}
