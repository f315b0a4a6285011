/*
 * Lazily creates a single Win7SystemProxy on the first call and returns it on later calls.
 */
namespace com.Microsoft.Windows
{
    public static class WindowsProxy
    {
        private static ISystemProxy sProxy;

        public static ISystemProxy GetSystemProxy()
        {
            if (sProxy == null)
            {
                sProxy = new Windows7.Win7SystemProxy();
            }

            return sProxy;
        }
    }
}
