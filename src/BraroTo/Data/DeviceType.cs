/*
 * Four platform kinds numbered implicitly 0 to 3, with WINDOW at 0 as the default value.
 */
namespace BraroTo.Data
{
    public enum DeviceType
    {
        WINDOW,
        ANDROID,
        IOS,
        FACEBOOK
    }
}
