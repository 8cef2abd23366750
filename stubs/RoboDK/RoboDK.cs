// Stand-in for the RoboDK robot simulation program and its API, which can't be had here. Instead
// of talking to a program over a socket, it keeps one station in memory in the running process,
// shared by every RoboDK object created in it, as one running RoboDK is shared by its connections.
// A station file (.rdk) is plain text of the stand-in's own format, one item a line:
// "kind, name, parent" with kind frame, robot, tool or object and an empty parent for the
// station itself; a robot line ends with the robot's reach in mm ("robot, Arm, Base, 1300").
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

public class Mat
{
    private readonly double[,] values;

    public Mat(int rows, int cols)
    {
        values = new double[rows, cols];
    }

    public double this[int row, int col]
    {
        get { return values[row, col]; }
        set { values[row, col] = value; }
    }

    internal int Rows
    {
        get { return values.GetLength(0); }
    }

    internal int Cols
    {
        get { return values.GetLength(1); }
    }

    public static Mat transl(double x, double y, double z)
    {
        Mat pose = new Mat(4, 4);
        for (int i = 0; i < 4; i++)
        {
            pose[i, i] = 1;
        }
        pose[0, 3] = x;
        pose[1, 3] = y;
        pose[2, 3] = z;
        return pose;
    }
}

public class RoboDK
{
    public const int ITEM_TYPE_STATION = 1;
    public const int ITEM_TYPE_ROBOT = 2;
    public const int ITEM_TYPE_FRAME = 3;
    public const int ITEM_TYPE_TOOL = 4;
    public const int ITEM_TYPE_OBJECT = 5;
    public const int ITEM_TYPE_PROGRAM = 8;
    public const int ITEM_TYPE_MACHINING = 9;

    private static readonly Dictionary<string, int> Kinds = new Dictionary<string, int>
    {
        { "station", ITEM_TYPE_STATION }, { "robot", ITEM_TYPE_ROBOT }, { "frame", ITEM_TYPE_FRAME }, { "tool", ITEM_TYPE_TOOL },
        { "object", ITEM_TYPE_OBJECT }, { "program", ITEM_TYPE_PROGRAM }, { "machining project", ITEM_TYPE_MACHINING },
    };

    private static readonly Node Station = new Node("Station", ITEM_TYPE_STATION);
    private static readonly Dictionary<string, string> Params = new Dictionary<string, string>();
    private static bool started;

    /// <summary>Set on the connection that started the station, null on those that attached to it.</summary>
    public Process PROCESS;
    public string LAST_STATUS_MESSAGE = "";
    private readonly bool connected;

    public RoboDK(string robodk_ip, bool start_hidden, int com_port, string args, string robodk_path)
    {
        int port = com_port == -1 ? 20500 : com_port;
        connected = port >= 1 && port <= 65535;
        if (connected && !started)
        {
            started = true;
            PROCESS = Process.GetCurrentProcess();
        }
    }

    public static bool RoboDKInstallFound()
    {
        return true;
    }

    public bool Connected()
    {
        return connected;
    }

    public string License()
    {
        return "none (RoboDK stand-in)";
    }

    public string Command(string name, string value)
    {
        Params[name] = value;
        return "OK";
    }

    public string getParam(string name)
    {
        string value;
        return Params.TryGetValue(name, out value) ? value : "";
    }

    /// <summary>The first item of the type with that name, or of any name when the name is empty.</summary>
    public Item getItem(string name, int type)
    {
        return new Item(this, Station.Descendants().FirstOrDefault(n => n.Type == type && (name == "" || n.Name == name)));
    }

    public Item AddFrame(string name, Item parent)
    {
        return Add(new Node(name, ITEM_TYPE_FRAME), parent);
    }

    public Item AddMachiningProject(string name, Item robot)
    {
        Item project = Add(new Node(name, ITEM_TYPE_MACHINING), null);
        project.Link(ITEM_TYPE_ROBOT, robot);
        return project;
    }

