/*
 * Pairs an integer value with a label that is shown translated through Trans.T wherever the item
 * is displayed.
 */
using RalriFen.model;

namespace RalriFen.view
{
    public class CustomComboBoxItem
    {
        public int Value;
        public string Label;

        public override string ToString()
        {
            return Trans.T(Label);
        }
    }
}
