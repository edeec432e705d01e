/*
 * A server control that renders no markup and only carries a user expiration setting in view
 * state, so the value survives postbacks on the page that hosts it.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace Caldazo.Web.User.Controls
{
    [ToolboxData("<{0}:WindowsFormsAuthentication runat=server></{0}:WindowsFormsAuthentication>")]
    public class WindowsFormsAuthentication: WebControl
    {
        [Category("User Properties"),
        DefaultValue("60"),
        Localizable(true),
        Bindable(true)]
        public int UserExpirationInMinutes{
            get {
                // Returns -1 until a value has been assigned, not the 60 named in DefaultValue,
                // which only informs the designer.
                if (ViewState["UserExpirationInMinutes"] == null)
                    return -1;
                return (int)ViewState["UserExpirationInMinutes"];
            }
            set{
                ViewState["UserExpirationInMinutes"] = value;
            }
        }

        protected override void RenderContents(HtmlTextWriter output) {}
    }
}
