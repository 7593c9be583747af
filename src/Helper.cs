/*
 * Keeps the signed-in user, as JSON, and the chosen language in Application.Current.Properties,
 * and applies a language to thread cultures and AppResources; saving a language does not apply it.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading;
using CalmeTix.Resx;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace CalmeTix
{
    public static class Helper
    {
        /// <summary>
        /// The server's numeric user type; SignIn casts it to this.
        /// </summary>
        public enum ENTITY_TYPE
        {
            STUDENT = 2,
            TEACHER = 3,
            ADMIN = 4
        }

        const string CurrentUserKey = "CurrentUser";
        const string LanguageKey = "Language";

        public static CurrentUser GetCurrentUser()
        {
            // Returns null when nothing is saved; a stored value that isn't a string makes the
            // cast throw.
            return Application.Current.Properties.TryGetValue(CurrentUserKey, out object json)
                ? JsonConvert.DeserializeObject<CurrentUser>((string)json)
                : null;
        }

        public static void SaveCurrentUser(CurrentUser user)
        {
            Application.Current.Properties[CurrentUserKey] = JsonConvert.SerializeObject(user);
            // Saving is started but not awaited, so this returns before the save completes.
            Application.Current.SavePropertiesAsync();
        }

        /// <summary>
        /// "en" or "ar"; "en" when none is saved.
        /// </summary>
        public static string GetLanguagePreferred()
        {
            return Application.Current.Properties.TryGetValue(LanguageKey, out object lang) ? (string)lang : "en";
        }

        public static void SaveLanguagePreferred(string lang)
        {
            Application.Current.Properties[LanguageKey] = lang;
            Application.Current.SavePropertiesAsync();
        }

        public static void SetCulture(string lang)
        {
            // An unknown culture name makes this throw before anything changes; otherwise the
            // current thread, the defaults for new threads and AppResources all take the culture.
            var culture = new CultureInfo(lang);
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = culture;
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = culture;
            AppResources.Culture = culture;
        }

        public static bool IsArabic()
        {
            // Only exactly "ar" counts; "AR" does not.
            return GetLanguagePreferred() == "ar";
        }

        public static bool IsValidEmail(string email)
        {
            return email != null && Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }
    }
}
