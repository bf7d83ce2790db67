using Android.Content;

namespace Trigger.Droid
{
    /// <summary>
    /// The user's settings and session, kept in one private preferences file. A missing key reads
    /// as an empty string, 0 or false.
    /// </summary>
    public static class SharedPreference
    {
        private const string PreferenceName = "TriggerPreference";

        private static ISharedPreferences Preferences(Context context)
        {
            return context.GetSharedPreferences(PreferenceName, FileCreationMode.Private);
        }

        public static string GetString(Context context, string key)
        {
            return Preferences(context).GetString(key, string.Empty);
        }

        public static int GetInt(Context context, string key)
        {
            return Preferences(context).GetInt(key, 0);
        }

        public static bool GetBoolean(Context context, string key)
        {
            return Preferences(context).GetBoolean(key, false);
        }

        public static void SetString(Context context, string key, string value)
        {
            Preferences(context).Edit().PutString(key, value).Apply();
        }

        public static void SetInt(Context context, string key, int value)
        {
            Preferences(context).Edit().PutInt(key, value).Apply();
        }

        public static void SetBoolean(Context context, string key, bool value)
        {
            Preferences(context).Edit().PutBoolean(key, value).Apply();
        }

        /// <summary>
        /// Removes every stored value except the device id, which outlives a session.
        /// </summary>
        public static void Clear(Context context)
        {
            var deviceId = GetString(context, SharedPreferenceKey.DeviceId);
            Preferences(context).Edit().Clear().PutString(SharedPreferenceKey.DeviceId, deviceId).Apply();
        }
    }
}
