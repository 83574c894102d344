namespace RalriFen.view.utils
{
    /// <summary>
    /// Vertical slider (see SliderBase): the layer slider over the 3D view, 0 at the bottom and
    /// Maximum at the top, the value written beside the thumb.
    /// </summary>
    public class VerticalSlider : SliderBase
    {
        public VerticalSlider() : base(true)
        {
            Size = new System.Drawing.Size(62, 346);
        }
    }
}
