/*
 * Inherits every behaviour of BasicWindowsSystemProxy unchanged, adding nothing.
 */
using com.Microsoft.Windows.Common;

namespace com.Microsoft.Windows.Windows10
{
    public class Win10SystemProxy : BasicWindowsSystemProxy
    {

        public Win10SystemProxy()
        {
        }
    }
}