    /// <summary>
    /// Loads the items of a station file (.rdk) into the station, or any other file as an object
    /// named after it. A missing file or a station file that doesn't parse gives an invalid item.
    /// </summary>
    public Item AddFile(string filename, Item parent)
    {
        if (!File.Exists(filename))
        {
            LAST_STATUS_MESSAGE = "File not found: " + filename;
            return new Item(this, null);
        }
        if (!filename.EndsWith(".rdk", StringComparison.OrdinalIgnoreCase))
        {
            return Add(new Node(Path.GetFileNameWithoutExtension(filename), ITEM_TYPE_OBJECT) { File = filename }, parent);
        }
        List<Node> items = new List<Node>();
        foreach (string line in File.ReadAllLines(filename).Where(l => l.Trim().Length > 0))
        {
            string[] fields = line.Split(',').Select(f => f.Trim()).ToArray();
            int type;
            double reach = 0;
            Node item_parent = fields.Length < 3 || fields[2] == "" ? Station : items.Find(n => n.Name == fields[2]);
            if (!Kinds.TryGetValue(fields[0], out type) || type > ITEM_TYPE_OBJECT || type == ITEM_TYPE_STATION || fields.Length != (type == ITEM_TYPE_ROBOT ? 4 : 3)
                || fields[1] == "" || item_parent == null || (type == ITEM_TYPE_ROBOT && !double.TryParse(fields[3], NumberStyles.Float, CultureInfo.InvariantCulture, out reach)))
            {
                LAST_STATUS_MESSAGE = "Not a valid station file: " + filename;
                return new Item(this, null);
            }
            items.Add(new Node(fields[1], type) { Parent = item_parent, Reach = reach });
        }
        items.ForEach(n => n.Parent.Children.Add(n));
        Params["FILE_OPENSTATION"] = Path.GetFullPath(filename);
        return new Item(this, Station);
    }

    public Item AddPoints(Mat points, Item add_to_ref, bool add_to_object, int projection_type)
    {
        return AddGeometry("point set", points, add_to_ref, add_to_object);
    }

    public Item AddCurve(Mat curve_points, Item reference_object, bool add_to_ref, int projection_type)
    {
        return AddGeometry("curve", curve_points, reference_object, add_to_ref);
    }

    /// <summary>Keeps the matrix's columns as a curve or point set of the object, or of a new one.</summary>
    private Item AddGeometry(string kind, Mat mat, Item obj, bool add_to_object)
    {
        Item target = add_to_object && obj != null && obj.Valid() ? obj : Add(new Node(kind == "curve" ? "Curve" : "Points", ITEM_TYPE_OBJECT), null);
        List<double[]> columns = new List<double[]>();
        for (int c = 0; c < mat.Cols; c++)
        {
            columns.Add(Enumerable.Range(0, Math.Min(mat.Rows, 6)).Select(r => mat[r, c]).ToArray());
        }
        target.node.Shapes.Add(new KeyValuePair<string, List<double[]>>(kind, columns));
        return target;
    }

    private Item Add(Node node, Item parent)
    {
        Item item = new Item(this, node);
        item.setParent(parent);
        return item;
    }

    /// <summary>Prints the station tree, each item under its parent.</summary>
    public void ShowRoboDK()
    {
        Console.WriteLine(("RoboDK station " + getParam("FILE_OPENSTATION")).Trim() + ":");
        foreach (Node node in Station.Descendants())
        {
            Console.WriteLine(new string(' ', 2 * node.Depth()) + Describe(node));
        }
    }

    public void FitAll()
    {
        // The stand-in has no view to fit.
    }

    private static string Describe(Node node)
    {
        string text = string.Format("{0} '{1}'", Kinds.First(k => k.Value == node.Type).Key, node.Name);
        if (node.Position.Any(v => v != 0))
        {
            text += " at (" + Numbers(node.Position) + ")";
        }
        if (node.Type == ITEM_TYPE_ROBOT)
        {
            text += string.Format(CultureInfo.InvariantCulture, ", reach {0} mm", node.Reach);
        }
        if (node.File != "")
        {
            text += ", file " + node.File;
        }
        if (node.Scale != null)
        {
            text += ", scaled by " + Numbers(node.Scale);
        }
        foreach (KeyValuePair<string, List<double[]>> shape in node.Shapes)
        {
            text += string.Format(", {0} of {1} points{2}", shape.Key, shape.Value.Count, shape.Value.Any(p => p.Length == 6) ? " with normals" : "");
        }
        foreach (KeyValuePair<int, Node> link in node.Links.Where(l => !l.Value.Deleted))
        {
            text += string.Format(", {0} '{1}'", Kinds.First(k => k.Value == link.Key).Key, link.Value.Name);
        }
        if (node.Type == ITEM_TYPE_PROGRAM)
        {
            text += string.Format(", {0} moves", node.Path.Count);
        }
        return text;
    }

