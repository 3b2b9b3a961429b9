/*
 * Three notification choices, None, Desktop and Message, numbered 0 to 2.
 */
namespace Lanrenix.Exceptions
{
    public enum NotificationTypesEnum
    {
        None,
        Desktop,
        Message
    }
}
