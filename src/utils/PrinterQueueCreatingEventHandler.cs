/*
 * Declares a handler delegate that receives one queue name string.
 */
using System;

namespace RalriFen.view.utils
{
    public delegate void PrinterQueueListCreatingEventHandler(String name);
}
