/*
 * Declares an internal interface whose implementers expose two read-only strings, named for class
 * and assembly inheritance, and nothing more.
 */
using System.Windows.Forms; 
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile; 
using Caldazo.Academy.Lib.Print; 
using System.Timers; 
using Caldazo.Academy.Lib.Util; 
using Caldazo.Academy.Lib;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.EquipmentContainer
{
	interface IPartialEquipmentClass
	{
		string ClassInheritance { get; }
		string AssemblyInheritance { get; } 
	}
}
