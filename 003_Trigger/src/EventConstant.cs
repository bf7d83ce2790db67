/*
 * Lowercase property keys for events: "name" and "email".
 */
namespace Trigger
{
    public static class EventConstant
    {
        // Event property 
        public const string Name = "name";
        public const string Email = "email";
    }
}
