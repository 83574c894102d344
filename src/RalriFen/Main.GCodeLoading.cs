using RalriFen.model;
using RalriFen.view;
using RalriFen.view.utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace RalriFen
{
    /// <summary>
    /// Loading, previewing and saving a task: the load's result, the layer preview thread and the
    /// task writer's progress.
    /// </summary>
    public partial class Main
    {
        /// <summary>
        /// A content change that came while a preview was being built; timer_Tick starts it then.
        /// </summary>
        private bool previewPending = false;

        /// <summary>
        /// The result of SetContentThread. TaskTime and TaskParams go to the editor before
        /// SetLines, which reads them.
        /// </summary>
        public void ResultCallback(List<GCodeShort> lines, List<uint> pauseList, PathTimeElapsedClass pathTime, RecTaskParams taskParams,
                                   bool need_print, LoadGCodeStatus warning, bool isKiss)
        {
            animatedPP.HideInfoText(ProgressID.PLG_FILE_READ);
            this.pauseList = pauseList;
            isKissMode = isKiss;
            editor.TaskTime = pathTime;
            editor.TaskParams = taskParams;
            editor.SetLines(lines);
            if (lines.Count > 0)
                editor.MaxLayer = lines.Last().layer;
            switch (warning)
            {
                case LoadGCodeStatus.isOutOfMemory:
                    MessageBox.Show(Trans.T("MB_MEMORY_ALLOCATION_ERROR"), Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case LoadGCodeStatus.isFileBlocked:
                    MessageBox.Show(Trans.T("MB_FILE_BLOCKED"), Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case LoadGCodeStatus.isSli3rWarning:
                    MessageBox.Show(Trans.T("MB_SLICER_WARNING"), Trans.T("MB_WARNING_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
            }
            Mode = PolygonMode.pmGCode;
            if (need_print && lines.Count > 0)
                StartPrintJob();
        }

        /// <summary>
        /// Loads a task file (a slicer result or a task to print) into the editor; with needPrint
        /// the print starts once it is loaded. warning is the slicer's, shown after the load.
        /// </summary>
        public void LoadGCodeInThread(string file, bool needPrint, LoadGCodeStatus warning = LoadGCodeStatus.isOk)
        {
            if (SetContentThread.IsBusy)
            {
                MessageBox.Show(Trans.T("MB_ALREADY_LOADING_TASK"), Trans.T("MB_WARNING_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            saveButton.Enabled = false;
            editor.buttonSave.Enabled = false;
            editor.buttonAddQueue.Enabled = false;
            editor.ClearLines();
            TaskName = Path.GetFileName(file);
            Title = TaskName;
            gCode_filename = file;
            animatedPP.SetInfoLabelText(Trans.T("INFO_FILE_LOADING"), ProgressID.PLG_FILE_READ, null);
            animatedPP.SetInfoProgress(0, ProgressID.PLG_FILE_READ, null);
            SetContentThread loader = new SetContentThread(file, needPrint, ResultCallback,
                new SetProgressInfoDelegate(animatedPP.SetInfoProgress), Guid.Empty, warning);
            Thread th = new Thread(loader.ThreadProc);
            th.Start();
        }

        /// <summary>
        /// Saves the open task as .plgx with its time, recommended parameters and pauses.
        /// </summary>
        public void saveButton_Click(object sender, EventArgs e)
        {
            saveJobDialog.FileName = TaskName;
            if (saveJobDialog.ShowDialog() == DialogResult.OK)
            {
                FileWriteAsyncClass fw = new FileWriteAsyncClass(saveJobDialog.FileName, gCode_filename, true,
                    editor.TaskTime, editor.TaskParams, pauseList, false);
                DelayedDeleteTaskList.Add(fw);
                fw.FileSaveAsyncProgress += Fw_FileSaveAsyncProgress;
                animatedPP.SetInfoLabelText(String.Format(Trans.T("INFO_FILE_WRITING"), Path.GetFileName(saveJobDialog.FileName)),
                    ProgressID.PLG_FILE_WRITE, fw.UUID);
                fw.StartFileWriteAsync();
                GCodeSaved = true;
            }
        }

        /// <summary>
        /// Progress of a task saved from the main window: 0xffff done, 0xfffe failed, else percent.
        /// </summary>
        void Fw_FileSaveAsyncProgress(object sender, int progress)
        {
            FileWriteAsyncClass fw = sender as FileWriteAsyncClass;
            if (progress == 0xffff || progress == 0xfffe)
            {
                DelayedDeleteTaskList.Remove(fw);
                fw.DeleteSourceFile();
                animatedPP.HideInfoText(ProgressID.PLG_FILE_WRITE, fw.UUID);
                if (progress == 0xfffe)
                {
                    GCodeSaved = false;
                    MessageBox.Show(Trans.T("MB_FILE_SAVE_ERROR"), Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                animatedPP.SetInfoProgress(progress, ProgressID.PLG_FILE_WRITE, fw.UUID);
            }
        }

        /// <summary>
        /// The editor's lines or shown layers changed: the preview is rebuilt on a thread, from a
        /// copy of the lines (JobUpdater clears the list it is given).
        /// </summary>
        private void editor_contentChangedEvent()
        {
            if (previewThread != null)
            {
                previewPending = true;
                return;
            }
            previewPending = false;
            previewCodes = new List<GCodeShort>(editor.getContentArray());
            jobPreviewThreadFinished = false;
            previewThread = new Thread(new JobUpdater().DoWork);
            previewThread.IsBackground = true;
            previewThread.Start();
        }

        /// <summary>
        /// Puts a finished preview into the task view, and starts a preview that had to wait.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (jobPreviewThreadFinished)
            {
                jobPreviewThreadFinished = false;
                jobPreview.models.Remove(jobVisual);
                jobVisual = newVisual;
                newVisual = null;
                jobPreview.models.AddLast(jobVisual);
                threedview.UpdateChanges();
            }
            if (previewPending && previewThread == null)
                editor_contentChangedEvent();
        }

        /// <summary>
        /// The preview shows the task up to the slider's layer.
        /// </summary>
        private void slider_ValueChanged(object sender, EventArgs e)
        {
            editor.ShowMaxLayer = (int)slider.Value;
        }
    }
}
