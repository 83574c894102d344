using OpenTK;

namespace RalriFen.model
{
    /// <summary>
    /// Base of everything the 3D view draws (STL models, the G-code preview). The view applies
    /// Scale, Rotation (degrees, about X, then Y, then Z) and Position around Paint.
    /// </summary>
    public class ThreeDModel
    {
        public Coord3D Position = new Coord3D();
        public Coord3D Rotation = new Coord3D();
        // A zero scale would make the transform non-invertible, so it starts at 1.
        public Coord3D Scale = new Coord3D(1, 1, 1);
        public bool Selected = false;
        /// <summary> Bounding box in bed coordinates </summary>
        public float xMin = 0, xMax = 0, yMin = 0, yMax = 0, zMin = 0, zMax = 0;

        public virtual Vector3 getCenter()
        {
            return new Vector3(0.5f * (xMin + xMax), 0.5f * (yMin + yMax), 0.5f * (zMin + zMax));
        }

        /// <summary> Draws the model in its own coordinates; the GL context is current. </summary>
        public virtual void Paint()
        {
        }
    }
}
