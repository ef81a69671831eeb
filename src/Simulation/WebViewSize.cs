/*
 * Web view size: Dialog at 0 is the default, Window is 1.
 */
namespace Simulation
{
    public enum WebViewSize
    {
        Dialog,
        Window
    }
}
