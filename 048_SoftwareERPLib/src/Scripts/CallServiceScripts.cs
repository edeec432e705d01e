/*
 * Returns fixed HTML snippets chosen by index: index 2 gives a chat button with its tracking
 * script, and 1, 3 and every other index give an empty string. The optional Page decides which
 * host name is written into that snippet.
 */
using System;
using System.Web.UI;

namespace SoftwareERP.Lib.Scripts
{
    public class CallServiceScripts
    {
        #region Codigo de Livezilla

        public static string GetScript(int intIndex)
        {
            // Without a page, the default host is always used.
            return GetScript(intIndex, null);
        }

        public static string GetScript(int intIndex, Page objPage)
        {
            string strLivezillaDomain = "livezilla.erp-vendor.example";

            if (objPage != null)
            {
                // Uri.Scheme is lowercase, so an https request switches the snippet to the secure
                // host.
                if (objPage.Request.Url.Scheme == "https")
                {
                    strLivezillaDomain = "secure.erp-vendor.example/store";
                }
            }
            
            switch (intIndex)
            {
                case 1:
                    return @"";
                case 2:
                    // string.Format fills all four {0} spots with the chosen host. Any brace added
                    // to this markup must be doubled, or Format throws FormatException.
                    return string.Format(@" <!-- LiveZilla Chat Button Link Code (ALWAYS PLACE IN BODY ELEMENT) -->
<a name=""livezilla_chat_button"" href=""javascript:void(window.open('http://{0}/livezilla/chat.php?acid=ba19e','','width=590,height=760,left=0,top=0,resizable=yes,menubar=no,location=no,status=yes,scrollbars=yes'))"" class=""lz_cbl""><img src=""http://{0}/livezilla/image.php?acid=f5952&id=1&type=inlay"" width=""160"" height=""40"" style=""border:0px;"" alt=""LiveZilla Live Chat Software"" /></a><!-- http://www.LiveZilla.net Chat Button Link Code --><!-- LiveZilla Tracking Code (ALWAYS PLACE IN BODY ELEMENT) --><div id=""livezilla_tracking"" style=""display:none""></div><script type=""text/javascript"">
/* <![CDATA[ */
var script = document.createElement(""script"");script.async=true;script.type=""text/javascript"";var src = ""http://{0}/livezilla/server.php?acid=b9903&request=track&output=jcrpt&nse=""+Math.random();setTimeout(""script.src=src;document.getElementById('livezilla_tracking').appendChild(script)"",1);
/* ]]> */
</script><noscript><img src=""http://{0}/livezilla/server.php?acid=b9903&request=track&output=nojcrpt"" width=""0"" height=""0"" style=""visibility:hidden;"" alt="""" /></noscript><!-- http://www.LiveZilla.net Tracking Code -->", strLivezillaDomain);

                case 3:
                    return @"";
                default:
                    return string.Empty;
            }
        }
        #endregion
    }
}
