/*
 * Holds four independent integer values, one per corner, behind plain accessors that store any
 * value, including negatives, without validation.
 */
namespace RalriFen.view.utils
{
    public class BNRadius
    {        
        private int _topLeft;
        private int _topRight;
        private int _bottomLeft;
        private int _bottomRight;

        public int TopLeft
        {
            get
            {
                return _topLeft;
            }
            set
            {
                _topLeft = value;
            }
        }

        public int TopRight
        {
            get
            {
                return _topRight;
            }
            set
            {
                _topRight = value;
            }
        }

        public int BottomLeft
        {
            get
            {
                return _bottomLeft;
            }
            set
            {
                _bottomLeft = value;
            }
        }

        public int BottomRight
        {
            get
            {
                return _bottomRight;
            }
            set
            {
                _bottomRight = value;
            }
        }

        /// <summary>
        /// Leaves every corner at 0.
        /// </summary>
        public BNRadius()
        {

        }
    }
}
