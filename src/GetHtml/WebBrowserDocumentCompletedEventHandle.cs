/*
 * Declares an empty internal class with no members or behavior.
 */
using System.Web;
using System.Windows.Forms;

namespace GetHtml
{
    internal class WebBrowserDocumentCompletedEventHandle
    {
    }
}
