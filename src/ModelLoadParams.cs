using System;
using System.Globalization;
using System.IO;
using RalriFen.view.utils;

namespace RalriFen.view
{
    /// <summary> Argument of the composer's model_loader: the file and the printer it is loaded for </summary>
    public class ModelLoadParams
    {
        public string fileName;
        public PrinterType printerType;
    }

    /// <summary> A StreamWriter that writes numbers with "." whatever the user's culture </summary>
    public class EnglishStreamWriter : StreamWriter
    {
        public EnglishStreamWriter(Stream stream) : base(stream)
        {
        }

        public override IFormatProvider FormatProvider
        {
            get { return CultureInfo.InvariantCulture; }
        }
    }

    public delegate void ExtractEntryProgressEventHandler(Ionic.Zip.ExtractProgressEventArgs e);
}
