/*
 * Static helper meant to supply tracking script text for a page; StartTracker takes no input into
 * account.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using SoftwareERP.Lib.Tracker;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace SoftwareERP.Lib.Scripts
{
	public class TrackerScripts
	{

		static public string StartTracker(Page objPage)
		{
			// Always returns an empty string, for any page including null.
			string strScript = string.Empty;
			return strScript;
		}


	}
}
