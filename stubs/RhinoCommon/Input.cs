// Stand-in for RhinoCommon's input: objects are picked by typing their numbers (the host lists
// them numbered from 1) on one line of standard input.
using System;
using System.Collections.Generic;
using Rhino.Commands;
using Rhino.DocObjects;

namespace Rhino.Input
{
    public static class RhinoGet
    {
        public static Result GetMultipleObjects(string prompt, bool acceptNothing, ObjectType filter, out ObjRef[] rhObjects)
        {
            RhinoApp.WriteLine(prompt);
            rhObjects = Custom.GetObject.Select(Console.In.ReadLine(), filter).ToArray();
            return rhObjects.Length > 0 ? Result.Success : Result.Cancel;
        }
    }
}

namespace Rhino.Input.Custom
{
    internal static class GetObject
    {
        /// <summary>
        /// Selects the objects whose numbers the line gives; those outside the filter can't be
        /// selected.
        /// </summary>
        internal static List<ObjRef> Select(string line, ObjectType filter)
        {
            List<RhinoObject> objects = RhinoDoc.ActiveDoc.Objects.Items;
            List<ObjRef> selected = new List<ObjRef>();
            foreach (string word in (line ?? "").Split(new[] { ' ', ',', '\t' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int number;
                if (!int.TryParse(word, out number) || number < 1 || number > objects.Count)
                {
                    RhinoApp.WriteLine("There is no object " + word);
                }
                else if ((objects[number - 1].Type & filter) == 0)
                {
                    RhinoApp.WriteLine(string.Format("Object {0} is a {1}, which can't be selected here", number, objects[number - 1].Type));
                }
                else
                {
                    objects[number - 1].IsSelected = true;
                    selected.Add(new ObjRef(objects[number - 1]));
                }
            }
            return selected;
        }
    }
}
