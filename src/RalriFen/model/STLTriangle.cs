using System;
using System.Collections.Generic;
using OpenTK;

namespace RalriFen.model
{
    /// <summary>
    /// One facet of a mesh. A class, so loops can change shell and pass the points by ref;
    /// equality is by reference.
    /// </summary>
    public class STLTriangle
    {
        public Vector3 p1, p2, p3, normal;
        /// <summary> Surface number, from 1; 0 = not yet assigned </summary>
        public int shell = 0;

        public STLTriangle()
        {
        }

        public STLTriangle(STLTriangle t)
        {
            p1 = t.p1;
            p2 = t.p2;
            p3 = t.p3;
            normal = t.normal;
            shell = t.shell;
        }

        /// <summary> 0 = (p1,p2), 1 = (p2,p3), 2 = (p3,p1) </summary>
        public Edge GetEdge(int i)
        {
            switch (i)
            {
                case 0: return new Edge(p1, p2);
                case 1: return new Edge(p2, p3);
                default: return new Edge(p3, p1);
            }
        }
    }

    /// <summary> Mesh edge with the triangles that share it </summary>
    public class Edge
    {
        public Vector3 a, b;
        public List<STLTriangle> trilist = new List<STLTriangle>();

        public Edge(Vector3 a, Vector3 b)
        {
            this.a = a;
            this.b = b;
        }
    }

    /// <summary> Edges are equal when their ends match in either order </summary>
    public class EdgesEq : IEqualityComparer<Edge>
    {
        public bool Equals(Edge e1, Edge e2)
        {
            return (e1.a == e2.a && e1.b == e2.b) || (e1.a == e2.b && e1.b == e2.a);
        }

        public int GetHashCode(Edge e)
        {
            // Symmetric in a and b.
            return Vector3Eq.Hash(e.a) + Vector3Eq.Hash(e.b);
        }
    }

    /// <summary> Exact vertex equality, for sharing vertices in OBJ and AMF output </summary>
    public class Vector3Eq : IEqualityComparer<Vector3>
    {
        public bool Equals(Vector3 v1, Vector3 v2)
        {
            return v1.X == v2.X && v1.Y == v2.Y && v1.Z == v2.Z;
        }

        public int GetHashCode(Vector3 v)
        {
            return Hash(v);
        }

        internal static int Hash(Vector3 v)
        {
            // Adding 0 turns -0 into 0, which compares equal but hashes differently.
            unchecked
            {
                return ((v.X + 0f).GetHashCode() * 397) ^ ((v.Y + 0f).GetHashCode() * 31) ^ (v.Z + 0f).GetHashCode();
            }
        }
    }

    /// <summary> Orders triangles by shell, then by p1 X, Y, Z </summary>
    public class STLTriangleComparer : IComparer<STLTriangle>
    {
        public int Compare(STLTriangle t1, STLTriangle t2)
        {
            int r = t1.shell.CompareTo(t2.shell);
            if (r == 0) r = t1.p1.X.CompareTo(t2.p1.X);
            if (r == 0) r = t1.p1.Y.CompareTo(t2.p1.Y);
            if (r == 0) r = t1.p1.Z.CompareTo(t2.p1.Z);
            return r;
        }
    }

    /// <summary>
    /// What the slicer needs to know of the saved composition: which nozzle files exist
    /// (ExtruderCode 1, 2 or 3) and the bounds of all models.
    /// </summary>
    public class STLInfo
    {
        public int ExtruderCode;
        public float xMin, xMax, yMin, yMax, zMin, zMax;

        public STLInfo(int extruderCode, float xMax, float xMin, float yMax, float yMin, float zMax, float zMin)
        {
            ExtruderCode = extruderCode;
            this.xMax = xMax;
            this.xMin = xMin;
            this.yMax = yMax;
            this.yMin = yMin;
            this.zMax = zMax;
            this.zMin = zMin;
        }

        /// <summary> X extent </summary>
        public float Width { get { return xMax - xMin; } }
        /// <summary> Y extent, compared with the print area depth </summary>
        public float Depth { get { return yMax - yMin; } }
        /// <summary> Z extent </summary>
        public float Height { get { return zMax - zMin; } }
    }
}
