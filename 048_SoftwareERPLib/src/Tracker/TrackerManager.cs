/*
 * Follow accepts a page but does nothing with it and returns at once.
 */
using System.Web;
using System.Web.UI;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace SoftwareERP.Lib.Tracker
{
	public class TrackerManager
	{
		static public void Follow(Page objPage)
		{
			
		}
	}
}
