/*
 * Declares a rename handler delegate taking the sender and the new name.
 */
using System;

namespace RalriFen.view.utils
{
    public delegate void PrinterQueueItemRenameEventHandler(object sender, String newName);
}
