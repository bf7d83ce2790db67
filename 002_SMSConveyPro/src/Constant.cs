using System.IO;

namespace SMSConveyPro.Constants
{
    public class Constant
    {
        /// <summary>
        /// The rule database, in the app's own files folder.
        /// </summary>
        public static string DBPath => Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "SMSConvey.db3");
    }
}
