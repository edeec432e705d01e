/*
 * Describes a turnstile: its id, name, sensor MAC address, in and out tag directions, and device
 * driver. Integer code properties turn stored numbers into enum values and fall back to None when
 * a number is not defined.
 */
using Caldazo.Academy.Lib.Connection;
using System;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Bridevan.Biblioteca.DatabaseLib;
using Caldazo.Academy.Lib.Connection;
using System.Net.NetworkInformation;

namespace Caldazo.Academy.Lib.DataObjects
{
    public class Turnstile
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public TagDirection InDirection { get; set; }
        public TagDirection OutDirection { get; set; }
        /// <summary>
        /// Reading returns only InDirection. Writing a defined value also derives OutDirection: 1
        /// gives 2, and any other defined value gives 3. An undefined value sets InDirection to
        /// None and leaves OutDirection unchanged.
        /// </summary>
        public int TagDirectionCode
        {
            get
            {
                return (int)InDirection;
            }
            set
            {
                foreach (int val in Enum.GetValues(typeof(TagDirection)))
                {
                    if (val == value)
                    {
                        InDirection = (TagDirection)val;
                        OutDirection = (TagDirection)((val == 1) ? 2 : 3);
                        return;
                    }
                }
                InDirection = TagDirection.None;

            }
        }
        public string SensorMacAddress { get; set; }
        public DeviceDriver DeviceDriver { get; set; }
        /// <summary>
        /// This uses the same matching as TagDirectionCode. A number outside DeviceDriver sets
        /// DeviceDriver.None.
        /// </summary>
        public int DeviceDriverCode
        {
            get
            {
                return (int)DeviceDriver;
            }
            set
            {
                foreach (int val in Enum.GetValues(typeof(DeviceDriver)))
                {
                    if (val == value)
                    {
                        DeviceDriver = (DeviceDriver)val;
                        return;
                    }
                }
                DeviceDriver = DeviceDriver.None;
            }
        }
    }
}
