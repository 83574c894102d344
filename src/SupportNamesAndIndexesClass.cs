/*
 * Pairs an index with a file name, and the file name is the text a list displays for it.
 */
namespace RalriFen.view
{
    public class SupportNamesAndIndexesClass
    {
        public int Index;
        public string FileName; 

        public override string ToString()
        {
            return FileName;
        }
    }
}