    private static string Numbers(IEnumerable<double> values)
    {
        return string.Join(" ", values.Select(v => v.ToString("0.###", CultureInfo.InvariantCulture)));
    }

    /// <summary>An item of the station, kept in the station tree.</summary>
    internal class Node
    {
        internal Node(string name, int type)
        {
            Name = name;
            Type = type;
        }

        internal string Name;
        internal readonly int Type;
        internal Node Parent;
        internal readonly List<Node> Children = new List<Node>();
        internal bool Deleted;
        internal double[] Position = new double[3];
        internal double Reach;
        internal string File = "";
        internal double[] Scale;
        internal readonly List<KeyValuePair<string, List<double[]>>> Shapes = new List<KeyValuePair<string, List<double[]>>>();
        internal readonly Dictionary<int, Node> Links = new Dictionary<int, Node>();
        internal List<double[]> Path = new List<double[]>();

        internal IEnumerable<Node> Descendants()
        {
            return Children.SelectMany(c => new[] { c }.Concat(c.Descendants()));
        }

        internal int Depth()
        {
            return Parent == null ? 0 : Parent.Depth() + 1;
        }

        /// <summary>The station position of the item: the translations of its pose and its parents'.</summary>
        internal double[] Absolute()
        {
            double[] above = Parent == null ? new double[3] : Parent.Absolute();
            return new[] { above[0] + Position[0], above[1] + Position[1], above[2] + Position[2] };
        }
    }

    public class Item
    {
        private readonly RoboDK link;
        internal readonly Node node;

        internal Item(RoboDK link, Node node)
        {
            this.link = link;
            this.node = node;
        }

        public bool Valid()
        {
            return node != null && !node.Deleted;
        }

        public int Type()
        {
            return Valid() ? node.Type : -1;
        }

        public Item Parent()
        {
            return new Item(link, Valid() ? node.Parent : null);
        }

        /// <summary>Deletes the item with the items under it.</summary>
        public void Delete()
        {
            node.Parent.Children.Remove(node);
            foreach (Node deleted in new[] { node }.Concat(node.Descendants()))
            {
                deleted.Deleted = true;
            }
        }

        public Item getLink(int type)
        {
            Node linked;
            return new Item(link, Valid() && node.Links.TryGetValue(type, out linked) ? linked : null);
        }

        internal void Link(int type, Item other)
        {
            if (other != null && other.Valid())
            {
                node.Links[type] = other.node;
            }
        }

        public void setName(string name)
        {
            node.Name = name;
        }

        public void setParent(Item parent)
        {
            if (node.Parent != null)
            {
                node.Parent.Children.Remove(node);
            }
            node.Parent = parent != null && parent.Valid() ? parent.node : Station;
            node.Parent.Children.Add(node);
        }

        public void setPose(Mat pose)
        {
            node.Position = new[] { pose[0, 3], pose[1, 3], pose[2, 3] };
        }

        public void Scale(double[] scale_xyz)
        {
            node.Scale = scale_xyz;
        }

        /// <summary>Sets the project's path: the NC file when one is given, else the object's points.</summary>
        public void setMachiningParameters(string ncfile, Item part_obj, string options)
        {
            node.File = ncfile;
            Link(ITEM_TYPE_OBJECT, part_obj);
            if (part_obj != null && part_obj.Valid())
            {
                part_obj.Link(ITEM_TYPE_MACHINING, this);
            }
        }

        public void setPoseFrame(Item frame)
        {
            Link(ITEM_TYPE_FRAME, frame);
        }

        public void setPoseTool(Item tool)
        {
            Link(ITEM_TYPE_TOOL, tool);
        }

