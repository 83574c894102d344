/*
 * Mutable 3D point stored as three public float fields; the parameterless constructor leaves them
 * all zero.
 */
namespace RalriFen.model
{
    public class Coord3D
    {
        public Coord3D() { }
        public Coord3D(float _x, float _y, float _z)
        {
            x = _x;
            y = _y;
            z = _z;
        }
        public float x;
        public float y;
        public float z;

    }
}
