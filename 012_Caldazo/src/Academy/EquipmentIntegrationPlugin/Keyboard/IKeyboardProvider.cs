/*
 * Contract for a keyboard input provider that is started and stopped, raises OnCodeEntered, and
 * can show a configuration dialog.
 */
using System; 
using System.Windows.Forms;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Keyboard
{
	public interface IKeyboardProvider
	{
		event EventHandler OnCodeEntered;
		long Id { get; set;}
		string ProviderName{ set; get; }
		string ProviderData { get; set; } 
		void Start();
		void Stop();
		bool Stopped { set; get; }
		
		DialogResult ShowConfigData();
	}
}
