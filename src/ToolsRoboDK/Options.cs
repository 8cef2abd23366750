/*
 * Holds every setting the Rhino-to-RoboDK conversion uses and persists most of them in an INI
 * file, under the user's application-data RoboDK folder, through the Windows profile-string
 * functions. The constructor picks defaults from the Rhino major version and the component type.
 * INI_LoadSettings then overrides them with any stored values and multiplies Scale by the factor
 * for the named unit. INI_SaveSettings writes the same keys back as text in one section, and
 * CopyFrom copies every public setting from another instance.
 */
using System;
using System.IO;
using System.Text;

using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.PlugIns;
using Rhino.Input.Custom;
using RhinoCommand = Rhino.Commands.Command;
using System.Runtime.InteropServices;

namespace ToolsRoboDK
{
    public class Options
    {
        public CompType Type = CompType.UNSET;
        public long AdditionalInputs = 0;
        /// <summary>
        /// RoboDK API port passed to the RoboDK constructor; -1 keeps the API's default.
        /// </summary>
        public int RDK_COM = -1;
        /// <summary>
        /// Extra RoboDK start arguments, placed after the defaults flag that new_RoboDK prepends.
        /// </summary>
        public string RDK_ARGS = "";
        public bool RDK_RhinoDefaults = true;
        /// <summary>
        /// Name of the object created in RoboDK and the base of the "&lt;name&gt; Settings"
        /// project; the constructor replaces it per component type.
        /// </summary>
        public string NameObject = "RhinoPart";
        public bool ObjectOverride = true;

        /// <summary>
        /// Set in the constructor from the Rhino version; values other than ply, obj, igs and stp
        /// make SavePartCommand export STL.
        /// </summary>
        public string ExportFormat = "";

        /// <summary>
        /// Path of a RoboDK station to open first; empty uses whichever station is already open.
        /// </summary>
        public string NameRDK = "";
        public string NameRobot = "";
        /// <summary>
        /// Empty names make the reference and tool lookups return null, so RDK_Get_RobotReference
        /// or the machining project supplies them.
        /// </summary>
        public string NameRef = "";
        public string NameTool = "";
        public string NameProgram = "";
        /// <summary>
        /// Reverses the point order of every odd-indexed curve or point list.
        /// </summary>
        public bool CurveZigZag = true;
        public bool InvertNormals = false;
        /// <summary>
        /// Factor from model units to mm, applied to point positions and RoboDK object scale;
        /// INI_LoadSettings multiplies it by the unit factor.
        /// </summary>
        public double Scale = 1;
        public bool CreatePoints = false;
        public bool CheckCollisions = false;
        public StatusUpdate UpdateLevel = StatusUpdate.UPDATE_SIMULATE;
        /// <summary>
        /// Maximum angle and deviation tolerance for sampling curves into polylines in
        /// Curves_2_Mat.
        /// </summary>
        public double ToleranceDEG = 5;
        public double ToleranceMM = 0.25;

