/*
 * Declares string preferences read and saved by key, with overloads that add a category or an
 * explicit user id, plus dedicated location-preference accessors.
 */
namespace Jury.Application.Custom
{
    public interface IUserPreferenceManagementService
    {
        void Init(long loggedinUserId);

        void SavePreference(string key, string value);
        void SavePreference(string key, string value, string category);
        string GetPreference(string key);

        string GetUserLocationPreference();
        void SaveUserLocationPreference(string value);

        void SavePreference(string key, string value, long userId);
        string GetPreference(string key, long userId);
    }
}
