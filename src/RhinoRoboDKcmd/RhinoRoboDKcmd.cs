using Rhino;
using Rhino.Commands;
using Rhino.PlugIns;

namespace RhinoRoboDKcmd
{
    /// <summary>
    /// Rhino .NET command plug-in class.
    /// THIS CLASS MUST BE INCLUDED IN THE PROJECT !!! Otherwise all the commands will be hidden.
    /// </summary>
    /// <remarks>
    /// The one and only instance of this class is created by Rhino
    /// the first time the plug-in is used.
    /// </remarks>
    public class RhinoRoboDKcmd : Rhino.PlugIns.PlugIn
    {
        /// <summary>
        /// Rhino creates this object once, and Instance stays null until then.
        /// </summary>
        public RhinoRoboDKcmd()
        {
            Instance = this;
        }

        ///<summary>Gets the only instance of the RhinoRoboDKcmd plug-in.</summary>
        public static RhinoRoboDKcmd Instance { get; private set; }
    }
}
