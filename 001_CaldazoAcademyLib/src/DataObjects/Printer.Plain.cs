/*
 * Holds one printer's settings: identity, MAC address, port, print mode, 80mm options, screen
 * duration and an enabled flag. Port and mode are enums, and each has an integer code property
 * that converts to and from stored numbers. Save looks up a printer with this Id, then updates it
 * if found or inserts it if not. Small helpers report which port family or mode is in use.
 */
using Caldazo.Academy.Lib.Connection;
using System;
using System.Collections.Generic;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Bridevan.Biblioteca.DatabaseLib;
using Caldazo.Academy.Lib.Connection;
using System.Net.NetworkInformation;

namespace Caldazo.Academy.Lib.DataObjects
{
    public partial class Printer
    {
        public long                 Id              { get; set; }
        public string               Name            { get; set; }
        public string               MacAddress      { get; set; }
        public PortName             PortName        { get; set; }
        public PrintMode            Mode            { get; set; }
        /// <summary>
        /// The setter accepts only numbers defined in PortName. Any other number, such as 7, sets
        /// PortName.None rather than casting to an undefined enum value. ModeCode below follows the
        /// same rule.
        /// </summary>
        public int                  PortNameCode    { get { return (int)PortName; } set { foreach (int val in Enum.GetValues(typeof(PortName))) { if (val == value) { PortName = (PortName)val; return; } } PortName = PortName.None; } }
        public int                  ModeCode        { get { return (int)Mode; }     set { foreach (int val in Enum.GetValues(typeof(PrintMode)))   { if (val == value) { Mode = (PrintMode)val;   return; } } Mode = PrintMode.None;   } }
        public bool                 UseFor80mm      { get; set; }
        public bool                 UseGuillotine80 { get; set; }
        public bool                 Bold80          { get; set; }
        public int                  ScreenDuration  { get; set; }
        public Boolean              Enabled { get; set; }
        

        public enum PrintMode : int { None = 0, THERMAL = 1, RASTER = 2 }

        public void Save( )
        {
            lock( this )
            {
                // The lookup appends an ID condition to the list query. Any row found means the
                // record exists, so the method updates it instead of inserting a duplicate.
                List<Caldazo.Academy.Lib.DataObjects.Printer> _printers = Caldazo.Academy.Lib.DataObjects.Printer.GetPrinterList( " AND ID = " + Id  );
                if ( _printers.Count > 0 )
                {
                    this.Update( );
                }
                else
                {
                    this.Insert( );
                }
            }
        }

        
        public bool UseRPTPort()
        {
            return PortName == PortName.RPT;
        }

        public bool UseSerialPort()
        {
            // RPT2 counts as serial here, while UseRPTPort matches only RPT. RPT2 therefore gives
            // false there and true here.
            return PortName == PortName.SERIAL || PortName == PortName.RPT2;
        }
        
        public bool UseRasterMode()
        {
            return Mode == PrintMode.RASTER;
        }
    }        

    public enum PortName : int { None = 0, SERIAL = 1, ETHERNET = 2, RPT = 3, RPT2 = 4 }
}
