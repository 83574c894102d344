/*
 * Lists the operations, such as file reads and writes, that progress reports can be tagged with.
 */
namespace RalriFen.view.utils
{
    public enum ProgressID { FIRMWARE_DOWNLOAD, PLG_FILE_WRITE, PLG_FILE_READ, MODEL_FILE_WRITE, MODEL_FILE_READ, SHOW_IMAGE, SLICER_WORK, TFTP_NET_WORK }
}
