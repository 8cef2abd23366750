// Stand-in for RhinoCommon's geometry, plain and computed from its input: a curve is a polyline,
// a surface is a plane and a mesh is a set of triangles.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry
{
    public struct Point3d
    {
        public static readonly Point3d Origin = new Point3d(0, 0, 0);

        public Point3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public double this[int index]
        {
            get { return index == 0 ? X : index == 1 ? Y : Z; }
        }

        public double DistanceTo(Point3d other)
        {
            return (this - other).Length;
        }

        public static Vector3d operator -(Point3d a, Point3d b)
        {
            return new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }

        public static Point3d operator +(Point3d p, Vector3d v)
        {
            return new Point3d(p.X + v.X, p.Y + v.Y, p.Z + v.Z);
        }
    }

    public struct Vector3d
    {
        public Vector3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public double this[int index]
        {
            get { return index == 0 ? X : index == 1 ? Y : Z; }
        }

        public double Length
        {
            get { return Math.Sqrt(X * X + Y * Y + Z * Z); }
        }

        public static Vector3d operator +(Vector3d a, Vector3d b)
        {
            return new Vector3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        }

        public static Vector3d operator *(double t, Vector3d v)
        {
            return new Vector3d(t * v.X, t * v.Y, t * v.Z);
        }

        public static double operator *(Vector3d a, Vector3d b)
        {
            return a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        }

        public static Vector3d CrossProduct(Vector3d a, Vector3d b)
        {
            return new Vector3d(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }

        internal Vector3d Unit()
        {
            return (1 / Length) * this;
        }
    }

    public class Point
    {
        public Point(Point3d location)
        {
            Location = location;
        }

        public Point3d Location { get; set; }
    }

    public abstract class Curve
    {
        internal abstract IList<Point3d> Vertices { get; }

        /// <summary>
        /// The curve is already a polyline: its vertices, with each segment longer than
        /// maxEdgeLength (when above 0) split into equal parts.
        /// </summary>
        public PolylineCurve ToPolyline(int mainSegmentCount, int subSegmentCount, double maxAngleRadians, double maxChordLengthRatio, double maxAspectRatio, double tolerance, double minEdgeLength, double maxEdgeLength, bool keepStartPoint)
        {
            List<Point3d> points = new List<Point3d> { Vertices[0] };
            for (int i = 1; i < Vertices.Count; i++)
            {
                Vector3d segment = Vertices[i] - Vertices[i - 1];
                int parts = maxEdgeLength > 0 ? Math.Max(1, (int)Math.Ceiling(segment.Length / maxEdgeLength)) : 1;
                for (int k = 1; k <= parts; k++)
                {
                    points.Add(Vertices[i - 1] + ((double)k / parts) * segment);
                }
            }
            return new PolylineCurve(points);
        }
    }

    public class PolylineCurve : Curve
    {
        private readonly List<Point3d> points;

        public PolylineCurve(IEnumerable<Point3d> points)
        {
            this.points = points.ToList();
        }

        internal override IList<Point3d> Vertices
        {
            get { return points; }
        }

        public int PointCount
        {
            get { return points.Count; }
        }

        public Point3d Point(int index)
        {
            return points[index];
        }
    }

    /// <summary>
    /// A plane through an origin with a normal; u and v run along two unit axes in it.
    /// </summary>
    public class Surface
    {
        private readonly Point3d origin;
        private readonly Vector3d normal, xaxis, yaxis;

        public Surface(Point3d origin, Vector3d normal)
        {
            this.origin = origin;
            this.normal = normal.Unit();
            Vector3d other = Math.Abs(this.normal.Z) < 0.9 ? new Vector3d(0, 0, 1) : new Vector3d(1, 0, 0);
            xaxis = Vector3d.CrossProduct(other, this.normal).Unit();
            yaxis = Vector3d.CrossProduct(this.normal, xaxis);
        }

        public bool ClosestPoint(Point3d testPoint, out double u, out double v)
        {
            u = (testPoint - origin) * xaxis;
            v = (testPoint - origin) * yaxis;
            return true;
        }

        public Point3d PointAt(double u, double v)
        {
            return origin + (u * xaxis + v * yaxis);
        }

        public Vector3d NormalAt(double u, double v)
        {
            return normal;
        }
    }

    /// <summary>
    /// Triangles given by their corners, three points a triangle.
    /// </summary>
    public class Mesh
    {
        private readonly List<Point3d> corners;

        public Mesh(IEnumerable<Point3d> triangleCorners)
        {
            corners = triangleCorners.ToList();
        }

        /// <summary>
        /// The closest point is the nearest corner, with the normal of its triangle. Returns the
        /// corner's index, or -1 when none lies within maximumDistance (when above 0).
        /// </summary>
        public int ClosestPoint(Point3d testPoint, out Point3d pointOnMesh, out Vector3d normalAtPoint, double maximumDistance)
        {
            pointOnMesh = Point3d.Origin;
            normalAtPoint = new Vector3d(0, 0, 0);
            int nearest = -1;
            for (int i = 0; i < corners.Count; i++)
            {
                if (nearest < 0 || testPoint.DistanceTo(corners[i]) < testPoint.DistanceTo(corners[nearest]))
                {
                    nearest = i;
                }
            }
            if (nearest < 0 || (maximumDistance > 0 && testPoint.DistanceTo(corners[nearest]) > maximumDistance))
            {
                return -1;
            }
            int first = nearest - nearest % 3;
            pointOnMesh = corners[nearest];
            normalAtPoint = Vector3d.CrossProduct(corners[first + 1] - corners[first], corners[first + 2] - corners[first]).Unit();
            return nearest;
        }
    }
}
