/*
 * Bit flags, combinable with |, naming wizard navigation buttons to enable.
 */
namespace Caldazo.Wizard
{
    public enum ControlButtons { None = 0, Prior = 1, Forward = 2, Cancel = 4, Finish = 8 }
}
