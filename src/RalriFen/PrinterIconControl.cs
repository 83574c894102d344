/*
 * Holds two plain data types: a set of contact fields with an opt-in flag, and a printer entry
 * pairing an activation state with a printer type.
 */
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Menus;
using RalriFen.model;
using RalriFen.view.utils;
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace RalriFen
{
    public class PolygonActivation
    {
        public string Name { get; set; }
        public string Company { get; set; }
        public string Phone { get; set; }
        public string EMail { get; set; }
        public string Occupation { get; set; }
        public bool IWantInfo { get; set; }
    }
    public class PrinterItem
    {
        public ActivateType Activated { get; set; }
        public PrinterType Type { get; set; }
        public override string ToString()
        {
            // The numeric value of Type indexes PrinterIconControl.PrinterTypeString, so that
            // array's order must follow the PrinterType values.
            return PrinterIconControl.PrinterTypeString[(int)Type];
        }
    }
}