        /// <summary>
        /// Windows INI access; ReadValue's 255-character buffer limits how long a read value can
        /// be.
        /// </summary>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section,
            string key, string val, string filePath);
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section,
                 string key, string def, StringBuilder retVal,
            int size, string filePath);
        /// <summary>
        /// Every instance reads and writes the same file and section, so one instance's save is
        /// seen by the next load.
        /// </summary>
        private string ini_path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"RoboDK\Plugin-Rhino.ini");
        private const string ini_section = "Plugin-Rhino";
             
        
        public Options(CompType type)
        {
            // Rhino 6 defaults to PLY export and any other version to OBJ; a stored ExportFormat
            // still overrides this on load.
            if (RhinoApp.Version.Major == 6)
            {
                ExportFormat = "ply"; // OBJ not well supported in Rhino 6. Rhino 7 supports OBJ
            } else {
                ExportFormat = "obj";
            }
            Type = type;
            // TO_CURVE components default to sending points and FROM_CURVE to curves; other types
            // keep CreatePoints false.
            if (Type == CompType.TO_CURVE)
            {
                NameObject = "RhinoPts";
                CreatePoints = true;
            }
            else if (Type == CompType.FROM_CURVE)
            {
                NameObject = "RhinoCrv";
                CreatePoints = false;
            }
            else if (Type == CompType.FROM_FILE)
            {
                NameObject = "RhinoPath";
            }
        }

        public Options(Options other)
        {
            CopyFrom(other);
        }

        /// <summary>
        /// Copies all 21 public settings; the INI path and section are the same for every instance
        /// and need no copy.
        /// </summary>
        public void CopyFrom(Options from)
        {
            Type = from.Type;
            AdditionalInputs = from.AdditionalInputs;
            RDK_COM = from.RDK_COM;
            RDK_ARGS = from.RDK_ARGS;
            RDK_RhinoDefaults = from.RDK_RhinoDefaults;
            NameObject = from.NameObject;
            NameRDK = from.NameRDK;
            NameRobot = from.NameRobot;
            NameRef = from.NameRef;
            NameTool = from.NameTool;
            NameProgram = from.NameProgram;
            CurveZigZag = from.CurveZigZag;
            InvertNormals = from.InvertNormals;
            Scale = from.Scale;
            CreatePoints = from.CreatePoints;
            CheckCollisions = from.CheckCollisions;
            UpdateLevel = from.UpdateLevel;
            ToleranceDEG = from.ToleranceDEG;
            ToleranceMM = from.ToleranceMM;
            ObjectOverride = from.ObjectOverride;
            ExportFormat = from.ExportFormat;
        }

        private void WriteValueString(string Key, string Value)
        {
            WritePrivateProfileString(ini_section, Key, Value, ini_path);
        }

        /// <summary>
        /// Missing keys read as empty because the default passed is empty; each typed reader below
        /// maps empty to its own default.
        /// </summary>
        private string ReadValue(string Key)
        {
            StringBuilder SB = new StringBuilder(255);
            GetPrivateProfileString(ini_section, Key, "", SB, 255, ini_path);
            return SB.ToString();
        }

        private string ReadValueString(string key, string value_default)
        {
            string str = ReadValue(key);
            if (str.Length == 0)
            {
                return value_default;
            }
            return str;
        }

        private bool ReadValueBool(string key, bool value_default)
        {
            string str = ReadValue(key);
            if (str.Length == 0)
            {
                return value_default;
            }
            // Only the exact lowercase text "true" reads as true; any other non-empty value is
            // false.
            return str == "true";
        }

        private void WriteValueBool(string key, bool value)
        {
            WriteValueString(key, value ? "true" : "false");
            return;
        }

        private int ReadValueInt(string key, int value_default)
        {
            string str = ReadValue(key);
            if (str.Length == 0)
            {
                return value_default;
            }
            // int.Parse throws on non-numeric text, so a hand-edited bad value stops the load.
            return int.Parse(str);
        }

        private void WriteValueInt(string key, int value)
        {
            WriteValueString(key, value.ToString());
            return;
        }

        private double ReadValueDouble(string key, double value_default)
        {
            string str = ReadValue(key);
            if (str.Length == 0)
            {
                return value_default;
            }
            // double.Parse here and ToString in WriteValueDouble both use the current culture.
            return double.Parse(str);
        }

        private void WriteValueDouble(string key, double value)
        {
            WriteValueString(key, value.ToString());
            return;
        }

        /// <summary>
        /// Returns false when the INI file does not exist, after applying the unit scale to the
        /// default Scale. CreatePoints, CheckCollisions and AdditionalInputs are never read from or
        /// written to the INI.
        /// </summary>
        public bool INI_LoadSettings(string scale_units_2_mm = "")
        {
            // When the file is missing, every field keeps its constructor value.
            bool ini_found = System.IO.File.Exists(ini_path);
            if (ini_found)
            {
                ToleranceMM = ReadValueDouble("ToleranceMM", ToleranceMM);
                ToleranceDEG = ReadValueDouble("ToleranceDEG", ToleranceDEG);
                RDK_COM = ReadValueInt("RDK_COM", RDK_COM);
                RDK_ARGS = ReadValueString("RDK_ARGS", RDK_ARGS);
                RDK_RhinoDefaults = ReadValueBool("RDK_RhinoDefaults", RDK_RhinoDefaults);
                NameObject = ReadValueString("NameObject", NameObject);
                NameRDK = ReadValueString("NameRDK", NameRDK);
                NameRobot = ReadValueString("NameRobot", NameRobot);
                NameRef = ReadValueString("NameRef", NameRef);
                NameTool = ReadValueString("NameTool", NameTool);
                NameProgram = ReadValueString("NameProgram", NameProgram);
                InvertNormals = ReadValueBool("InvertNormals", InvertNormals);
                CurveZigZag = ReadValueBool("CurveZigZag", CurveZigZag);
                Scale = ReadValueDouble("Scale", Scale);
                // UpdateLevel is stored as its integer enum value.
                UpdateLevel = (StatusUpdate)ReadValueInt("UpdateLevel", (int)UpdateLevel);
                ObjectOverride = ReadValueBool("ObjectOverride", ObjectOverride);
                ExportFormat = ReadValueString("ExportFormat", ExportFormat);
            }
            // An empty unit name skips the conversion.
            if (scale_units_2_mm == "")
            {
                return ini_found;
            }

            // Compute scale factor so that we move from the INI units to mm (the plugin it thinking mm)
            if (scale_units_2_mm == "mm")
            {
                // E.g. a stored Scale of 1 with "in" gives 25.4, so one model inch becomes 25.4
                // mm; unknown unit names leave Scale as loaded.
                Scale = Scale * 1;
            }
            else if (scale_units_2_mm == "m")
            {
                Scale = Scale * 1000;
            }
            else if (scale_units_2_mm == "µm")
            {
                Scale = Scale * 0.001;
            }
            else if (scale_units_2_mm == "in")
            {
                Scale = Scale * 25.4;
            }
            else if (scale_units_2_mm == "ft")
            {
                Scale = Scale * 304.8;
            }
            else if (scale_units_2_mm == "cm")
            {
                Scale = Scale * 10;
            }
            else if (scale_units_2_mm == "dm")
            {
                Scale = Scale * 100;
            }
            else if (scale_units_2_mm == "mil")
            {
                Scale = Scale * 0.0254;
            }

            return ini_found;
        }

        /// <summary>
        /// Scale is written as currently held, including any unit factor applied in
        /// INI_LoadSettings.
        /// </summary>
        public void INI_SaveSettings()
        {
            WriteValueDouble("ToleranceMM", ToleranceMM);
            WriteValueDouble("ToleranceDEG", ToleranceDEG);
            WriteValueInt("RDK_COM", RDK_COM);
            WriteValueString("RDK_ARGS", RDK_ARGS);
            WriteValueBool("RDK_RhinoDefaults", RDK_RhinoDefaults);
            WriteValueString("NameObject", NameObject);
            WriteValueString("NameRDK", NameRDK);
            WriteValueString("NameRobot", NameRobot);
            WriteValueString("NameRef", NameRef);
            WriteValueString("NameTool", NameTool);
            WriteValueString("NameProgram", NameProgram);
            WriteValueBool("InvertNormals", InvertNormals);
            WriteValueBool("CurveZigZag", CurveZigZag);
            WriteValueDouble("Scale", Scale);
            WriteValueInt("UpdateLevel", (int)UpdateLevel);
            WriteValueBool("ObjectOverride", ObjectOverride);
            WriteValueString("ExportFormat", ExportFormat);
        }
    }
}
