/*
 * Always returns a new DEVEnvironment, so every caller gets development settings.
 */
namespace Trigger
{
    public class CurrentEnvironment
    {
        private CurrentEnvironment()
        {

        }

        public static BaseEnvironment GetCurrentEnvironment()
        {
            return new DEVEnvironment();
        }
    }
}
