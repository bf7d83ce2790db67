using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.Content;
using SQLite;

namespace Trigger.Droid
{
    public static class LoginRoute
    {
        /// <summary>
        /// Forgets the session and every locally stored row, then opens the sign-in screen as a
        /// new task, so back cannot return to the signed-in screens.
        /// </summary>
        public static async Task GoToLogin(Context context)
        {
            SharedPreference.Clear(context);
            var tableNames = typeof(DbSqliteAsync).Assembly.GetTypes()
                .Select(type => type.GetCustomAttribute<TableAttribute>()?.Name)
                .Where(name => name != null)
                .Distinct();
            foreach (var tableName in tableNames)
            {
                await App.Database.ClearTable(tableName);
            }
            var intent = new Intent(context, typeof(LoginActivity));
            intent.SetFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);
            context.StartActivity(intent);
        }
    }
}
