// Stand-in for RhinoCommon's document objects: object types, references to selected objects and
// the document's object table.
using System;
using System.Collections.Generic;
using Rhino.Geometry;

namespace Rhino.DocObjects
{
    [Flags]
    public enum ObjectType
    {
        None = 0,
        Point = 1,
        Curve = 4,
        Surface = 8,
        Mesh = 32,
    }

    /// <summary>An object of the document: its line in the document file, its type and geometry.</summary>
    internal class RhinoObject
    {
        internal RhinoObject(string text, ObjectType type, object geometry)
        {
            Text = text;
            Type = type;
            Geometry = geometry;
        }

        internal string Text { get; private set; }
        internal ObjectType Type { get; private set; }
        internal object Geometry { get; private set; }
        internal bool IsSelected { get; set; }
    }

    public class ObjRef
    {
        private readonly RhinoObject obj;

        internal ObjRef(RhinoObject obj)
        {
            this.obj = obj;
        }

        public Point Point()
        {
            return obj.Geometry as Point;
        }

        public Curve Curve()
        {
            return obj.Geometry as Curve;
        }

        public Surface Surface()
        {
            return obj.Geometry as Surface;
        }

        public Mesh Mesh()
        {
            return obj.Geometry as Mesh;
        }
    }
}

namespace Rhino.DocObjects.Tables
{
    public class ObjectTable
    {
        internal readonly List<RhinoObject> Items = new List<RhinoObject>();

        internal void Add(RhinoObject obj)
        {
            Items.Add(obj);
        }

        internal void SelectAll()
        {
            Items.ForEach(o => o.IsSelected = true);
        }

        public int UnselectAll()
        {
            int count = Items.FindAll(o => o.IsSelected).Count;
            Items.ForEach(o => o.IsSelected = false);
            return count;
        }
    }
}
