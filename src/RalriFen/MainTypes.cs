using System.ServiceModel;
using Microsoft.Win32;
using RalriFen.model;
using RalriFen.view;

namespace RalriFen
{
    /// <summary>
    /// RalriFen main application modes.
    /// </summary>
    public enum PolygonMode
    {
        pmModel,
        pmGCode,
        pmPrint
    }
    /// <summary>
    /// GCode execution
    /// </summary>
    /// <param name="code">G-Code instruction</param>
    public delegate void executeHostCommandDelegate(GCode code);
    /// <summary>
    /// Handler for language change
    /// </summary>
    public delegate void languageChangedEvent();

    /// <summary>
    /// Print queue available operations
    /// </summary>
    public enum QueueNodeChangerMode
    {
        /// <summary>
        /// These numeric values cross the IQueueNodeChanger service, so both running instances need
        /// the same order.
        /// </summary>
        qncmNewNode = 0,
        qncmRearrangeNode,
        qncmDeleteNode,
        qncmRenameNode,
        qncmChangeCopiesNode,
        qncmPrintListOperation
    }
}
