namespace RalriFen.view.utils
{
    /// <summary>
    /// Horizontal slider of the slicer settings (see SliderBase). With SkipValueChangeOnScroll
    /// dragging raises ValueChanged only once, when the mouse is released.
    /// </summary>
    public class HorizontalSlider : SliderBase
    {
        public HorizontalSlider() : base(false)
        {
            Size = new System.Drawing.Size(250, 18);
        }

        public decimal Minimum
        {
            get { return minimum; }
            set
            {
                minimum = value;
                if (maximum < minimum) maximum = minimum;
                SetValue(this.value, true);
                Invalidate();
            }
        }

        public decimal Increment
        {
            get { return increment; }
            set { increment = value; }
        }

        public int DecimalPlaces
        {
            get { return decimalPlaces; }
            set { decimalPlaces = value; Invalidate(); }
        }

        public bool EdIzmVisible
        {
            get { return edIzmVisible; }
            set { edIzmVisible = value; Invalidate(); }
        }

        public bool SkipValueChangeOnScroll
        {
            get { return skipValueChangeOnScroll; }
            set { skipValueChangeOnScroll = value; }
        }
    }
}