        /// <summary>
        /// Updates the project's program and returns the fraction of the path that its robot
        /// reaches in a row from the start, or -1 when it can't reach the first point or there is
        /// no path.
        /// </summary>
        public double Update(int check_collisions, int timeout_sec, double[] out_nins_time_dist, double mm_step, double deg_step)
        {
            List<double[]> path = ProjectPath();
            Item robot = getLink(ITEM_TYPE_ROBOT);
            if (path.Count == 0 || !robot.Valid())
            {
                link.LAST_STATUS_MESSAGE = string.Format("Project '{0}' has no {1}", node.Name, robot.Valid() ? "path" : "robot");
                return -1;
            }
            double[] robot_base = robot.node.Parent.Absolute();
            Item program = getLink(ITEM_TYPE_PROGRAM);
            if (!program.Valid())
            {
                program = link.Add(new Node(node.Name, ITEM_TYPE_PROGRAM), this);
                Link(ITEM_TYPE_PROGRAM, program);
            }
            program.node.Path = path.Select(p => p.Select((v, i) => i < 3 ? v - robot_base[i] : v).ToArray()).ToList();
            int reached = program.node.Path.TakeWhile(p => Math.Sqrt(p[0] * p[0] + p[1] * p[1] + p[2] * p[2]) <= robot.node.Reach).Count();
            if (reached == 0)
            {
                link.LAST_STATUS_MESSAGE = string.Format("Robot '{0}' can't reach the start of the path of '{1}'", robot.node.Name, node.Name);
                return -1;
            }
            link.LAST_STATUS_MESSAGE = string.Format("Project '{0}' updated: robot '{1}' reaches {2} of {3} path points", node.Name, robot.node.Name, reached, path.Count);
            return (double)reached / path.Count;
        }

        /// <summary>The path in station coordinates, with the normals where they are given.</summary>
        private List<double[]> ProjectPath()
        {
            List<double[]> path = new List<double[]>();
            if (node.File == "")
            {
                Item obj = getLink(ITEM_TYPE_OBJECT);
                if (obj.Valid())
                {
                    double[] offset = obj.node.Absolute();
                    path.AddRange(obj.node.Shapes.SelectMany(s => s.Value).Select(p => p.Select((v, i) => i < 3 ? v + offset[i] : v).ToArray()));
                }
                return path;
            }
            if (!File.Exists(node.File))
            {
                return path;
            }
            Item frame = getLink(ITEM_TYPE_FRAME);
            double[] origin = frame.Valid() ? frame.node.Absolute() : new double[3];
            double[] last = new double[3];
            foreach (string line in File.ReadAllLines(node.File))
            {
                bool move = false;
                foreach (Match word in Regex.Matches(Regex.Replace(line, @"\(.*?\)|;.*", "").ToUpperInvariant(), @"([GXYZ])\s*([-+]?[0-9]*\.?[0-9]+)"))
                {
                    double value = double.Parse(word.Groups[2].Value, CultureInfo.InvariantCulture);
                    int axis = "XYZ".IndexOf(word.Groups[1].Value[0]);
                    if (axis < 0)
                    {
                        move |= value == 0 || value == 1;
                    }
                    else
                    {
                        last[axis] = value;
                    }
                }
                if (move)
                {
                    path.Add(last.Select((v, i) => v + origin[i]).ToArray());
                }
            }
            return path;
        }

        /// <summary>Simulates the program: reports its moves.</summary>
        public int RunProgram()
        {
            link.LAST_STATUS_MESSAGE = string.Format("Simulated program '{0}': {1} moves", node.Name, node.Path.Count);
            Console.WriteLine(link.LAST_STATUS_MESSAGE);
            return node.Path.Count;
        }

        /// <summary>
        /// Writes the program, a line a path point, to the file; a bare or empty name goes to the
        /// temporary folder, an empty one under the program's name. Mode 4 also sends it.
        /// </summary>
        public bool MakeProgram(string filename, int run_mode)
        {
            string file = filename == "" ? node.Name : filename;
            if (Path.GetFileName(file) == file)
            {
                file = Path.Combine(Path.GetTempPath(), file);
            }
            File.WriteAllLines(file, node.Path.Select(p => "MoveL " + Numbers(p)));
            link.LAST_STATUS_MESSAGE = string.Format("Program '{0}' generated: {1}", node.Name, file);
            if (run_mode == 4)
            {
                link.LAST_STATUS_MESSAGE += "; sent to the robot (the stand-in has no robot connected)";
            }
            return true;
        }
    }
}
