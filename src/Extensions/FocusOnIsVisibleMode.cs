/*
 * Three modes numbered 0 to 2; None, with value 0, is the default.
 */
namespace valmebex.Extensions
{
    public enum FocusOnIsVisibleMode
    {
        None = 0,
        OneTime = 1,
        Always = 2
    }
}
