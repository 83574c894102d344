/*
 * Declares delegates for async save and closing notifications plus IPCResult, a result-code enum.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using RalriFen.model;
using LidorSystems.IntegralUI.Lists;

namespace RalriFen.view.utils
{
    public delegate void FileSaveAsyncEventHandler(object sender, int e);
    public delegate void PrintListClosingEventHandler(object sender);
    public delegate void PrinterQueueItemClosingEventHandler(object sender, Boolean askForDeleting);

    public enum IPCResult
    {
        /// <summary>
        /// Explicit start at 1 numbers the codes 1 to 12, so IPC_RES_ERR_FLASH_NOT_FOUND is 12 and
        /// zero is not a member.
        /// </summary>
        IPC_RES_OK = 1,
        IPC_RES_OK_PLAYLIST_FINISHED,
        IPC_RES_ERR_PLAYLIST_FULL,
        IPC_RES_ERR_FILE_ACCESS,
        IPC_RES_ERR_FILE_CORRUPTED,
        IPC_RES_ERR_TASK_NAME,
        IPC_RES_ERR_TASK_EXIST,
        IPC_RES_ERR_TASK_NOT_FOUND,
        IPC_RES_ERR_STATE_SET,
        IPC_RES_ERR_USER_PREPARE_PRINTER,
        IPC_RES_ERR_BUSY,
        IPC_RES_ERR_FLASH_NOT_FOUND
    };
}
